namespace Tests
{
	// The play of tests/BattleRunTests.cs, recorded from a player's run (seed 1): a new game on Normal; the gold booster
	// (job 38) eight taps at a time; two village searches and five recruits, the Unit4 and Unit5 slots bought between
	// them: the tutorial's three (archer, warrior, knight), then two of the three village warriors that the second search
	// offers (the Village league's announcement, which comes during the search, tapped away first; the second of the list,
	// then the first); each unit levelled to 10 with kurestal and advanced at 5 to the upper class; at Speed3 every popup
	// tapped away as it comes; in April 1810 the four BATTLE facility tiers and the Warrior and Archer class upgrades
	// (option A) bought, then the five units advanced to the third tier, which BATTLE_4 opens (the City league's
	// announcement, which comes meanwhile, tapped away before the fourth): a paladin, three berserkers and a sentinel.
	// Closing the class advancement panel leaves the days stopped under the training window, so after each advancement
	// the training window is closed and the days get back the time that they ran under it when the run was recorded:
	// two days after the first unit's; half a second after the other four's, their window then opened again for their
	// last five levels (so the map's clouds draw from the shared random sequence between the same level-ups as
	// recorded); after each third-tier advancement, the day that passed under it.
	static class BattleRunPlay
	{
		// From the start to the first week of February 1811, the Capital league's last match announced (the Village and
		// City leagues won; the Rate us offer at the September 1810 report is declined with NoThanks).
		internal static readonly string[] ToFebruary1811 = {
			"wait 10", "tap StartGame", "wait 2", "tap GameSlot1", "wait 2", "tap Normal", "wait 1", "tap PlayerFlagButton3",
			"tap Next", "wait 1", "tap Input", "type Lions", "tap Next", "wait 1", "tap Next", "wait 8", "tap OK", "wait 1",
			"tap GoldBooster", "tap GoldBooster", "tap GoldBooster", "tap GoldBooster", "tap GoldBooster", "tap GoldBooster",
			"tap GoldBooster", "tap GoldBooster", "wait 1",
			"tap RecruitButton", "wait 1", "tap Village", "tap Village", "wait 7", "tap Recruit", "wait 0.5",
			"tap TutorialManager/OK", "wait 0.5", "tap Recruit", "wait 0.5", "tap Recruit", "wait 0.5",
			"tap RecruitmentList/Exit", "wait 2.5", "tap TutorialManager/OK", "wait 0.5", "tap Unit4/UnitSlot", "wait 1", "tap Unit5/UnitSlot",
			"wait 1", "tap RecruitButton", "wait 1",
			"tap Village", "tap Village", "wait 7", "tap LeagueAnnouncement/OK", "wait 1.5", "tap Unit2", "wait 0.5", "tap Recruit",
			"wait 0.5", "tap Recruit", "wait 0.5",
			"tap RecruitmentList/Exit", "wait 1", "tap GoldBooster", "tap GoldBooster", "tap GoldBooster", "tap GoldBooster",
			"tap GoldBooster", "tap GoldBooster", "tap GoldBooster", "tap GoldBooster", "tap GoldBooster", "tap GoldBooster",
			"tap GoldBooster", "tap GoldBooster", "tap GoldBooster", "tap GoldBooster", "tap GoldBooster", "tap GoldBooster",
			"tap GoldBooster", "tap GoldBooster", "tap GoldBooster", "tap GoldBooster", "tap GoldBooster", "tap GoldBooster",
			"tap GoldBooster", "tap GoldBooster", "wait 1", "tap Unit1/UnitSlot", "wait 1", "tap LevelUp", "tap LevelUp",
			"tap LevelUp", "tap LevelUp", "wait 1", "tap ClassAdv", "wait 1", "tap OK", "tap RightUpPanel/Button", "tap RightFullPanel/Button", "wait 1",
			"tap AdvanceClass", "wait 1", "tap Done", "wait 1", "tap GoldBooster", "tap GoldBooster", "tap GoldBooster",
			"tap GoldBooster", "tap GoldBooster", "tap GoldBooster", "tap GoldBooster", "tap GoldBooster", "tap GoldBooster",
			"tap GoldBooster", "tap GoldBooster", "tap GoldBooster", "tap GoldBooster", "tap GoldBooster", "tap GoldBooster",
			"tap GoldBooster", "tap GoldBooster", "tap GoldBooster", "tap GoldBooster", "tap GoldBooster", "tap GoldBooster",
			"tap GoldBooster", "tap GoldBooster", "tap GoldBooster", "tap GoldBooster", "tap GoldBooster", "tap GoldBooster",
			"tap GoldBooster", "tap GoldBooster", "tap GoldBooster", "tap GoldBooster", "tap GoldBooster", "tap LevelUp",
			"tap LevelUp", "tap LevelUp", "tap LevelUp", "tap LevelUp", "tap ExitTraining", "wait 2.56", "tap Unit2/UnitSlot",
			"wait 0.3", "tap LevelUp", "tap LevelUp", "tap LevelUp", "tap LevelUp", "wait 0.1", "tap ClassAdv", "wait 0.3",
			"tap RightUpPanel/Button", "tap RightFullPanel/Button", "wait 0.2", "tap AdvanceClass", "wait 0.3", "tap Done",
			"tap ExitTraining", "wait 0.46", "tap Unit2/UnitSlot", "wait 0.3", "tap LevelUp", "tap LevelUp",
			"tap LevelUp", "tap LevelUp", "tap LevelUp", "tap ExitTraining",
			"wait 0.3", "tap Unit3/UnitSlot", "wait 0.3", "tap LevelUp", "tap LevelUp", "tap LevelUp", "tap LevelUp",
			"wait 0.1", "tap ClassAdv", "wait 0.3", "tap RightUpPanel/Button", "tap RightFullPanel/Button", "wait 0.2",
			"tap AdvanceClass", "wait 0.3", "tap Done", "tap ExitTraining", "wait 0.46", "tap Unit3/UnitSlot", "wait 0.3",
			"tap LevelUp", "tap LevelUp", "tap LevelUp", "tap LevelUp",
			"tap LevelUp", "tap ExitTraining", "wait 0.3", "tap Unit4/UnitSlot", "wait 0.3", "tap LevelUp", "tap LevelUp",
			"tap LevelUp", "tap LevelUp", "wait 0.1", "tap ClassAdv", "wait 0.3", "tap RightUpPanel/Button",
			"tap RightFullPanel/Button", "wait 0.2", "tap AdvanceClass", "wait 0.3", "tap Done", "tap ExitTraining",
			"wait 0.46", "tap Unit4/UnitSlot", "wait 0.3", "tap LevelUp",
			"tap LevelUp", "tap LevelUp", "tap LevelUp", "tap LevelUp", "tap ExitTraining", "wait 0.3", "tap Unit5/UnitSlot",
			"wait 0.3", "tap LevelUp", "tap LevelUp", "tap LevelUp", "tap LevelUp", "wait 0.1", "tap ClassAdv", "wait 0.3",
			"tap RightUpPanel/Button", "tap RightFullPanel/Button", "wait 0.2", "tap AdvanceClass", "wait 0.3", "tap Done",
			"tap ExitTraining", "wait 0.46", "tap Unit5/UnitSlot", "wait 0.3", "tap LevelUp", "tap LevelUp",
			"tap LevelUp", "tap LevelUp", "tap LevelUp", "tap ExitTraining",
			"wait 0.3", "tap UpgradeButton", "wait 0.5", "tap btnUpgradeFacility", "wait 0.5", "tap btnBattle_1",
			"tap btnBattle_1", "wait 0.3", "tap btnBattle_2", "tap btnBattle_2", "wait 0.3", "tap btnBattle_3",
			"tap btnBattle_3", "wait 0.3", "tap btnBattle_4", "tap btnBattle_4", "wait 0.3", "tap UpgradeFacility/Exit",
			"wait 0.5", "tap UpgradeButton", "wait 0.5", "tap btnUpgradeUnit", "wait 0.5", "tap UpgradeButton", "wait 0.5",
			"tap btnUpgradeUnit", "wait 0.5", "tap chkWarrior", "wait 0.3", "tap Speed3", "wait 2", "tap OKButton/OK",
			"wait 0.5", "wait 2", "wait 2", "wait 2", "wait 2", "tap LeagueRanking/Exit", "wait 0.5", "tap MonthlyReport/OK",
			"wait 0.5", "wait 2", "tap TutorialManager/OK", "wait 0.5", "wait 2", "wait 2", "tap OKButton/OK", "wait 0.5",
			"wait 2", "tap TutorialManager/OK", "wait 0.5", "wait 2", "tap OKButton/OK", "wait 0.5", "wait 2", "wait 2",
			"wait 2", "wait 2", "tap LeagueRanking/Exit", "wait 0.5", "tap MonthlyReport/OK", "wait 0.5", "wait 2",
			"tap TutorialManager/OK", "wait 0.5", "wait 2", "tap OKButton/OK", "wait 0.5", "wait 2", "wait 2",
			"tap OKButton/OK", "wait 0.5", "tap OKButton/OK", "wait 35", "tap LeagueRanking/Exit", "wait 0.5",
			"tap LeagueAward/OK", "wait 0.5", "tap MonthlyReport/OK", "wait 0.5", "tap TutorialManager/OK", "wait 0.5",
			"tap LeagueAnnouncement/OK", "wait 0.5", "tap UpgradeButton", "wait 0.5", "tap btnUpgradeFacility", "wait 0.5",
			"tap btnBattle_1", "tap btnBattle_1", "wait 0.3", "tap btnBattle_2", "tap btnBattle_2", "wait 0.3",
			"tap btnBattle_3", "tap btnBattle_3", "wait 0.3", "tap btnBattle_4", "tap btnBattle_4", "wait 0.3",
			"tap UpgradeFacility/Exit", "wait 0.5", "tap UpgradeButton", "wait 0.5", "tap btnUpgradeUnit", "wait 0.5",
			"tap UpgradeButton", "wait 0.5", "tap btnUpgradeUnit", "wait 0.5", "tap chkWarrior", "wait 0.3",
			"tap Warrior/SKILL_1/UpgradeButton", "wait 0.2", "tap Warrior/SKILL_1/btnA", "wait 0.2",
			"tap Warrior/SKILL_2/UpgradeButton", "wait 0.2", "tap Warrior/SKILL_2/btnA", "wait 0.2",
			"tap Warrior/SKILL_3/UpgradeButton", "wait 0.2", "tap Warrior/SKILL_3/btnA", "wait 0.2",
			"tap Warrior/SKILL_4/UpgradeButton", "wait 0.2", "tap Warrior/SKILL_4/btnA", "wait 0.2",
			"tap Warrior/SKILL_5/UpgradeButton", "wait 0.2", "tap Warrior/SKILL_5/btnA", "wait 0.2", "tap chkArcher",
			"wait 0.3", "tap Archer/SKILL_1/UpgradeButton", "wait 0.2", "tap Archer/SKILL_1/btnA", "wait 0.2",
			"tap Archer/SKILL_2/UpgradeButton", "wait 0.2", "tap Archer/SKILL_2/btnA", "wait 0.2",
			"tap Archer/SKILL_3/UpgradeButton", "wait 0.2", "tap Archer/SKILL_3/btnA", "wait 0.2",
			"tap Archer/SKILL_4/UpgradeButton", "wait 0.2", "tap Archer/SKILL_4/btnA", "wait 0.2",
			"tap Archer/SKILL_5/UpgradeButton", "wait 0.2", "tap Archer/SKILL_5/btnA", "wait 0.2", "tap UpgradeClass/Exit",
			"wait 0.5", "tap TutorialManager/OK", "wait 0.5", "tap Unit1/UnitSlot", "wait 0.6", "tap ClassAdv", "wait 0.3",
			"tap RightUpPanel/Button", "tap RightFullPanel/Button", "wait 0.2", "tap AdvanceClass", "wait 0.3", "tap Done",
			"wait 0.3", "tap ExitTraining", "wait 0.3", "tap Unit2/UnitSlot", "wait 0.6", "tap ClassAdv", "wait 0.3",
			"tap RightUpPanel/Button", "tap RightFullPanel/Button", "wait 0.2", "tap AdvanceClass", "wait 0.3", "tap Done",
			"wait 0.3", "tap ExitTraining", "wait 0.3", "tap Unit3/UnitSlot", "wait 0.6", "tap ClassAdv", "wait 0.3",
			"tap RightUpPanel/Button", "tap RightFullPanel/Button", "wait 0.2", "tap AdvanceClass", "wait 0.3", "tap Done",
			"wait 0.3", "tap ExitTraining", "wait 0.3", "tap LeagueAnnouncement/OK", "wait 0.5", "tap Unit4/UnitSlot", "wait 0.6", "tap ClassAdv", "wait 0.3",
			"tap RightUpPanel/Button", "tap RightFullPanel/Button", "wait 0.2", "tap AdvanceClass", "wait 0.3", "tap Done",
			"wait 0.3", "tap ExitTraining", "wait 0.3", "tap Unit5/UnitSlot", "wait 0.6", "tap ClassAdv", "wait 0.3",
			"tap RightUpPanel/Button", "tap RightFullPanel/Button", "wait 0.2", "tap AdvanceClass", "wait 0.3", "tap Done",
			"wait 0.3", "tap ExitTraining", "wait 0.3", "wait 2", "wait 2", "wait 2",
			"tap OKButton/OK", "wait 0.5", "wait 2", "wait 2", "wait 2", "wait 2", "tap LeagueRanking/Exit", "wait 0.5",
			"tap MonthlyReport/OK", "wait 0.5", "wait 2", "wait 2", "tap OKButton/OK", "wait 0.5", "wait 2", "wait 2",
			"tap OKButton/OK", "wait 0.5", "wait 2", "wait 2", "wait 2", "wait 2", "tap LeagueRanking/Exit", "wait 0.5",
			"tap MonthlyReport/OK", "wait 0.5", "wait 2", "wait 2", "tap OKButton/OK", "wait 0.5", "wait 2", "wait 2",
			"tap OKButton/OK", "wait 0.5", "wait 2", "wait 2", "wait 2", "wait 2", "tap LeagueRanking/Exit", "wait 0.5",
			"tap MonthlyReport/OK", "wait 0.5", "wait 2", "wait 2", "tap OKButton/OK", "wait 0.5", "wait 2", "wait 2",
			"tap OKButton/OK", "wait 0.5", "wait 2", "wait 2", "wait 2", "wait 2", "tap LeagueRanking/Exit", "wait 0.5",
			"tap MonthlyReport/OK", "wait 0.5", "wait 2", "wait 2", "tap OKButton/OK", "wait 0.5", "wait 2", "wait 2",
			"tap OKButton/OK", "wait 0.5", "wait 2", "wait 2", "wait 2", "wait 2", "tap LeagueRanking/Exit", "wait 0.5",
			"tap LeagueAward/OK", "wait 0.5", "tap MonthlyReport/OK", "wait 0.5", "tap RateUs/Rate/NoThanks", "wait 0.5",
			"wait 2", "wait 2", "tap LeagueAnnouncement/OK", "wait 0.5", "wait 2", "wait 2", "tap OKButton/OK", "wait 0.5",
			"wait 2", "wait 2", "wait 2", "wait 2", "tap LeagueRanking/Exit", "wait 0.5", "tap MonthlyReport/OK", "wait 0.5",
			"wait 2", "wait 2", "tap OKButton/OK", "wait 0.5", "wait 2", "wait 2", "tap OKButton/OK", "wait 0.5", "wait 2",
			"wait 2", "wait 2", "wait 2", "tap LeagueRanking/Exit", "wait 0.5", "tap MonthlyReport/OK", "wait 0.5", "wait 2",
			"wait 2", "tap OKButton/OK", "wait 0.5", "wait 2", "wait 2", "tap OKButton/OK", "wait 0.5", "wait 2", "wait 2",
			"wait 2", "wait 2", "tap LeagueRanking/Exit", "wait 0.5", "tap MonthlyReport/OK", "wait 0.5", "wait 2", "wait 2",
			"tap OKButton/OK", "wait 0.5", "wait 2", "wait 2", "tap OKButton/OK", "wait 0.5", "wait 2", "wait 2", "wait 2",
			"wait 2", "tap LeagueRanking/Exit", "wait 0.5", "tap MonthlyReport/OK", "wait 0.5", "wait 2", "wait 2",
			"tap OKButton/OK", "wait 0.5", "wait 2", "wait 2", "tap OKButton/OK", "wait 0.5" };

		// Then: the Capital league's last match won, the Lancer aided in the Lancer or Spearman event and its battle won,
		// and on to the first week of June 1811, the King's league match of the month announced.
		internal static readonly string[] ToJune1811 = {
			"tap OKButton/OK", "wait 35", "tap LeagueRanking/Exit", "wait 0.5", "tap LeagueAward/OK", "wait 0.5",
			"tap MonthlyReport/OK", "wait 0.5", "tap LancerSpearmanButton", "wait 1", "tap Lancer", "wait 40", "wait 20",
			"wait 2", "tap LeagueAnnouncement/OK", "wait 0.5", "wait 2", "wait 2", "tap OKButton/OK", "wait 0.5", "wait 2",
			"wait 2", "wait 2", "wait 2", "wait 2", "tap LeagueRanking/Exit", "wait 0.5", "tap MonthlyReport/OK", "wait 0.5", "wait 2",
			"wait 2", "tap OKButton/OK", "wait 0.5", "wait 2", "wait 2", "tap OKButton/OK", "wait 0.5", "wait 2", "wait 2",
			"wait 2", "wait 2", "wait 2", "tap LeagueRanking/Exit", "wait 0.5", "tap MonthlyReport/OK", "wait 0.5", "wait 2", "wait 2",
			"tap OKButton/OK", "wait 0.5", "wait 2", "wait 2", "tap OKButton/OK", "wait 0.5", "wait 2", "wait 2", "wait 2",
			"wait 2", "wait 2", "wait 2", "tap LeagueRanking/Exit", "wait 0.5", "tap MonthlyReport/OK", "wait 0.5", "wait 2", "wait 2",
			"tap OKButton/OK", "wait 0.5", "wait 2", "wait 2", "tap OKButton/OK", "wait 0.5" };

		// Then: the King's league won (its last match in September 1811) and on to the first week of February 1812, the
		// King's challenge on the map.
		internal static readonly string[] ToFebruary1812 = {
			"wait 2", "wait 2", "wait 2", "wait 2", "wait 2", "tap LeagueRanking/Exit", "wait 0.5", "tap MonthlyReport/OK", "wait 0.5",
			"wait 2", "wait 2", "tap OKButton/OK", "wait 0.5", "wait 2", "wait 2", "tap OKButton/OK", "wait 0.5", "wait 2",
			"wait 2", "wait 2", "wait 2", "wait 2", "tap LeagueRanking/Exit", "wait 0.5", "tap MonthlyReport/OK", "wait 0.5", "wait 2",
			"wait 2", "tap OKButton/OK", "wait 0.5", "wait 2", "wait 2", "tap OKButton/OK", "wait 0.5", "wait 2", "wait 2",
			"wait 2", "wait 2", "wait 2", "wait 2", "tap LeagueRanking/Exit", "wait 0.5", "tap MonthlyReport/OK", "wait 0.5", "wait 2",
			"wait 2", "tap OKButton/OK", "wait 0.5", "wait 2", "wait 2", "tap OKButton/OK", "wait 0.5", "wait 2", "wait 2",
			"wait 2", "wait 2", "wait 2", "wait 2", "tap LeagueRanking/Exit", "wait 0.5", "tap LeagueAward/OK", "wait 0.5",
			"tap MonthlyReport/OK", "wait 0.5", "wait 2", "wait 2", "wait 2", "wait 2", "tap MonthlyReport/OK", "wait 0.5",
			"wait 2", "wait 2", "wait 2", "wait 2", "tap MonthlyReport/OK", "wait 0.5", "wait 2", "wait 2", "wait 2", "wait 2",
			"tap MonthlyReport/OK", "wait 0.5", "wait 2", "wait 2", "wait 2", "wait 2", "tap MonthlyReport/OK", "wait 0.5",
			"wait 2", "wait 2", "wait 2", "wait 2", "tap MonthlyReport/OK", "wait 0.5" };
	}
}
