/// <summary>
/// Holds 32 names numbered 0 to 31 in declaration order, with Grey1 as the default 0 and TitleBonus
/// as 31. Reordering them renumbers every later name.
/// </summary>
[System.Serializable]
public enum ColorName
{
	Grey1,
	Grey2,
	GoldText,
	CrystalText,
	RedText,
	OrangeText,
	Orange2,
	TrainingPointGreen,
	StrengthRed,
	StaminaGreen,
	IntelligentBlue,
	AgilityYellow,
	ButtonIdle,
	ButtonRover,
	Locked,
	LockedDarkGreyText,
	White,
	Grey3,
	TrainingPurple,
	ReputationGreen,
	RarityCommon,
	RarityUncommon,
	RarityRare,
	RarityUnique,
	QuestRepFriendly,
	QuestRepRespected,
	TrainingExperience,
	QuestReqHonoured,
	ButtonPressed,
	ButtonUnavailable,
	LabelUnavailable,
	TitleBonus
}
