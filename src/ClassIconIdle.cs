/// <summary>
/// Lists 27 members numbered 0 to 26, with nothing as 0. Values 1 to 20 run through t1, t2 and t3
/// in the same suffix order as ClassIconSelected. Those are followed by five premium members at 21
/// to 25 that ClassIconSelected does not have. The unq_android member is therefore 26 here but 21
/// in ClassIconSelected, so a cast between the two enums only lines up for 0 to 20.
/// </summary>
[System.Serializable]
public enum ClassIconIdle
{
	nothing,
	ui_classadv_char_icons_idle_t1_a_archer,
	ui_classadv_char_icons_idle_t1_k_knight,
	ui_classadv_char_icons_idle_t1_m_mage,
	ui_classadv_char_icons_idle_t1_w_warr,
	ui_classadv_char_icons_idle_t2_a_hunter,
	ui_classadv_char_icons_idle_t2_a_ranger,
	ui_classadv_char_icons_idle_t2_k_templar,
	ui_classadv_char_icons_idle_t2_m_cleric,
	ui_classadv_char_icons_idle_t2_m_wiz,
	ui_classadv_char_icons_idle_t2_t_thief,
	ui_classadv_char_icons_idle_t2_w_lancer,
	ui_classadv_char_icons_idle_t2_w_spearman,
	ui_classadv_char_icons_idle_t3_a_sentinel,
	ui_classadv_char_icons_idle_t3_a_sniper,
	ui_classadv_char_icons_idle_t3_k_kknight,
	ui_classadv_char_icons_idle_t3_m_bishop,
	ui_classadv_char_icons_idle_t3_m_kmaiden,
	ui_classadv_char_icons_idle_t3_t_assassin,
	ui_classadv_char_icons_idle_t3_w_berserk,
	ui_classadv_char_icons_idle_t3_w_gladiator,
	ui_classadv_char_icons_idle_premium_archmage,
	ui_classadv_char_icons_idle_premium_dragoon,
	ui_classadv_char_icons_idle_premium_nightshade,
	ui_classadv_char_icons_idle_premium_obsknight,
	ui_classadv_char_icons_idle_premium_windwalker,
	ui_classadv_char_icons_idle_unq_android
}
