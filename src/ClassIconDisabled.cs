/// <summary>
/// Lists 22 members numbered 0 to 21, with nothing as 0 and so the default. The order differs from
/// ClassIconIdle and ClassIconSelected. For example, value 1 here is
/// ui_classadv_char_icons_disable_t3_w_berserker, while value 1 in both of those is the t1_a_archer
/// member. So a number cannot be cast between these enums to reach the matching class. Adding or
/// moving a member renumbers all the later ones.
/// </summary>
[System.Serializable]
public enum ClassIconDisabled
{
	nothing,
	ui_classadv_char_icons_disable_t3_w_berserker,
	ui_classadv_char_icons_disable_t3_m_kmaiden,
	ui_classadv_char_icons_disable_t3_a_sniper,
	ui_classadv_char_icons_disable_t2_w_spearman,
	ui_classadv_char_icons_disable_t2_w_lancer,
	ui_classadv_char_icons_disable_t2_t_thief,
	ui_classadv_char_icons_disable_t2_m_cleric,
	ui_classadv_char_icons_disable_t2_a_ranger,
	ui_classadv_char_icons_disable_t2_a_hunter,
	ui_classadv_char_icons_disable_t1_k_knight,
	ui_classadv_char_icons_disable_t1_w_warr,
	ui_classadv_char_icons_disable_t1_m_mage,
	ui_classadv_char_icons_disable_t1_a_archer,
	ui_classadv_char_icons_disable_t3_w_gladiator,
	ui_classadv_char_icons_disable_t3_t_assassin,
	ui_classadv_char_icons_disable_t3_m_bishop,
	ui_classadv_char_icons_disable_t3_k_kknight,
	ui_classadv_char_icons_disable_t3_a_sentinel,
	ui_classadv_char_icons_disable_t2_m_wiz,
	ui_classadv_char_icons_disable_t2_k_templar,
	ui_classadv_char_icons_disable_unq_android
}
