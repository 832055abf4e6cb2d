/// <summary>
/// Holds 20 members numbered 0 to 19, with GameObjective as the default 0 and None last at 19.
/// </summary>
public enum TutorialType
{
	GameObjective,
	Recruitment,
	RecruitmentProgress,
	Training,
	RecruitmentResult,
	UnitManagement,
	ContinueTraining,
	Achievement,
	Quest,
	Conquer,
	LevelUp,
	Upgrade,
	ClassAdvancement,
	UnitUpgrades,
	TPIntro,
	TPLow,
	GameSpeed,
	TrainSwimming,
	ClassDB,
	None
}
