/// <summary>
/// Lists 48 members numbered 0 to 47 in declaration order, with nothing as 0 and so the default for
/// an unset field. The groups run in a fixed order: normal t1 at 1 to 4, normal t2 at 5 to 12,
/// normal t3 at 13 to 20, premium t3 at 21 to 25, premium p at 26 to 30, unique t2 at 31 to 38,
/// unique t3 at 39 to 46, and ui_classadv_char_unq_android at 47. Values 1 to 20 follow the same
/// suffix order as values 1 to 20 of ClassIconIdle. Inserting or reordering a member renumbers
/// every later one, so a stored number would then name a different member.
/// </summary>
[System.Serializable]
public enum CharacterIcon
{
	nothing,
	ui_classadv_char_normal_t1_a_archer,
	ui_classadv_char_normal_t1_k_knight,
	ui_classadv_char_normal_t1_m_mage,
	ui_classadv_char_normal_t1_w_warr,
	ui_classadv_char_normal_t2_a_hunter,
	ui_classadv_char_normal_t2_a_ranger,
	ui_classadv_char_normal_t2_k_templar,
	ui_classadv_char_normal_t2_m_cleric,
	ui_classadv_char_normal_t2_m_wiz,
	ui_classadv_char_normal_t2_t_thief,
	ui_classadv_char_normal_t2_w_lancer,
	ui_classadv_char_normal_t2_w_spearman,
	ui_classadv_char_normal_t3_a_sentinel,
	ui_classadv_char_normal_t3_a_sniper,
	ui_classadv_char_normal_t3_k_kknight,
	ui_classadv_char_normal_t3_m_bishop,
	ui_classadv_char_normal_t3_m_kmaiden,
	ui_classadv_char_normal_t3_t_assassin,
	ui_classadv_char_normal_t3_w_berserker,
	ui_classadv_char_normal_t3_w_gladiator,
	ui_classadv_char_premium_t3_a_javelineer,
	ui_classadv_char_premium_t3_k_champion,
	ui_classadv_char_premium_t3_k_royalguard,
	ui_classadv_char_premium_t3_m_battleshaman,
	ui_classadv_char_premium_t3_t_phantom,
	ui_classadv_char_premium_p_archmage,
	ui_classadv_char_premium_p_dragoon,
	ui_classadv_char_premium_p_nightshade,
	ui_classadv_char_premium_p_obsknight,
	ui_classadv_char_premium_p_windwalker,
	ui_classadv_char_unique_t2_a_hunter,
	ui_classadv_char_unique_t2_a_ranger,
	ui_classadv_char_unique_t2_k_crus,
	ui_classadv_char_unique_t2_m_cleric,
	ui_classadv_char_unique_t2_m_wiz,
	ui_classadv_char_unique_t2_t_thief,
	ui_classadv_char_unique_t2_w_lancer,
	ui_classadv_char_unique_t2_w_spearman,
	ui_classadv_char_unique_t3_a_sentinel,
	ui_classadv_char_unique_t3_a_sniper,
	ui_classadv_char_unique_t3_k_kknight,
	ui_classadv_char_unique_t3_m_bishop,
	ui_classadv_char_unique_t3_m_kmaiden,
	ui_classadv_char_unique_t3_t_assassin,
	ui_classadv_char_unique_t3_w_berserker,
	ui_classadv_char_unique_t3_w_gladiator,
	ui_classadv_char_unq_android
}
