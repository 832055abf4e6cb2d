/*
 * Holds fixed string tables of sprite names, atlas names, scene names and UI text, shared through
 * one object that GetInstance creates on first use. Most tables are indexed by unit class. There
 * are twelve training-activity arrays, plus the class icon, large class icon, battle avatar and
 * class advancement arrays. Each of these holds 47 names in the same five groups, so any index
 * valid in one is valid in all. Smaller tables cover training icons, tutorial and tip text, flags,
 * end-game ratings, clouds and map building states. The only setting is isBuildForDevice, which
 * GetLobbySceneName reads on every call to choose between two scene names.
 */
using System;
using UnityEngine;

/// <summary>
/// The class has no base type and declares no constructor, so the compiler supplies a public
/// parameterless one. Every table is an instance field, so each object made with new builds its own
/// copies of all arrays. Sharing one set depends on callers going through GetInstance. Nothing in
/// the tables is computed: a lookup is a plain array index. An index below zero, or at or past an
/// array's Length, throws IndexOutOfRangeException instead of returning a default name.
/// </summary>
public class TrainingSpriteEnum {
    //Singleton
    private static TrainingSpriteEnum instance;
    //Training
    public readonly string[] Rest = {
        "ui_trpr_training_sprites_basic_rest_t1_k_knight",
        "ui_trpr_training_sprites_basic_rest_t2_k_templar",
        "ui_trpr_training_sprites_basic_rest_t3_k_paladin",
        "ui_trpr_training_sprites_basic_rest_t1_w_warr",
        "ui_trpr_training_sprites_basic_rest_t2_w_lancer",
        "ui_trpr_training_sprites_basic_rest_t3_w_gladiator",
        "ui_trpr_training_sprites_basic_rest_t2_w_spearman",
        "ui_trpr_training_sprites_basic_rest_t3_w_berserker",
        "ui_trpr_training_sprites_basic_rest_t2_t_thief",
        "ui_trpr_training_sprites_basic_rest_t3_t_assassin",
        "ui_trpr_training_sprites_basic_rest_t1_a_archer",
        "ui_trpr_training_sprites_basic_rest_t2_a_hunter",
        "ui_trpr_training_sprites_basic_rest_t2_a_ranger",
        "ui_trpr_training_sprites_basic_rest_t3_a_sniper",
        "ui_trpr_training_sprites_basic_rest_t3_a_sentinel",
        "ui_trpr_training_sprites_basic_rest_t1_m_mage",
        "ui_trpr_training_sprites_basic_rest_t2_m_wiz",
        "ui_trpr_training_sprites_basic_rest_t2_m_cleric",
        "ui_trpr_training_sprites_basic_rest_t3_m_sage",
        "ui_trpr_training_sprites_basic_rest_t3_m_bishop",
        "ui_trpr_training_sprites_basic_rest_u_t2_k_templar",
        "ui_trpr_training_sprites_basic_rest_u_t3_k_paladin",
        "ui_trpr_training_sprites_basic_rest_u_t2_w_lancer",
        "ui_trpr_training_sprites_basic_rest_u_t3_w_gladiator",
        "ui_trpr_training_sprites_basic_rest_u_t2_w_spearman",
        "ui_trpr_training_sprites_basic_rest_u_t3_w_berserker",
        "ui_trpr_training_sprites_basic_rest_u_t2_t_thief",
        "ui_trpr_training_sprites_basic_rest_u_t3_t_assassin",
        "ui_trpr_training_sprites_basic_rest_u_t2_a_hunter",
        "ui_trpr_training_sprites_basic_rest_u_t2_a_ranger",
        "ui_trpr_training_sprites_basic_rest_u_t3_a_sniper",
        "ui_trpr_training_sprites_basic_rest_u_t3_a_sentinel",
        "ui_trpr_training_sprites_basic_rest_u_t2_m_wiz",
        "ui_trpr_training_sprites_basic_rest_u_t2_m_cleric",
        "ui_trpr_training_sprites_basic_rest_u_t3_m_sage",
        "ui_trpr_training_sprites_basic_rest_u_t3_m_bishop",
        "ui_trpr_training_sprites_basic_rest_t3_b_battlemage", 
        "ui_trpr_training_sprites_basic_rest_t3_c_champion", 
        "ui_trpr_training_sprites_basic_rest_t3_j_javenlineer", 
        "ui_trpr_training_sprites_basic_rest_t3_p_phantom", 
        "ui_trpr_training_sprites_basic_rest_t3_r_royalguard", 
        "ui_trpr_training_sprites_basic_rest_t3_o_obsknight", 
        "ui_trpr_training_sprites_basic_rest_t3_a_archmage", 
        "ui_trpr_training_sprites_basic_rest_t3_d_dragoon", 
        "ui_trpr_training_sprites_basic_rest_t3_n_nightshade", 
        "ui_trpr_training_sprites_basic_rest_t3_w_windwalker",
        "ui_trpr_training_sprites_basic_rest_unq_android"
    };

    /// <summary>
    /// Gym follows the same layout as Rest above and every other training array below. Each name is
    /// a shared prefix, an activity segment, then a class suffix. Indices 0–19 carry t1, t2 or t3
    /// tier segments. Indices 20–35 are the same tier-two and tier-three names with a "u_" segment
    /// added. Indices 36–45 are ten more tier-three names, and index 46 ends in "unq_android". For
    /// example, Gym[0] is "..._gym_t1_k_knight", Gym[20] is "..._gym_u_t2_k_templar", and Gym[46]
    /// is "..._gym_unq_android".
    /// </summary>
    public readonly string[] Gym = {
        "ui_trpr_training_sprites_basic_gym_t1_k_knight", 
        "ui_trpr_training_sprites_basic_gym_t2_k_templar", 
        "ui_trpr_training_sprites_basic_gym_t3_k_paladin", 
        "ui_trpr_training_sprites_basic_gym_t1_w_warr", 
        "ui_trpr_training_sprites_basic_gym_t2_w_lancer", 
        "ui_trpr_training_sprites_basic_gym_t3_w_gladiator", 
        "ui_trpr_training_sprites_basic_gym_t2_w_spearman", 
        "ui_trpr_training_sprites_basic_gym_t3_w_berserker", 
        "ui_trpr_training_sprites_basic_gym_t2_t_thief", 
        "ui_trpr_training_sprites_basic_gym_t3_t_assassin", 
        "ui_trpr_training_sprites_basic_gym_t1_a_archer", 
        "ui_trpr_training_sprites_basic_gym_t2_a_hunter", 
        "ui_trpr_training_sprites_basic_gym_t2_a_ranger", 
        "ui_trpr_training_sprites_basic_gym_t3_a_sniper", 
        "ui_trpr_training_sprites_basic_gym_t3_a_sentinel", 
        "ui_trpr_training_sprites_basic_gym_t1_m_mage", 
        "ui_trpr_training_sprites_basic_gym_t2_m_wiz", 
        "ui_trpr_training_sprites_basic_gym_t2_m_cleric", 
        "ui_trpr_training_sprites_basic_gym_t3_m_sage", 
        "ui_trpr_training_sprites_basic_gym_t3_m_bishop",
        "ui_trpr_training_sprites_basic_gym_u_t2_k_templar", 
        "ui_trpr_training_sprites_basic_gym_u_t3_k_paladin", 
        "ui_trpr_training_sprites_basic_gym_u_t2_w_lancer", 
        "ui_trpr_training_sprites_basic_gym_u_t3_w_gladiator", 
        "ui_trpr_training_sprites_basic_gym_u_t2_w_spearman", 
        "ui_trpr_training_sprites_basic_gym_u_t3_w_berserker", 
        "ui_trpr_training_sprites_basic_gym_u_t2_t_thief", 
        "ui_trpr_training_sprites_basic_gym_u_t3_t_assassin", 
        "ui_trpr_training_sprites_basic_gym_u_t2_a_hunter", 
        "ui_trpr_training_sprites_basic_gym_u_t2_a_ranger", 
        "ui_trpr_training_sprites_basic_gym_u_t3_a_sniper", 
        "ui_trpr_training_sprites_basic_gym_u_t3_a_sentinel", 
        "ui_trpr_training_sprites_basic_gym_u_t2_m_wiz", 
        "ui_trpr_training_sprites_basic_gym_u_t2_m_cleric", 
        "ui_trpr_training_sprites_basic_gym_u_t3_m_sage", 
        "ui_trpr_training_sprites_basic_gym_u_t3_m_bishop",
        "ui_trpr_training_sprites_basic_gym_t3_b_battlemage",
        "ui_trpr_training_sprites_basic_gym_t3_c_champion",
        "ui_trpr_training_sprites_basic_gym_t3_j_javenlineer",
        "ui_trpr_training_sprites_basic_gym_t3_p_phantom",
        "ui_trpr_training_sprites_basic_gym_t3_r_royalguard",
        "ui_trpr_training_sprites_basic_gym_t3_o_obsknight",
        "ui_trpr_training_sprites_basic_gym_t3_a_archmage",
        "ui_trpr_training_sprites_basic_gym_t3_d_dragoon",
        "ui_trpr_training_sprites_basic_gym_t3_n_nightshade",
        "ui_trpr_training_sprites_basic_gym_t3_w_windwalker",
        "ui_trpr_training_sprites_basic_gym_unq_android"
    };

    /// <summary>
    /// Read lists the same 47 class suffixes in the same order as Rest and Gym; only the activity
    /// segment "read" differs. A name for one activity can therefore be found by reusing the index
    /// from another activity, not by parsing the string. For example, Read[3] and Gym[3] both end
    /// in "t1_w_warr", and Read[11] is "ui_trpr_training_sprites_basic_read_t2_a_hunter". Keeping
    /// every class-indexed array at exactly 47 entries is what makes this index sharing hold.
    /// </summary>
    public readonly string[] Read = {
        "ui_trpr_training_sprites_basic_read_t1_k_knight", 
        "ui_trpr_training_sprites_basic_read_t2_k_templar", 
        "ui_trpr_training_sprites_basic_read_t3_k_paladin", 
        "ui_trpr_training_sprites_basic_read_t1_w_warr", 
        "ui_trpr_training_sprites_basic_read_t2_w_lancer", 
        "ui_trpr_training_sprites_basic_read_t3_w_gladiator", 
        "ui_trpr_training_sprites_basic_read_t2_w_spearman", 
        "ui_trpr_training_sprites_basic_read_t3_w_berserker", 
        "ui_trpr_training_sprites_basic_read_t2_t_thief",
        "ui_trpr_training_sprites_basic_read_t3_t_assassin", 
        "ui_trpr_training_sprites_basic_read_t1_a_archer", 
        "ui_trpr_training_sprites_basic_read_t2_a_hunter", 
        "ui_trpr_training_sprites_basic_read_t2_a_ranger", 
        "ui_trpr_training_sprites_basic_read_t3_a_sniper", 
        "ui_trpr_training_sprites_basic_read_t3_a_sentinel", 
        "ui_trpr_training_sprites_basic_read_t1_m_mage", 
        "ui_trpr_training_sprites_basic_read_t2_m_wiz", 
        "ui_trpr_training_sprites_basic_read_t2_m_cleric", 
        "ui_trpr_training_sprites_basic_read_t3_m_sage", 
        "ui_trpr_training_sprites_basic_read_t3_m_bishop",
        "ui_trpr_training_sprites_basic_read_u_t2_k_templar", 
        "ui_trpr_training_sprites_basic_read_u_t3_k_paladin", 
        "ui_trpr_training_sprites_basic_read_u_t2_w_lancer", 
        "ui_trpr_training_sprites_basic_read_u_t3_w_gladiator", 
        "ui_trpr_training_sprites_basic_read_u_t2_w_spearman", 
        "ui_trpr_training_sprites_basic_read_u_t3_w_berserker", 
        "ui_trpr_training_sprites_basic_read_u_t2_t_thief",
        "ui_trpr_training_sprites_basic_read_u_t3_t_assassin", 
        "ui_trpr_training_sprites_basic_read_u_t2_a_hunter", 
        "ui_trpr_training_sprites_basic_read_u_t2_a_ranger", 
        "ui_trpr_training_sprites_basic_read_u_t3_a_sniper", 
        "ui_trpr_training_sprites_basic_read_u_t3_a_sentinel", 
        "ui_trpr_training_sprites_basic_read_u_t2_m_wiz", 
        "ui_trpr_training_sprites_basic_read_u_t2_m_cleric", 
        "ui_trpr_training_sprites_basic_read_u_t3_m_sage", 
        "ui_trpr_training_sprites_basic_read_u_t3_m_bishop",
        "ui_trpr_training_sprites_basic_read_t3_b_battlemage",
        "ui_trpr_training_sprites_basic_read_t3_c_champion",
        "ui_trpr_training_sprites_basic_read_t3_j_javenlineer",
        "ui_trpr_training_sprites_basic_read_t3_p_phantom",
        "ui_trpr_training_sprites_basic_read_t3_r_royalguard",
        "ui_trpr_training_sprites_basic_read_t3_o_obsknight",
        "ui_trpr_training_sprites_basic_read_t3_a_archmage",
        "ui_trpr_training_sprites_basic_read_t3_d_dragoon",
        "ui_trpr_training_sprites_basic_read_t3_n_nightshade",
        "ui_trpr_training_sprites_basic_read_t3_w_windwalker",
        "ui_trpr_training_sprites_basic_read_unq_android"
    };

    /// <summary>
    /// Dance is the fourth of the six arrays using the "basic" segment, matching
    /// TrainingIconSmall[3], which ends in "basic_dance". Being readonly only fixes the array
    /// reference. The elements can still be assigned, so a statement such as Dance[0] = "x"
    /// compiles. On the shared instance, that change would be seen by every later caller. Its
    /// entries, like those of the other training arrays, run from "..._dance_t1_k_knight" at index
    /// 0 to "..._dance_unq_android" at index 46.
    /// </summary>
    public readonly string[] Dance = {
        "ui_trpr_training_sprites_basic_dance_t1_k_knight", 
        "ui_trpr_training_sprites_basic_dance_t2_k_templar", 
        "ui_trpr_training_sprites_basic_dance_t3_k_paladin", 
        "ui_trpr_training_sprites_basic_dance_t1_w_warr", 
        "ui_trpr_training_sprites_basic_dance_t2_w_lancer", 
        "ui_trpr_training_sprites_basic_dance_t3_w_gladiator", 
        "ui_trpr_training_sprites_basic_dance_t2_w_spearman", 
        "ui_trpr_training_sprites_basic_dance_t3_w_berserker", 
        "ui_trpr_training_sprites_basic_dance_t2_t_thief", 
        "ui_trpr_training_sprites_basic_dance_t3_t_assassin", 
        "ui_trpr_training_sprites_basic_dance_t1_a_archer", 
        "ui_trpr_training_sprites_basic_dance_t2_a_hunter", 
        "ui_trpr_training_sprites_basic_dance_t2_a_ranger", 
        "ui_trpr_training_sprites_basic_dance_t3_a_sniper", 
        "ui_trpr_training_sprites_basic_dance_t3_a_sentinel", 
        "ui_trpr_training_sprites_basic_dance_t1_m_mage", 
        "ui_trpr_training_sprites_basic_dance_t2_m_wiz", 
        "ui_trpr_training_sprites_basic_dance_t2_m_cleric", 
        "ui_trpr_training_sprites_basic_dance_t3_m_sage", 
        "ui_trpr_training_sprites_basic_dance_t3_m_bishop",
        "ui_trpr_training_sprites_basic_dance_u_t2_k_templar", 
        "ui_trpr_training_sprites_basic_dance_u_t3_k_paladin", 
        "ui_trpr_training_sprites_basic_dance_u_t2_w_lancer", 
        "ui_trpr_training_sprites_basic_dance_u_t3_w_gladiator", 
        "ui_trpr_training_sprites_basic_dance_u_t2_w_spearman", 
        "ui_trpr_training_sprites_basic_dance_u_t3_w_berserker", 
        "ui_trpr_training_sprites_basic_dance_u_t2_t_thief", 
        "ui_trpr_training_sprites_basic_dance_u_t3_t_assassin", 
        "ui_trpr_training_sprites_basic_dance_u_t2_a_hunter", 
        "ui_trpr_training_sprites_basic_dance_u_t2_a_ranger", 
        "ui_trpr_training_sprites_basic_dance_u_t3_a_sniper", 
        "ui_trpr_training_sprites_basic_dance_u_t3_a_sentinel", 
        "ui_trpr_training_sprites_basic_dance_u_t2_m_wiz", 
        "ui_trpr_training_sprites_basic_dance_u_t2_m_cleric", 
        "ui_trpr_training_sprites_basic_dance_u_t3_m_sage", 
        "ui_trpr_training_sprites_basic_dance_u_t3_m_bishop",
        "ui_trpr_training_sprites_basic_dance_t3_b_battlemage",
        "ui_trpr_training_sprites_basic_dance_t3_c_champion",
        "ui_trpr_training_sprites_basic_dance_t3_j_javenlineer",
        "ui_trpr_training_sprites_basic_dance_t3_p_phantom",
        "ui_trpr_training_sprites_basic_dance_t3_r_royalguard",
        "ui_trpr_training_sprites_basic_dance_t3_o_obsknight",
        "ui_trpr_training_sprites_basic_dance_t3_a_archmage",
        "ui_trpr_training_sprites_basic_dance_t3_d_dragoon",
        "ui_trpr_training_sprites_basic_dance_t3_n_nightshade",
        "ui_trpr_training_sprites_basic_dance_t3_w_windwalker",
        "ui_trpr_training_sprites_basic_dance_unq_android"
    };

    /// <summary>
    /// Swim keeps the 47-entry class order, so its index lines up with the other training arrays.
    /// Swim[8] is "..._swim_t2_t_thief", and Swim[25] is "..._swim_u_t3_w_berserker" (the "u_"
    /// block starts at 20 with templar, then paladin, lancer, gladiator, spearman and berserker at
    /// 25). Swim is the fifth "basic" activity in declaration order, and TrainingIconSmall[4] ends
    /// in "basic_swim".
    /// </summary>
    public readonly string[] Swim = {
        "ui_trpr_training_sprites_basic_swim_t1_k_knight", 
        "ui_trpr_training_sprites_basic_swim_t2_k_templar", 
        "ui_trpr_training_sprites_basic_swim_t3_k_paladin", 
        "ui_trpr_training_sprites_basic_swim_t1_w_warr", 
        "ui_trpr_training_sprites_basic_swim_t2_w_lancer", 
        "ui_trpr_training_sprites_basic_swim_t3_w_gladiator", 
        "ui_trpr_training_sprites_basic_swim_t2_w_spearman", 
        "ui_trpr_training_sprites_basic_swim_t3_w_berserker", 
        "ui_trpr_training_sprites_basic_swim_t2_t_thief", 
        "ui_trpr_training_sprites_basic_swim_t3_t_assassin", 
        "ui_trpr_training_sprites_basic_swim_t1_a_archer", 
        "ui_trpr_training_sprites_basic_swim_t2_a_hunter", 
        "ui_trpr_training_sprites_basic_swim_t2_a_ranger", 
        "ui_trpr_training_sprites_basic_swim_t3_a_sniper", 
        "ui_trpr_training_sprites_basic_swim_t3_a_sentinel", 
        "ui_trpr_training_sprites_basic_swim_t1_m_mage", 
        "ui_trpr_training_sprites_basic_swim_t2_m_wiz", 
        "ui_trpr_training_sprites_basic_swim_t2_m_cleric", 
        "ui_trpr_training_sprites_basic_swim_t3_m_sage", 
        "ui_trpr_training_sprites_basic_swim_t3_m_bishop",
        "ui_trpr_training_sprites_basic_swim_u_t2_k_templar", 
        "ui_trpr_training_sprites_basic_swim_u_t3_k_paladin", 
        "ui_trpr_training_sprites_basic_swim_u_t2_w_lancer", 
        "ui_trpr_training_sprites_basic_swim_u_t3_w_gladiator", 
        "ui_trpr_training_sprites_basic_swim_u_t2_w_spearman", 
        "ui_trpr_training_sprites_basic_swim_u_t3_w_berserker", 
        "ui_trpr_training_sprites_basic_swim_u_t2_t_thief", 
        "ui_trpr_training_sprites_basic_swim_u_t3_t_assassin", 
        "ui_trpr_training_sprites_basic_swim_u_t2_a_hunter", 
        "ui_trpr_training_sprites_basic_swim_u_t2_a_ranger", 
        "ui_trpr_training_sprites_basic_swim_u_t3_a_sniper", 
        "ui_trpr_training_sprites_basic_swim_u_t3_a_sentinel", 
        "ui_trpr_training_sprites_basic_swim_u_t2_m_wiz", 
        "ui_trpr_training_sprites_basic_swim_u_t2_m_cleric", 
        "ui_trpr_training_sprites_basic_swim_u_t3_m_sage", 
        "ui_trpr_training_sprites_basic_swim_u_t3_m_bishop",
        "ui_trpr_training_sprites_basic_swim_t3_b_battlemage",
        "ui_trpr_training_sprites_basic_swim_t3_c_champion",
        "ui_trpr_training_sprites_basic_swim_t3_j_javenlineer",
        "ui_trpr_training_sprites_basic_swim_t3_p_phantom",
        "ui_trpr_training_sprites_basic_swim_t3_r_royalguard",
        "ui_trpr_training_sprites_basic_swim_t3_o_obsknight",
        "ui_trpr_training_sprites_basic_swim_t3_a_archmage",
        "ui_trpr_training_sprites_basic_swim_t3_d_dragoon",
        "ui_trpr_training_sprites_basic_swim_t3_n_nightshade",
        "ui_trpr_training_sprites_basic_swim_t3_w_windwalker",
        "ui_trpr_training_sprites_basic_swim_unq_android"
    };

    /// <summary>
    /// Travel is the last array with the "basic" segment and pairs with TrainingIconSmall[5]. The
    /// ten tier-three names at indices 36–45 come after the "u_" block. Counting from 36
    /// (battlemage, champion, javenlineer, phantom), Travel[40] is "..._travel_t3_r_royalguard".
    /// Travel[41] through Travel[45] then continue with obsknight, archmage, dragoon, nightshade
    /// and windwalker.
    /// </summary>
    public readonly string[] Travel = {
        "ui_trpr_training_sprites_basic_travel_t1_k_knight",
        "ui_trpr_training_sprites_basic_travel_t2_k_templar",
        "ui_trpr_training_sprites_basic_travel_t3_k_paladin",
        "ui_trpr_training_sprites_basic_travel_t1_w_warr",
        "ui_trpr_training_sprites_basic_travel_t2_w_lancer",
        "ui_trpr_training_sprites_basic_travel_t3_w_gladiator",
        "ui_trpr_training_sprites_basic_travel_t2_w_spearman",
        "ui_trpr_training_sprites_basic_travel_t3_w_berserker",
        "ui_trpr_training_sprites_basic_travel_t2_t_thief",
        "ui_trpr_training_sprites_basic_travel_t3_t_assassin",
        "ui_trpr_training_sprites_basic_travel_t1_a_archer",
        "ui_trpr_training_sprites_basic_travel_t2_a_hunter",
        "ui_trpr_training_sprites_basic_travel_t2_a_ranger",
        "ui_trpr_training_sprites_basic_travel_t3_a_sniper",
        "ui_trpr_training_sprites_basic_travel_t3_a_sentinel",
        "ui_trpr_training_sprites_basic_travel_t1_m_mage",
        "ui_trpr_training_sprites_basic_travel_t2_m_wiz",
        "ui_trpr_training_sprites_basic_travel_t2_m_cleric",
        "ui_trpr_training_sprites_basic_travel_t3_m_sage",
        "ui_trpr_training_sprites_basic_travel_t3_m_bishop",
        "ui_trpr_training_sprites_basic_travel_u_t2_k_templar",
        "ui_trpr_training_sprites_basic_travel_u_t3_k_paladin",
        "ui_trpr_training_sprites_basic_travel_u_t2_w_lancer",
        "ui_trpr_training_sprites_basic_travel_u_t3_w_gladiator",
        "ui_trpr_training_sprites_basic_travel_u_t2_w_spearman",
        "ui_trpr_training_sprites_basic_travel_u_t3_w_berserker",
        "ui_trpr_training_sprites_basic_travel_u_t2_t_thief",
        "ui_trpr_training_sprites_basic_travel_u_t3_t_assassin",
        "ui_trpr_training_sprites_basic_travel_u_t2_a_hunter",
        "ui_trpr_training_sprites_basic_travel_u_t2_a_ranger",
        "ui_trpr_training_sprites_basic_travel_u_t3_a_sniper",
        "ui_trpr_training_sprites_basic_travel_u_t3_a_sentinel",
        "ui_trpr_training_sprites_basic_travel_u_t2_m_wiz",
        "ui_trpr_training_sprites_basic_travel_u_t2_m_cleric",
        "ui_trpr_training_sprites_basic_travel_u_t3_m_sage",
        "ui_trpr_training_sprites_basic_travel_u_t3_m_bishop",
        "ui_trpr_training_sprites_basic_travel_t3_b_battlemage",
        "ui_trpr_training_sprites_basic_travel_t3_c_champion",
        "ui_trpr_training_sprites_basic_travel_t3_j_javenlineer",
        "ui_trpr_training_sprites_basic_travel_t3_p_phantom",
        "ui_trpr_training_sprites_basic_travel_t3_r_royalguard",
        "ui_trpr_training_sprites_basic_travel_t3_o_obsknight",
        "ui_trpr_training_sprites_basic_travel_t3_a_archmage",
        "ui_trpr_training_sprites_basic_travel_t3_d_dragoon",
        "ui_trpr_training_sprites_basic_travel_t3_n_nightshade",
        "ui_trpr_training_sprites_basic_travel_t3_w_windwalker",
        "ui_trpr_training_sprites_basic_travel_unq_android"
    };
    /// <summary>
    /// Swordplay is the first of six arrays whose names use the segment "advance" instead of
    /// "basic". The matching small icon, TrainingIconSmall[6], uses the shorter "adv_swordplay". A
    /// small icon name therefore cannot be produced from a sprite name by swapping a single
    /// segment; each table has to be read by its own index. The 47-entry class order is unchanged,
    /// so Swordplay[0] ends "t1_k_knight" and Swordplay[46] ends "unq_android".
    /// </summary>
    public readonly string[] Swordplay = {
        "ui_trpr_training_sprites_advance_swordplay_t1_k_knight",
        "ui_trpr_training_sprites_advance_swordplay_t2_k_templar",
        "ui_trpr_training_sprites_advance_swordplay_t3_k_paladin",
        "ui_trpr_training_sprites_advance_swordplay_t1_w_warr",
        "ui_trpr_training_sprites_advance_swordplay_t2_w_lancer",
        "ui_trpr_training_sprites_advance_swordplay_t3_w_gladiator",
        "ui_trpr_training_sprites_advance_swordplay_t2_w_spearman",
        "ui_trpr_training_sprites_advance_swordplay_t3_w_berserker",
        "ui_trpr_training_sprites_advance_swordplay_t2_t_thief",
        "ui_trpr_training_sprites_advance_swordplay_t3_t_assassin",
        "ui_trpr_training_sprites_advance_swordplay_t1_a_archer",
        "ui_trpr_training_sprites_advance_swordplay_t2_a_hunter",
        "ui_trpr_training_sprites_advance_swordplay_t2_a_ranger",
        "ui_trpr_training_sprites_advance_swordplay_t3_a_sniper",
        "ui_trpr_training_sprites_advance_swordplay_t3_a_sentinel",
        "ui_trpr_training_sprites_advance_swordplay_t1_m_mage",
        "ui_trpr_training_sprites_advance_swordplay_t2_m_wiz",
        "ui_trpr_training_sprites_advance_swordplay_t2_m_cleric",
        "ui_trpr_training_sprites_advance_swordplay_t3_m_sage",
        "ui_trpr_training_sprites_advance_swordplay_t3_m_bishop",
        "ui_trpr_training_sprites_advance_swordplay_u_t2_k_templar",
        "ui_trpr_training_sprites_advance_swordplay_u_t3_k_paladin",
        "ui_trpr_training_sprites_advance_swordplay_u_t2_w_lancer",
        "ui_trpr_training_sprites_advance_swordplay_u_t3_w_gladiator",
        "ui_trpr_training_sprites_advance_swordplay_u_t2_w_spearman",
        "ui_trpr_training_sprites_advance_swordplay_u_t3_w_berserker",
        "ui_trpr_training_sprites_advance_swordplay_u_t2_t_thief",
        "ui_trpr_training_sprites_advance_swordplay_u_t3_t_assassin",
        "ui_trpr_training_sprites_advance_swordplay_u_t2_a_hunter",
        "ui_trpr_training_sprites_advance_swordplay_u_t2_a_ranger",
        "ui_trpr_training_sprites_advance_swordplay_u_t3_a_sniper",
        "ui_trpr_training_sprites_advance_swordplay_u_t3_a_sentinel",
        "ui_trpr_training_sprites_advance_swordplay_u_t2_m_wiz",
        "ui_trpr_training_sprites_advance_swordplay_u_t2_m_cleric",
        "ui_trpr_training_sprites_advance_swordplay_u_t3_m_sage",
        "ui_trpr_training_sprites_advance_swordplay_u_t3_m_bishop",
        "ui_trpr_training_sprites_advance_swordplay_t3_b_battlemage",
        "ui_trpr_training_sprites_advance_swordplay_t3_c_champion",
        "ui_trpr_training_sprites_advance_swordplay_t3_j_javenlineer",
        "ui_trpr_training_sprites_advance_swordplay_t3_p_phantom",
        "ui_trpr_training_sprites_advance_swordplay_t3_r_royalguard",
        "ui_trpr_training_sprites_advance_swordplay_t3_o_obsknight",
        "ui_trpr_training_sprites_advance_swordplay_t3_a_archmage",
        "ui_trpr_training_sprites_advance_swordplay_t3_d_dragoon",
        "ui_trpr_training_sprites_advance_swordplay_t3_n_nightshade",
        "ui_trpr_training_sprites_advance_swordplay_t3_w_windwalker",
        "ui_trpr_training_sprites_advance_swordplay_unq_android"
    };
    /// <summary>
    /// In Equestrian, the sprite segment is the full "equestrian", while the small icon at
    /// TrainingIconSmall[7] ends in "adv_equest". Class positions match the other training arrays.
    /// Equestrian[41], [42] and [43] end in "t3_o_obsknight", "t3_a_archmage" and "t3_d_dragoon",
    /// so Equestrian[43] is "ui_trpr_training_sprites_advance_equestrian_t3_d_dragoon".
    /// </summary>
    public readonly string[] Equestrian = {
        "ui_trpr_training_sprites_advance_equestrian_t1_k_knight",
        "ui_trpr_training_sprites_advance_equestrian_t2_k_templar",
        "ui_trpr_training_sprites_advance_equestrian_t3_k_paladin",
        "ui_trpr_training_sprites_advance_equestrian_t1_w_warr",
        "ui_trpr_training_sprites_advance_equestrian_t2_w_lancer",
        "ui_trpr_training_sprites_advance_equestrian_t3_w_gladiator",
        "ui_trpr_training_sprites_advance_equestrian_t2_w_spearman",
        "ui_trpr_training_sprites_advance_equestrian_t3_w_berserker",
        "ui_trpr_training_sprites_advance_equestrian_t2_t_thief",
        "ui_trpr_training_sprites_advance_equestrian_t3_t_assassin",
        "ui_trpr_training_sprites_advance_equestrian_t1_a_archer",
        "ui_trpr_training_sprites_advance_equestrian_t2_a_hunter",
        "ui_trpr_training_sprites_advance_equestrian_t2_a_ranger",
        "ui_trpr_training_sprites_advance_equestrian_t3_a_sniper",
        "ui_trpr_training_sprites_advance_equestrian_t3_a_sentinel",
        "ui_trpr_training_sprites_advance_equestrian_t1_m_mage",
        "ui_trpr_training_sprites_advance_equestrian_t2_m_wiz",
        "ui_trpr_training_sprites_advance_equestrian_t2_m_cleric",
        "ui_trpr_training_sprites_advance_equestrian_t3_m_sage",
        "ui_trpr_training_sprites_advance_equestrian_t3_m_bishop",
        "ui_trpr_training_sprites_advance_equestrian_u_t2_k_templar",
        "ui_trpr_training_sprites_advance_equestrian_u_t3_k_paladin",
        "ui_trpr_training_sprites_advance_equestrian_u_t2_w_lancer",
        "ui_trpr_training_sprites_advance_equestrian_u_t3_w_gladiator",
        "ui_trpr_training_sprites_advance_equestrian_u_t2_w_spearman",
        "ui_trpr_training_sprites_advance_equestrian_u_t3_w_berserker",
        "ui_trpr_training_sprites_advance_equestrian_u_t2_t_thief",
        "ui_trpr_training_sprites_advance_equestrian_u_t3_t_assassin",
        "ui_trpr_training_sprites_advance_equestrian_u_t2_a_hunter",
        "ui_trpr_training_sprites_advance_equestrian_u_t2_a_ranger",
        "ui_trpr_training_sprites_advance_equestrian_u_t3_a_sniper",
        "ui_trpr_training_sprites_advance_equestrian_u_t3_a_sentinel",
        "ui_trpr_training_sprites_advance_equestrian_u_t2_m_wiz",
        "ui_trpr_training_sprites_advance_equestrian_u_t2_m_cleric",
        "ui_trpr_training_sprites_advance_equestrian_u_t3_m_sage",
        "ui_trpr_training_sprites_advance_equestrian_u_t3_m_bishop",
        "ui_trpr_training_sprites_advance_equestrian_t3_b_battlemage",
        "ui_trpr_training_sprites_advance_equestrian_t3_c_champion",
        "ui_trpr_training_sprites_advance_equestrian_t3_j_javenlineer",
        "ui_trpr_training_sprites_advance_equestrian_t3_p_phantom",
        "ui_trpr_training_sprites_advance_equestrian_t3_r_royalguard",
        "ui_trpr_training_sprites_advance_equestrian_t3_o_obsknight",
        "ui_trpr_training_sprites_advance_equestrian_t3_a_archmage",
        "ui_trpr_training_sprites_advance_equestrian_t3_d_dragoon",
        "ui_trpr_training_sprites_advance_equestrian_t3_n_nightshade",
        "ui_trpr_training_sprites_advance_equestrian_t3_w_windwalker",
        "ui_trpr_training_sprites_advance_equestrian_unq_android"
    };
    /// <summary>
    /// Debate pairs with TrainingIconSmall[8]. The single letter after the tier does not identify a
    /// group by itself. Debate[10] ends "t1_a_archer" and Debate[42] ends "t3_a_archmage", both
    /// with "a". Likewise Debate[3] "t1_w_warr" and Debate[45] "t3_w_windwalker" share "w". Code
    /// that needs a class's group should go by index position (0–19, 20–35, 36–45, 46), not by that
    /// letter.
    /// </summary>
    public readonly string[] Debate = {
        "ui_trpr_training_sprites_advance_debate_t1_k_knight",
        "ui_trpr_training_sprites_advance_debate_t2_k_templar",
        "ui_trpr_training_sprites_advance_debate_t3_k_paladin",
        "ui_trpr_training_sprites_advance_debate_t1_w_warr",
        "ui_trpr_training_sprites_advance_debate_t2_w_lancer",
        "ui_trpr_training_sprites_advance_debate_t3_w_gladiator",
        "ui_trpr_training_sprites_advance_debate_t2_w_spearman",
        "ui_trpr_training_sprites_advance_debate_t3_w_berserker",
        "ui_trpr_training_sprites_advance_debate_t2_t_thief",
        "ui_trpr_training_sprites_advance_debate_t3_t_assassin",
        "ui_trpr_training_sprites_advance_debate_t1_a_archer",
        "ui_trpr_training_sprites_advance_debate_t2_a_hunter",
        "ui_trpr_training_sprites_advance_debate_t2_a_ranger",
        "ui_trpr_training_sprites_advance_debate_t3_a_sniper",
        "ui_trpr_training_sprites_advance_debate_t3_a_sentinel",
        "ui_trpr_training_sprites_advance_debate_t1_m_mage",
        "ui_trpr_training_sprites_advance_debate_t2_m_wiz",
        "ui_trpr_training_sprites_advance_debate_t2_m_cleric",
        "ui_trpr_training_sprites_advance_debate_t3_m_sage",
        "ui_trpr_training_sprites_advance_debate_t3_m_bishop",
        "ui_trpr_training_sprites_advance_debate_u_t2_k_templar",
        "ui_trpr_training_sprites_advance_debate_u_t3_k_paladin",
        "ui_trpr_training_sprites_advance_debate_u_t2_w_lancer",
        "ui_trpr_training_sprites_advance_debate_u_t3_w_gladiator",
        "ui_trpr_training_sprites_advance_debate_u_t2_w_spearman",
        "ui_trpr_training_sprites_advance_debate_u_t3_w_berserker",
        "ui_trpr_training_sprites_advance_debate_u_t2_t_thief",
        "ui_trpr_training_sprites_advance_debate_u_t3_t_assassin",
        "ui_trpr_training_sprites_advance_debate_u_t2_a_hunter",
        "ui_trpr_training_sprites_advance_debate_u_t2_a_ranger",
        "ui_trpr_training_sprites_advance_debate_u_t3_a_sniper",
        "ui_trpr_training_sprites_advance_debate_u_t3_a_sentinel",
        "ui_trpr_training_sprites_advance_debate_u_t2_m_wiz",
        "ui_trpr_training_sprites_advance_debate_u_t2_m_cleric",
        "ui_trpr_training_sprites_advance_debate_u_t3_m_sage",
        "ui_trpr_training_sprites_advance_debate_u_t3_m_bishop",
        "ui_trpr_training_sprites_advance_debate_t3_b_battlemage",
        "ui_trpr_training_sprites_advance_debate_t3_c_champion",
        "ui_trpr_training_sprites_advance_debate_t3_j_javenlineer",
        "ui_trpr_training_sprites_advance_debate_t3_p_phantom",
        "ui_trpr_training_sprites_advance_debate_t3_r_royalguard",
        "ui_trpr_training_sprites_advance_debate_t3_o_obsknight",
        "ui_trpr_training_sprites_advance_debate_t3_a_archmage",
        "ui_trpr_training_sprites_advance_debate_t3_d_dragoon",
        "ui_trpr_training_sprites_advance_debate_t3_n_nightshade",
        "ui_trpr_training_sprites_advance_debate_t3_w_windwalker",
        "ui_trpr_training_sprites_advance_debate_unq_android"
    };
    /// <summary>
    /// Chess pairs with TrainingIconSmall[9]. The twelve training tables are separate fields, not
    /// one jagged array, and this class has no lookup from an activity number to its array. The
    /// only order linking them is their declaration order here, which matches the TrainingIconSmall
    /// order: Rest, Gym, Read, Dance, Swim, Travel, Swordplay, Equestrian, Debate, Chess, Wrestle,
    /// Hunting. Chess[0] is "ui_trpr_training_sprites_advance_chess_t1_k_knight".
    /// </summary>
    public readonly string[] Chess = {
        "ui_trpr_training_sprites_advance_chess_t1_k_knight",
        "ui_trpr_training_sprites_advance_chess_t2_k_templar",
        "ui_trpr_training_sprites_advance_chess_t3_k_paladin",
        "ui_trpr_training_sprites_advance_chess_t1_w_warr",
        "ui_trpr_training_sprites_advance_chess_t2_w_lancer",
        "ui_trpr_training_sprites_advance_chess_t3_w_gladiator",
        "ui_trpr_training_sprites_advance_chess_t2_w_spearman",
        "ui_trpr_training_sprites_advance_chess_t3_w_berserker",
        "ui_trpr_training_sprites_advance_chess_t2_t_thief",
        "ui_trpr_training_sprites_advance_chess_t3_t_assassin",
        "ui_trpr_training_sprites_advance_chess_t1_a_archer",
        "ui_trpr_training_sprites_advance_chess_t2_a_hunter",
        "ui_trpr_training_sprites_advance_chess_t2_a_ranger",
        "ui_trpr_training_sprites_advance_chess_t3_a_sniper",
        "ui_trpr_training_sprites_advance_chess_t3_a_sentinel",
        "ui_trpr_training_sprites_advance_chess_t1_m_mage",
        "ui_trpr_training_sprites_advance_chess_t2_m_wiz",
        "ui_trpr_training_sprites_advance_chess_t2_m_cleric",
        "ui_trpr_training_sprites_advance_chess_t3_m_sage",
        "ui_trpr_training_sprites_advance_chess_t3_m_bishop",
        "ui_trpr_training_sprites_advance_chess_u_t2_k_templar",
        "ui_trpr_training_sprites_advance_chess_u_t3_k_paladin",
        "ui_trpr_training_sprites_advance_chess_u_t2_w_lancer",
        "ui_trpr_training_sprites_advance_chess_u_t3_w_gladiator",
        "ui_trpr_training_sprites_advance_chess_u_t2_w_spearman",
        "ui_trpr_training_sprites_advance_chess_u_t3_w_berserker",
        "ui_trpr_training_sprites_advance_chess_u_t2_t_thief",
        "ui_trpr_training_sprites_advance_chess_u_t3_t_assassin",
        "ui_trpr_training_sprites_advance_chess_u_t2_a_hunter",
        "ui_trpr_training_sprites_advance_chess_u_t2_a_ranger",
        "ui_trpr_training_sprites_advance_chess_u_t3_a_sniper",
        "ui_trpr_training_sprites_advance_chess_u_t3_a_sentinel",
        "ui_trpr_training_sprites_advance_chess_u_t2_m_wiz",
        "ui_trpr_training_sprites_advance_chess_u_t2_m_cleric",
        "ui_trpr_training_sprites_advance_chess_u_t3_m_sage",
        "ui_trpr_training_sprites_advance_chess_u_t3_m_bishop",
        "ui_trpr_training_sprites_advance_chess_t3_b_battlemage",
        "ui_trpr_training_sprites_advance_chess_t3_c_champion",
        "ui_trpr_training_sprites_advance_chess_t3_j_javenlineer",
        "ui_trpr_training_sprites_advance_chess_t3_p_phantom",
        "ui_trpr_training_sprites_advance_chess_t3_r_royalguard",
        "ui_trpr_training_sprites_advance_chess_t3_o_obsknight",
        "ui_trpr_training_sprites_advance_chess_t3_a_archmage",
        "ui_trpr_training_sprites_advance_chess_t3_d_dragoon",
        "ui_trpr_training_sprites_advance_chess_t3_n_nightshade",
        "ui_trpr_training_sprites_advance_chess_t3_w_windwalker",
        "ui_trpr_training_sprites_advance_chess_unq_android"
    };
    /// <summary>
    /// Wrestle pairs with TrainingIconSmall[10]. Adding or removing a class means editing every
    /// 47-entry table: all twelve training arrays plus ClassIcon, ClassIconBig, BattleAvatar and
    /// ClassAdv. Each must change at the same index. If one array grows and another does not, an
    /// index that is valid in the longer one throws IndexOutOfRangeException in the shorter one. A
    /// mid-list insertion also shifts every later class to a new index.
    /// </summary>
    public readonly string[] Wrestle = {
        "ui_trpr_training_sprites_advance_wrestle_t1_k_knight",
        "ui_trpr_training_sprites_advance_wrestle_t2_k_templar",
        "ui_trpr_training_sprites_advance_wrestle_t3_k_paladin",
        "ui_trpr_training_sprites_advance_wrestle_t1_w_warr",
        "ui_trpr_training_sprites_advance_wrestle_t2_w_lancer",
        "ui_trpr_training_sprites_advance_wrestle_t3_w_gladiator",
        "ui_trpr_training_sprites_advance_wrestle_t2_w_spearman",
        "ui_trpr_training_sprites_advance_wrestle_t3_w_berserker",
        "ui_trpr_training_sprites_advance_wrestle_t2_t_thief",
        "ui_trpr_training_sprites_advance_wrestle_t3_t_assassin",
        "ui_trpr_training_sprites_advance_wrestle_t1_a_archer",
        "ui_trpr_training_sprites_advance_wrestle_t2_a_hunter",
        "ui_trpr_training_sprites_advance_wrestle_t2_a_ranger",
        "ui_trpr_training_sprites_advance_wrestle_t3_a_sniper",
        "ui_trpr_training_sprites_advance_wrestle_t3_a_sentinel",
        "ui_trpr_training_sprites_advance_wrestle_t1_m_mage",
        "ui_trpr_training_sprites_advance_wrestle_t2_m_wiz",
        "ui_trpr_training_sprites_advance_wrestle_t2_m_cleric",
        "ui_trpr_training_sprites_advance_wrestle_t3_m_sage",
        "ui_trpr_training_sprites_advance_wrestle_t3_m_bishop",
        "ui_trpr_training_sprites_advance_wrestle_u_t2_k_templar",
        "ui_trpr_training_sprites_advance_wrestle_u_t3_k_paladin",
        "ui_trpr_training_sprites_advance_wrestle_u_t2_w_lancer",
        "ui_trpr_training_sprites_advance_wrestle_u_t3_w_gladiator",
        "ui_trpr_training_sprites_advance_wrestle_u_t2_w_spearman",
        "ui_trpr_training_sprites_advance_wrestle_u_t3_w_berserker",
        "ui_trpr_training_sprites_advance_wrestle_u_t2_t_thief",
        "ui_trpr_training_sprites_advance_wrestle_u_t3_t_assassin",
        "ui_trpr_training_sprites_advance_wrestle_u_t2_a_hunter",
        "ui_trpr_training_sprites_advance_wrestle_u_t2_a_ranger",
        "ui_trpr_training_sprites_advance_wrestle_u_t3_a_sniper",
        "ui_trpr_training_sprites_advance_wrestle_u_t3_a_sentinel",
        "ui_trpr_training_sprites_advance_wrestle_u_t2_m_wiz",
        "ui_trpr_training_sprites_advance_wrestle_u_t2_m_cleric",
        "ui_trpr_training_sprites_advance_wrestle_u_t3_m_sage",
        "ui_trpr_training_sprites_advance_wrestle_u_t3_m_bishop",
        "ui_trpr_training_sprites_advance_wrestle_t3_b_battlemage",
        "ui_trpr_training_sprites_advance_wrestle_t3_c_champion",
        "ui_trpr_training_sprites_advance_wrestle_t3_j_javenlineer",
        "ui_trpr_training_sprites_advance_wrestle_t3_p_phantom",
        "ui_trpr_training_sprites_advance_wrestle_t3_r_royalguard",
        "ui_trpr_training_sprites_advance_wrestle_t3_o_obsknight",
        "ui_trpr_training_sprites_advance_wrestle_t3_a_archmage",
        "ui_trpr_training_sprites_advance_wrestle_t3_d_dragoon",
        "ui_trpr_training_sprites_advance_wrestle_t3_n_nightshade",
        "ui_trpr_training_sprites_advance_wrestle_t3_w_windwalker",
        "ui_trpr_training_sprites_advance_wrestle_unq_android"
    };
    /// <summary>
    /// Hunting is the last training array and pairs with TrainingIconSmall[11], the final small
    /// icon. For example, Hunting[12] is "..._hunting_t2_a_ranger" (archer at 10, hunter at 11,
    /// ranger at 12). Hunting[30] is "..._hunting_u_t3_a_sniper", the "u_" counterpart of index 13.
    /// </summary>
    public readonly string[] Hunting = {
        "ui_trpr_training_sprites_advance_hunting_t1_k_knight",
        "ui_trpr_training_sprites_advance_hunting_t2_k_templar",
        "ui_trpr_training_sprites_advance_hunting_t3_k_paladin",
        "ui_trpr_training_sprites_advance_hunting_t1_w_warr",
        "ui_trpr_training_sprites_advance_hunting_t2_w_lancer",
        "ui_trpr_training_sprites_advance_hunting_t3_w_gladiator",
        "ui_trpr_training_sprites_advance_hunting_t2_w_spearman",
        "ui_trpr_training_sprites_advance_hunting_t3_w_berserker",
        "ui_trpr_training_sprites_advance_hunting_t2_t_thief",
        "ui_trpr_training_sprites_advance_hunting_t3_t_assassin",
        "ui_trpr_training_sprites_advance_hunting_t1_a_archer",
        "ui_trpr_training_sprites_advance_hunting_t2_a_hunter",
        "ui_trpr_training_sprites_advance_hunting_t2_a_ranger",
        "ui_trpr_training_sprites_advance_hunting_t3_a_sniper",
        "ui_trpr_training_sprites_advance_hunting_t3_a_sentinel",
        "ui_trpr_training_sprites_advance_hunting_t1_m_mage",
        "ui_trpr_training_sprites_advance_hunting_t2_m_wiz",
        "ui_trpr_training_sprites_advance_hunting_t2_m_cleric",
        "ui_trpr_training_sprites_advance_hunting_t3_m_sage",
        "ui_trpr_training_sprites_advance_hunting_t3_m_bishop",
        "ui_trpr_training_sprites_advance_hunting_u_t2_k_templar",
        "ui_trpr_training_sprites_advance_hunting_u_t3_k_paladin",
        "ui_trpr_training_sprites_advance_hunting_u_t2_w_lancer",
        "ui_trpr_training_sprites_advance_hunting_u_t3_w_gladiator",
        "ui_trpr_training_sprites_advance_hunting_u_t2_w_spearman",
        "ui_trpr_training_sprites_advance_hunting_u_t3_w_berserker",
        "ui_trpr_training_sprites_advance_hunting_u_t2_t_thief",
        "ui_trpr_training_sprites_advance_hunting_u_t3_t_assassin",
        "ui_trpr_training_sprites_advance_hunting_u_t2_a_hunter",
        "ui_trpr_training_sprites_advance_hunting_u_t2_a_ranger",
        "ui_trpr_training_sprites_advance_hunting_u_t3_a_sniper",
        "ui_trpr_training_sprites_advance_hunting_u_t3_a_sentinel",
        "ui_trpr_training_sprites_advance_hunting_u_t2_m_wiz",
        "ui_trpr_training_sprites_advance_hunting_u_t2_m_cleric",
        "ui_trpr_training_sprites_advance_hunting_u_t3_m_sage",
        "ui_trpr_training_sprites_advance_hunting_u_t3_m_bishop",
        "ui_trpr_training_sprites_advance_hunting_t3_b_battlemage",
        "ui_trpr_training_sprites_advance_hunting_t3_c_champion",
        "ui_trpr_training_sprites_advance_hunting_t3_j_javenlineer",
        "ui_trpr_training_sprites_advance_hunting_t3_p_phantom",
        "ui_trpr_training_sprites_advance_hunting_t3_r_royalguard",
        "ui_trpr_training_sprites_advance_hunting_t3_o_obsknight",
        "ui_trpr_training_sprites_advance_hunting_t3_a_archmage",
        "ui_trpr_training_sprites_advance_hunting_t3_d_dragoon",
        "ui_trpr_training_sprites_advance_hunting_t3_n_nightshade",
        "ui_trpr_training_sprites_advance_hunting_t3_w_windwalker",
        "ui_trpr_training_sprites_advance_hunting_unq_android"
    };
    //ClassIcon
    public readonly string[] ClassIcon = {
        "uui_classicons_small_t1_k_knight",
        "uui_classicons_small_t2_k_templar",
        "uui_classicons_small_t3_k_paladin",
        "uui_classicons_small_t1_w_warr",
        "uui_classicons_small_t2_w_lancer",
        "uui_classicons_small_t3_w_gladiator",
        "uui_classicons_small_t2_w_spearman",
        "uui_classicons_small_t3_w_berserker",
        "uui_classicons_small_t2_t_thief",
        "uui_classicons_small_t3_t_assassin",
        "uui_classicons_small_t1_a_archer",
        "uui_classicons_small_t2_a_hunter",
        "uui_classicons_small_t2_a_ranger",
        "uui_classicons_small_t3_a_sniper",
        "uui_classicons_small_t3_a_sentinel",
        "uui_classicons_small_t1_m_mage",
        "uui_classicons_small_t2_m_wiz",
        "uui_classicons_small_t2_m_cleric",
        "uui_classicons_small_t3_m_sage",
        "uui_classicons_small_t3_m_bishop",
        "uui_classicons_small_t2_k_templar",
        "uui_classicons_small_t3_k_paladin",
        "uui_classicons_small_t2_w_lancer",
        "uui_classicons_small_t3_w_gladiator",
        "uui_classicons_small_t2_w_spearman",
        "uui_classicons_small_t3_w_berserker",
        "uui_classicons_small_t2_t_thief",
        "uui_classicons_small_t3_t_assassin",
        "uui_classicons_small_t2_a_hunter",
        "uui_classicons_small_t2_a_ranger",
        "uui_classicons_small_t3_a_sniper",
        "uui_classicons_small_t3_a_sentinel",
        "uui_classicons_small_t2_m_wiz",
        "uui_classicons_small_t2_m_cleric",
        "uui_classicons_small_t3_m_sage",
        "uui_classicons_small_t3_m_bishop",
        "uui_classicons_small_t3_m_sage",
        "uui_classicons_small_t3_w_gladiator",
        "uui_classicons_small_t3_a_sentinel",
        "uui_classicons_small_t3_t_assassin",
        "uui_classicons_small_t3_k_paladin",
        "uui_classicons_small_p_obsknight",
        "uui_classicons_small_p_archmage",
        "uui_classicons_small_p_dragoon",
        "uui_classicons_small_p_nightshade",
        "uui_classicons_small_p_windwalker",
        "uui_classicons_small_unq_android"
    };
    //ClassIconBig
    public readonly string[] ClassIconBig = {
        "ui_trpr_profile_classicon_bg_t1_k_knight",
        "ui_trpr_profile_classicon_bg_t2_k_templar",
        "ui_trpr_profile_classicon_bg_t3_k_paladin",
        "ui_trpr_profile_classicon_bg_t1_w_warrior",
        "ui_trpr_profile_classicon_bg_t2_w_lancer",
        "ui_trpr_profile_classicon_bg_t3_w_gladiator",
        "ui_trpr_profile_classicon_bg_t2_w_spearman",
        "ui_trpr_profile_classicon_bg_t3_w_berserker",
        "ui_trpr_profile_classicon_bg_t2_t_thief",
        "ui_trpr_profile_classicon_bg_t3_t_assassin",
        "ui_trpr_profile_classicon_bg_t1_a_archer",
        "ui_trpr_profile_classicon_bg_t2_a_hunter",
        "ui_trpr_profile_classicon_bg_t2_a_ranger",
        "ui_trpr_profile_classicon_bg_t3_a_sniper",
        "ui_trpr_profile_classicon_bg_t3_a_sentinel",
        "ui_trpr_profile_classicon_bg_t1_m_mage",
        "ui_trpr_profile_classicon_bg_t2_m_wiz",
        "ui_trpr_profile_classicon_bg_t2_m_cleric",
        "ui_trpr_profile_classicon_bg_t3_m_sage",
        "ui_trpr_profile_classicon_bg_t3_m_bishop",
        "ui_trpr_profile_classicon_bg_t2_k_templar",
        "ui_trpr_profile_classicon_bg_t3_k_paladin",
        "ui_trpr_profile_classicon_bg_t2_w_lancer",
        "ui_trpr_profile_classicon_bg_t3_w_gladiator",
        "ui_trpr_profile_classicon_bg_t2_w_spearman",
        "ui_trpr_profile_classicon_bg_t3_w_berserker",
        "ui_trpr_profile_classicon_bg_t2_t_thief",
        "ui_trpr_profile_classicon_bg_t3_t_assassin",
        "ui_trpr_profile_classicon_bg_t2_a_hunter",
        "ui_trpr_profile_classicon_bg_t2_a_ranger",
        "ui_trpr_profile_classicon_bg_t3_a_sniper",
        "ui_trpr_profile_classicon_bg_t3_a_sentinel",
        "ui_trpr_profile_classicon_bg_t2_m_wiz",
        "ui_trpr_profile_classicon_bg_t2_m_cleric",
        "ui_trpr_profile_classicon_bg_t3_m_sage",
        "ui_trpr_profile_classicon_bg_t3_m_bishop",
        "ui_trpr_profile_classicon_bg_t3_m_sage",
        "ui_trpr_profile_classicon_bg_t3_w_gladiator",
        "ui_trpr_profile_classicon_bg_t3_a_sentinel",
        "ui_trpr_profile_classicon_bg_t3_t_assassin",
        "ui_trpr_profile_classicon_bg_t3_k_paladin",
        "ui_trpr_profile_classicon_bg_premium_obsknight",
        "ui_trpr_profile_classicon_bg_premium_archmage",
        "ui_trpr_profile_classicon_bg_premium_dragoon",
        "ui_trpr_profile_classicon_bg_premium_nightshade",
        "ui_trpr_profile_classicon_bg_premium_windwalker",
        "ui_classadv_char_icons_idle_unq_android"
    };

    /// <summary>
    /// BattleAvatar keeps 47 entries. Its groups differ in naming: indices 36–40 use a "u_unique_"
    /// segment with shortened names, 41–45 use "premium_", and 46 is
    /// "battle_char_avatar_unq_android". For example, BattleAvatar[36] is
    /// "battle_char_avatar_u_unique_bshaman", while Rest[36] ends "t3_b_battlemage". In contrast,
    /// ClassIcon and ClassIconBig above repeat names: ClassIcon[18], [34] and [36] are all
    /// "uui_classicons_small_t3_m_sage". Array.IndexOf on that name returns 18, so a reverse lookup
    /// from name to index cannot recover 34 or 36.
    /// </summary>
    public readonly string[] BattleAvatar = {
        "battle_char_avatar_t1_k_knight",
        "battle_char_avatar_t2_k_templar",
        "battle_char_avatar_t3_k_paladin",
        "battle_char_avatar_t1_w_warr",
        "battle_char_avatar_t2_w_lancer",
        "battle_char_avatar_t3_w_gladiator",
        "battle_char_avatar_t2_w_spearman",
        "battle_char_avatar_t3_w_berserker",
        "battle_char_avatar_t2_t_thief",
        "battle_char_avatar_t3_t_assassin",
        "battle_char_avatar_t1_a_archer",
        "battle_char_avatar_t2_a_hunter",
        "battle_char_avatar_t2_a_ranger",
        "battle_char_avatar_t3_a_sniper",
        "battle_char_avatar_t3_a_sentinel",
        "battle_char_avatar_t1_m_mage",
        "battle_char_avatar_t2_m_wiz",
        "battle_char_avatar_t2_m_cleric",
        "battle_char_avatar_t3_m_sage",
        "battle_char_avatar_t3_m_bishop",
        "battle_char_avatar_u_t2_k_templar",
        "battle_char_avatar_u_t3_k_paladin",
        "battle_char_avatar_u_t2_w_lancer",
        "battle_char_avatar_u_t3_w_gladiator",
        "battle_char_avatar_u_t2_w_spearman",
        "battle_char_avatar_u_t3_w_berserker",
        "battle_char_avatar_u_t2_t_thief",
        "battle_char_avatar_u_t3_t_assassin",
        "battle_char_avatar_u_t2_a_hunter",
        "battle_char_avatar_u_t2_a_ranger",
        "battle_char_avatar_u_t3_a_sniper",
        "battle_char_avatar_u_t3_a_sentinel",
        "battle_char_avatar_u_t2_m_wiz",
        "battle_char_avatar_u_t2_m_cleric",
        "battle_char_avatar_u_t3_m_sage",
        "battle_char_avatar_u_t3_m_bishop",
        "battle_char_avatar_u_unique_bshaman",
        "battle_char_avatar_u_unique_champion",
        "battle_char_avatar_u_unique_javelineer",
        "battle_char_avatar_u_unique_phantom",
        "battle_char_avatar_u_unique_rguard",
        "battle_char_avatar_premium_obsknight",
        "battle_char_avatar_premium_archamge",
        "battle_char_avatar_premium_dragoon",
        "battle_char_avatar_premium_nightshade",
        "battle_char_avatar_premium_windwalker",
        "battle_char_avatar_unq_android" 
    };

    /// <summary>
    /// ClassAdv names its groups by segment: "normal" for 0–19, "unique" for 20–35, "premium" for
    /// 36–45, and a bare "unq_android" at 46. Some suffixes differ from the training arrays at the
    /// same index. ClassAdv[2] ends "t3_k_kknight" where Rest[2] ends "t3_k_paladin", and
    /// ClassAdv[20] ends "t2_k_crusader" where Rest[20] ends "u_t2_k_templar". These names cannot
    /// be derived from another table by string replacement; use the shared index.
    /// </summary>
    public readonly string[] ClassAdv = {
        "ui_classadv_char_normal_t1_k_knight",
        "ui_classadv_char_normal_t2_k_templar",
        "ui_classadv_char_normal_t3_k_kknight",
        "ui_classadv_char_normal_t1_w_warr",
        "ui_classadv_char_normal_t2_w_lancer",
        "ui_classadv_char_normal_t3_w_gladiator",
        "ui_classadv_char_normal_t2_w_spearman",
        "ui_classadv_char_normal_t3_w_berserker",
        "ui_classadv_char_normal_t2_t_thief",
        "ui_classadv_char_normal_t3_t_assassin",
        "ui_classadv_char_normal_t1_a_archer",
        "ui_classadv_char_normal_t2_a_hunter",
        "ui_classadv_char_normal_t2_a_ranger",
        "ui_classadv_char_normal_t3_a_sniper",
        "ui_classadv_char_normal_t3_a_sentinel",
        "ui_classadv_char_normal_t1_m_mage",
        "ui_classadv_char_normal_t2_m_wiz",
        "ui_classadv_char_normal_t2_m_cleric",
        "ui_classadv_char_normal_t3_m_kmaiden",
        "ui_classadv_char_normal_t3_m_bishop",
        "ui_classadv_char_unique_t2_k_crusader",
        "ui_classadv_char_unique_t3_k_kknight",
        "ui_classadv_char_unique_t2_w_lancer",
        "ui_classadv_char_unique_t3_w_gladiator",
        "ui_classadv_char_unique_t2_w_spearman",
        "ui_classadv_char_unique_t3_w_berserker",
        "ui_classadv_char_unique_t2_t_thief",
        "ui_classadv_char_unique_t3_t_assassin",
        "ui_classadv_char_unique_t2_a_hunter",
        "ui_classadv_char_unique_t2_a_ranger",
        "ui_classadv_char_unique_t3_a_sniper",
        "ui_classadv_char_unique_t3_a_sentinel",
        "ui_classadv_char_unique_t2_m_wiz",
        "ui_classadv_char_unique_t2_m_cleric",
        "ui_classadv_char_unique_t3_m_kmaiden",
        "ui_classadv_char_unique_t3_m_bishop",
        "ui_classadv_char_premium_t3_m_battleshaman",
        "ui_classadv_char_premium_t3_k_champion",
        "ui_classadv_char_premium_t3_a_javelineer",
        "ui_classadv_char_premium_t3_t_phantom",
        "ui_classadv_char_premium_t3_k_royalguard",
        "ui_classadv_char_premium_p_obsknight",
        "ui_classadv_char_premium_p_archmage",
        "ui_classadv_char_premium_p_dragoon",
        "ui_classadv_char_premium_p_nightshade",
        "ui_classadv_char_premium_p_windwalker",
        "ui_classadv_char_unq_android"
    };

    /// <summary>
    /// ClassAdvAtlas has only 5 entries, so a 47-range class index cannot be used on it directly;
    /// valid indices are 0–4. Its order follows the order in which the five letter groups first
    /// appear in the class tables: knight names from index 0, warrior from 3, thief from 8, archer
    /// from 10, and mage from 15. Any mapping from a class index to one of these five entries has
    /// to be done by the caller.
    /// </summary>
    public readonly string[] ClassAdvAtlas = {
        "ClassAdvKnight",
        "ClassAdvWarrior",
        "ClassAdvThief",
        "ClassAdvArcher",
        "ClassAdvMagician"
    }; 

    /// <summary>
    /// BattleTips holds 10 sentences, so valid indices run from 0 to Length − 1, currently 0–9.
    /// Each tip embeds bracketed six-digit hex tokens and "[-]" markers around key words; these
    /// stay in the string and are left for whatever renders it. Using BattleTips.Length as the
    /// bound, rather than the literal 10, keeps any count-based selection correct when tips are
    /// added or removed.
    /// </summary>
    public readonly string[] BattleTips = {
        "[FFCC00]Train[-] your units whenever possible.", 
        "The best way to strengthen a unit is to [FFCC00]level[-] him or her.", 
        "[FFCC00]Upgrading facilities[-] does wonders to help you through the league.",
        "[FFCC00]Upgrading units[-] help a lot in boosting the general strength of your army.",
        "[FFCC00]Complete quests[-] to gain extra resources.",
        "If you like surprises, don't miss out on [FFCC00]special events[-]. (Even if you don't, you shouldn't miss out on them.)",
        "Units with higher [FFCC00]rarity[-] will have better growth.",
        "[FFCC00]Class advancements[-] do not only improve unit's looks, but also their attributes.",
        "Conquering more [FFCC00]territories[-] will provide a stable monthly income.",
        "Ranged units only excel when there are [FFCC00]tankers[-] to protect them."
    };
    
    /// <summary>
    /// TrainingIconSmall holds 12 icon names in the same order as the twelve training arrays
    /// declared above. Index 0 goes with Rest, 5 with Travel, 6 with Swordplay and 11 with Hunting.
    /// Indices 0–5 use a "basic_" segment and 6–11 use "adv_". One name is shortened: index 7 is
    /// "lobby_char_slot_training_icon_adv_equest", not "equestrian". This array is indexed by
    /// activity, not by class, so a class index up to 46 would overrun it.
    /// </summary>
    public readonly string[] TrainingIconSmall = {
        "lobby_char_slot_training_icon_basic_rest",
        "lobby_char_slot_training_icon_basic_gym",
        "lobby_char_slot_training_icon_basic_read",
        "lobby_char_slot_training_icon_basic_dance",
        "lobby_char_slot_training_icon_basic_swim",
        "lobby_char_slot_training_icon_basic_travel",
        "lobby_char_slot_training_icon_adv_swordplay",
        "lobby_char_slot_training_icon_adv_equest",
        "lobby_char_slot_training_icon_adv_debate",
        "lobby_char_slot_training_icon_adv_chess",
        "lobby_char_slot_training_icon_adv_wrestle",
        "lobby_char_slot_training_icon_adv_hunting"
    };

    /// <summary>
    /// TutorialDetails has 19 elements. The trailing comments number each one by its index. Where
    /// literals are joined with +, as in entries 3, 6, 8 and 9, the compiler folds them into a
    /// single constant string, so each joined group is one element and the numbering stays 0–18.
    /// Embedded "\n" sequences break lines, and the bracketed hex tokens with "[-]" mark styled
    /// spans as in BattleTips. The element at index 17 is String.Empty, so index 18 still holds the
    /// barracks text.
    /// </summary>
    public readonly string[] TutorialDetails = {
        "Welcome to the league, aspiring soul! \nThe village league will start in [663399]28 days[-] time.\n[FF6600]Search[-] for more people to join you.",  //  0. 
        "Recruit a unit from\nthe [FF6600]Village[-].",  // 1. 
        "It takes awhile for the recruitment results to come in. You can see the [FF6600]progress[-] over here.",  // 2.
        "While waiting, won't\n" +
        "you [FF6600]train[-] Tristan?\n" +
        "Swimming trains one's stamina, and Knights could use a lot of it!",  // 3.
        "The recruitment results are in. Recruit any units of your liking from the list [FF6600]within 7 days[-].", //  4.
        "Here is where you can [FF6600]manage[-] the units that you have recruited.",  // 5.
        "There are two weeks left until your [663399]first match[-],\n" +
        "continue [FF6600]training[-] your units till then.",//  6.
        "The [FF6600]Hall Of Fame[-] records your outstanding achievements, so do your best out there! Congratulations on getting one.",  // 7.
        "Since you have time before the next match, \n" +
        "why don't you accept some [FF6600]quests[-]? Completing them will give you additional resources.", // 8.
        "Having more territories is another way to \n" +
        "gain additional resources. Why don't you try [FF6600]conquering[-] another village?",  // 9.
        "Winning leagues and completing certain quests give you [663399]Crystals[-]. Use them to [FF6600]level up[-] your units!",  // 10.
        "For a stronger and more versatile army,  [FF6600]upgrade[-] your [663399]Facilities[-].",  // 11.
        "Upon reaching [663399]level 5[-]\nand[663399]level 10[-], units can\n[FF6600]advance[-] from one class to another.",  // 12.
        "[FF6600]Unit upgrades[-] have been unlocked through the Battle Headquarters. Upgrade your units and customize them to fit your battle strategies.",  // 13.
        "[663399]TP[-] stands for Training Point(s). You'll need it to train your units and it is [FF6600]replenished monthly[-].",  // 14.
        "You are low on TP. It will be [663399]refreshed monthly[-], and [FF6600]maximum TP can be increased[-] by capturing territories or by upgrading training facilities.",  // 15.
        "If you do not want to wait, you can change the [FF6600]game speed[-] at the [663399]Settings[-] menu.",  // 16.
        String.Empty,
        "Check out the \n[FF6600]unit collection[-] at \nthe [663399]barracks[-]."  // 18.
    };

    /// <summary>
    /// PlayerFlagIcon maps index i to the name ending in i + 1, padded to two digits.
    /// PlayerFlagIcon[0] is "ui_flag_ally_icon_01", PlayerFlagIcon[9] is "ui_flag_ally_icon_10",
    /// and PlayerFlagIcon[19] is "ui_flag_ally_icon_20". The comma after the last entry is allowed
    /// in a C# array initializer and adds no element, so Length is 20 and index 20 throws.
    /// </summary>
    public readonly string[] PlayerFlagIcon = {
        "ui_flag_ally_icon_01", 
        "ui_flag_ally_icon_02", 
        "ui_flag_ally_icon_03", 
        "ui_flag_ally_icon_04",
        "ui_flag_ally_icon_05", 
        "ui_flag_ally_icon_06", 
        "ui_flag_ally_icon_07", 
        "ui_flag_ally_icon_08",
        "ui_flag_ally_icon_09", 
        "ui_flag_ally_icon_10", 
        "ui_flag_ally_icon_11", 
        "ui_flag_ally_icon_12",
        "ui_flag_ally_icon_13", 
        "ui_flag_ally_icon_14", 
        "ui_flag_ally_icon_15", 
        "ui_flag_ally_icon_16",
        "ui_flag_ally_icon_17", 
        "ui_flag_ally_icon_18", 
        "ui_flag_ally_icon_19", 
        "ui_flag_ally_icon_20",
    };

    /// <summary>
    /// RecruitmentBackgroundAtlas holds four names, indices 0–3, in the order Urban, Forest,
    /// Mountain, City. Its length matches CloudType, but nothing here links the two arrays. An
    /// index chosen for one of them is only guaranteed valid for the other while both keep four
    /// entries.
    /// </summary>
    public readonly string[] RecruitmentBackgroundAtlas = {
        "RecruitmentUrban", 
        "RecruitmentForest", 
        "RecruitmentMountain", 
        "RecruitmentCity"
    };

    /// <summary>
    /// RatingHelmet has 8 entries ordered from "sss" at index 0 down to "c" at index 5. Indices 6
    /// and 7 both hold "ui_endgame_rating_helmet_rank_e-d". A rank index of 6 or 7 therefore
    /// produces the same helmet name, while RatingRank gives distinct "d" and "e" names for those
    /// positions. For indices 0–5, both arrays name the same rank letter.
    /// </summary>
    public readonly string[] RatingHelmet = {
        "ui_endgame_rating_helmet_rank_sss", 
        "ui_endgame_rating_helmet_rank_ss", 
        "ui_endgame_rating_helmet_rank_s", 
        "ui_endgame_rating_helmet_rank_a", 
        "ui_endgame_rating_helmet_rank_b",
        "ui_endgame_rating_helmet_rank_c", 
        "ui_endgame_rating_helmet_rank_e-d", 
        "ui_endgame_rating_helmet_rank_e-d"
    };

    /// <summary>
    /// RatingRank has 8 distinct names, from "sss" at index 0 down to "e" at index 7. For example,
    /// index 3 gives "ui_endgame_rating_rank_a", and RatingHelmet[3] gives
    /// "ui_endgame_rating_helmet_rank_a", so one rank index drives both arrays. An index of 8 or
    /// more, or a negative one, throws instead of mapping to the lowest rank.
    /// </summary>
    public readonly string[] RatingRank = {
        "ui_endgame_rating_rank_sss", 
        "ui_endgame_rating_rank_ss", 
        "ui_endgame_rating_rank_s", 
        "ui_endgame_rating_rank_a", 
        "ui_endgame_rating_rank_b",
        "ui_endgame_rating_rank_c", 
        "ui_endgame_rating_rank_d", 
        "ui_endgame_rating_rank_e"
    };

    /// <summary>
    /// CloudType holds four names whose numeric suffix is the index plus one, padded to two digits.
    /// CloudType[0] is "Cloud01" and CloudType[2] is "Cloud03". Selecting by index, or with
    /// CloudType.Length as an exclusive bound, stays within 0–3.
    /// </summary>
    public readonly string[] CloudType = {
        "Cloud01",
        "Cloud02",
        "Cloud03",
        "Cloud04"
    };

    /// <summary>
    /// KingBuildingSprite holds three state names by index: 0 is "map_icon_settlement_castle_unav",
    /// 1 is "map_icon_settlement_castle_av", and 2 is "map_icon_settlement_castle_idle". Only this
    /// table has a third, idle state; ClassDBBuildingSprite below has two entries, so index 2 is
    /// valid here but throws there.
    /// </summary>
    public readonly string[] KingBuildingSprite = {
        "map_icon_settlement_castle_unav",
        "map_icon_settlement_castle_av",
        "map_icon_settlement_castle_idle"
    };

    /// <summary>
    /// ClassDBBuildingSprite holds two names, in the opposite order to the first two of
    /// KingBuildingSprite: index 0 is "map_icon_settlement_academy_av" and index 1 is
    /// "map_icon_settlement_academy_unav". The same state number therefore selects opposite states
    /// across the two tables. Index 0 gives the castle's "unav" name but the academy's "av" name,
    /// so each table must be indexed by its own order.
    /// </summary>
    public readonly string[] ClassDBBuildingSprite = {
        "map_icon_settlement_academy_av",
        "map_icon_settlement_academy_unav"
    };
    //Setting
    [HideInInspector]
    public bool isBuildForDevice = true;

    /// <summary>
    /// GetLobbySceneName returns one of two fixed strings based on isBuildForDevice. That flag is
    /// initialised to true and marked with Unity's HideInInspector attribute. The flag is read on
    /// every call and nothing is cached, so assigning it on the shared instance changes the result
    /// of every later call from any caller. An object made separately with new has its own flag,
    /// still true by default.
    /// </summary>
    public string GetLobbySceneName() 
    {
        // When isBuildForDevice is true, as it is after construction, this returns
        // "optimizedlobby"; when it is false, it returns "Lobby". The two strings differ in
        // spelling and letter case. Code comparing against the returned name has to use the exact
        // string, or equality checks will fail.
        return isBuildForDevice ? "optimizedlobby" : "Lobby";
    }

    /// <summary>
    /// GetInstance is the static accessor that hands every caller the same object. It builds that
    /// object on its first call and does no other set-up: isBuildForDevice keeps its initialised
    /// value of true until some caller assigns it.
    /// </summary>
    public static TrainingSpriteEnum GetInstance() {
        // The static field starts as null, as all static reference fields do, and nothing else in
        // the class assigns it. The first call to GetInstance therefore always takes this branch,
        // and later calls find it set.
        if(instance == null) {
            // Constructing the object runs every field initializer, allocating all the arrays
            // above and setting isBuildForDevice to true. That work happens once, on this first
            // call, rather than when the type loads. Every later call reuses these arrays, so
            // nothing is rebuilt per lookup.
            instance = new TrainingSpriteEnum();
        }
        // The same reference is returned on every later call. Assigning isBuildForDevice, or
        // writing to an element of any readonly array through this reference, is visible to every
        // other caller that obtained the instance from here.
        return instance;
    }
}
