/// <summary>
/// Holds 22 members numbered 0 to 21, from RecruitmentRoundPointer at 0 to ClassDatabase at 21.
/// Reordering them changes stored numbers.
/// </summary>
public enum TweeningType
{
	RecruitmentRoundPointer,
	RecruitmentArrowPointer,
	RecruitmentBar,
	Training,
	RecruitmentResult,
	TPIntro,
	ContinueTraining,
	GameSpeed,
	Quest,
	LowTP,
	Siege,
	Achievement,
	UpgradeFacilities,
	LeveUp,
	UpgradeClass,
	ClassAdvancement,
	Conquer,
	LevelUp2,
	TrainSwimming,
	ApplyTraining,
	ApplyTraining2,
	ClassDatabase
}
