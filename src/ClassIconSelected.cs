/// <summary>
/// Lists 22 members numbered 0 to 21, with nothing as 0 and so the default. Values 1 to 20 match
/// ClassIconIdle suffix for suffix, from t1_a_archer at 1 to t3_w_gladiator at 20. There are no
/// premium members, so ui_classadv_char_icons_selected_icons_idle_unq_android sits at 21, not 26 as
/// in ClassIconIdle. Inserting a member anywhere before the end shifts every number after it.
/// </summary>
[System.Serializable]
public enum ClassIconSelected
{
	nothing,
	ui_classadv_char_icons_selected_icons_idle_t1_a_archer,
	ui_classadv_char_icons_selected_icons_idle_t1_k_knight,
	ui_classadv_char_icons_selected_icons_idle_t1_m_mage,
	ui_classadv_char_icons_selected_icons_idle_t1_w_warr,
	ui_classadv_char_icons_selected_icons_idle_t2_a_hunter,
	ui_classadv_char_icons_selected_icons_idle_t2_a_ranger,
	ui_classadv_char_icons_selected_icons_idle_t2_k_templar,
	ui_classadv_char_icons_selected_icons_idle_t2_m_cleric,
	ui_classadv_char_icons_selected_icons_idle_t2_m_wiz,
	ui_classadv_char_icons_selected_icons_idle_t2_t_thief,
	ui_classadv_char_icons_selected_icons_idle_t2_w_lancer,
	ui_classadv_char_icons_selected_icons_idle_t2_w_spearman,
	ui_classadv_char_icons_selected_icons_idle_t3_a_sentinel,
	ui_classadv_char_icons_selected_icons_idle_t3_a_sniper,
	ui_classadv_char_icons_selected_icons_idle_t3_k_kknight,
	ui_classadv_char_icons_selected_icons_idle_t3_m_bishop,
	ui_classadv_char_icons_selected_icons_idle_t3_m_kmaiden,
	ui_classadv_char_icons_selected_icons_idle_t3_t_assassin,
	ui_classadv_char_icons_selected_icons_idle_t3_w_berserk,
	ui_classadv_char_icons_selected_icons_idle_t3_w_gladiator,
	ui_classadv_char_icons_selected_icons_idle_unq_android
}
