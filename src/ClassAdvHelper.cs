/*
 * Builds and serves a static table of class-advancement entries keyed by UnitEnum. Each entry
 * pairs a class with its display name, tier, next-tier options, category, icon sprite names,
 * stat-bonus text, description and quote. InsertData fills the shared dictionary. Awake rebuilds
 * it and copies its values into the infos array, while GetClassAdvData builds it only while it is
 * still null, so one of the two must run before any lookup. GetUnitInfo is the lookup that the
 * other static helpers use to read descriptions, next classes, costs, category atlases and sprite
 * names. UpgradeTo rewrites a Unit to a new class, and three small helpers place an icon sprite
 * beside a label.
 */
using System.Collections.Generic;
using System.Linq;
using UnityEngine;

/// <summary>
/// You can setup infos such as : unit class sprite, image sprite, and unit category here.
/// </summary>

// <summary>
// Q: What do I do if I want to add a new advanced class?
// A: It's as simple as adding an enum into the UnitEnum.cs, using the same copy-pasta-code, but changing the values on the get method
//</summary>

public class ClassAdvHelper : MonoBehaviour
{
    /// <summary>
    /// Shared by every ClassAdvHelper instance and by all the static methods. It stays null until
    /// Awake or GetClassAdvData runs InsertData, and any lookup through GetUnitInfo before that
    /// dereferences null. Each UnitEnum key can appear only once, because InsertData uses
    /// Dictionary.Add, which throws ArgumentException on a repeated key. A new class therefore
    /// needs its own enum member before it can be added.
    /// </summary>
    private static Dictionary<UnitEnum, UnitInfo> classAdvData;
	/// <summary>
	/// Filled in Awake from the dictionary's values, so after InsertData it holds one element per
	/// table entry, 47 in all. Its order is whatever Dictionary enumeration yields, not something
	/// this class sets, so code must not rely on an index here matching a UnitEnum value or a
	/// position in classDesc.
	/// </summary>
	public UnitInfo[] infos;

    #region Class_Descriptions
    /// <summary>
    /// Indexed by position, not by UnitEnum. InsertData passes literal indices, so inserting a line
    /// in the middle shifts every later slot and pairs entries with the wrong text unless every
    /// later index in InsertData is changed too. The trailing comments name the class each slot
    /// belongs to. The slots run from 0 to 35, and slot 35 is built from two literals joined with
    /// +. Several entries share a slot, for example 6 for both Lancer entries.
    /// </summary>
    static readonly string[] classDesc = new string[]{
        "A loyal knight makes for a good tanker in any team - a staple unit in most startup teams.",																//Knight 0
        "Templars are harder to knock back. They are less vulnerable to magical attacks, too.",																	//Royalknight 1
        "A knight who has achieved notable achievements becomes a crusader, and with experience comes great strength.",											//Crusader 2
        "Paladins are sturdier, swifter and more precise with their attacks.",																									//Paladin 3
        "A hero is not that much different than others, except for the abundance of extra bravery.",																			//Hero 4
        "Warriors always come together with their trusty spears as a deadly pair.",                                                                                             //Warrior 5
        "Lancers might not be particularly outstanding in all aspects, but are balanced attackers.",																			//Lancer 6
        "Gladiators are all-rounded warriors. Theyre fast, lethal, and mostly always hungry.",                                                                                  //Gladiator 7
        "Spearmen focus on offense rather than defense. They defend fine, but are more aggressive in attacking.",                                                               //Spearman 8
        "Berserkers enter battles with their trusty steeds, giving them an advantage of speed on top of their vicious attacks.",												    //Berserker 9
        "Magicians deal magical damage to a few at a time, and are best kept away from the frontlines.",																		    //Magician 10
        "Wizards deal a lot of ranged magical damage, but can never survive without other comrades to shield them.",                                                            //Wizard 11
        "An enchantress deals as much magical damage as a wizard does, but with more wit and charm - resulting in more weaknesses in opponents.",                               //Enchantress 12
        "Sages are the most powerful spellcasters. However, they need layers of defense.",                                                                                      //Maiden 13
        "Kurestal Maidens have been trained to harness the power of crystals, enabling them to channel more damage than ever.",													//K'Maideno 14
        "Clerics do what they do best: healing. When situations are dire, they attack too - although weakly.",                                                                  //Cleric 15
        "A priest is a cleric well trained in in battle, giving better sustain and improve survival rate.",                                                                     //Priest 16
        "Bishops are great healers. They also boost the team's spirit to attack and defend better.",															//Bishop 17
        "Archers attack best from far. When threatened at close range, they can defend too, though not too well.",												//Archer 18
        "Rangers shoot with so much force, their attacks knockback enemies and deal critical hits.",															//Ranger 19
        "Snipers may not attack as fast as Sentinels do, but they can occasionally deal immensely high damage.",												//Sniper 20
        "Hunters shoot way faster than Archers, but don't land as much critical shots.",																		//Hunter 21
        "Sentinels shoot with lightning speed to make up for the lack of critical shots.",																		//Sentinel 22
        "Thieves are beings of stealth when they are trained well. Their close ranged damage burst is unrivalled.",												//Thief 23
        "Assassins are masters of stealth. They weave in and out of battle to evade attacks and inflict damage.",												//Assassin 24
        "A Phantom is like one with shadows. They are hard to target and are quick in finishing off their targets.",											//Phantom 25
        "A Battle Mage brings with him the best of both worlds: magic and might.",																				//Battle Mage
        "A Champion carries a team like no other. They can charge forward, or stay slightly back to give the team more sustain.",								//Champion
        "A Javelineer has a shorter range compared to the spearmen and lancers, but their short-ranged and melee attacks still pack a punch!",					//Javelin
        "A Royal Guard never leaves home without his trusty shield, and puts up a very reliable line of defense.",												//Royal Guard
        "An Obsidian Knights regain health with each strike he deals.",																							//Obsidian Knights
        "An Archmage deals damage to foes in an area, instead of focusing on single targets.",																	//Archmage
        "A Dragoon has high regeneration, allowing him to last in tedious and long battles.",																	//Dragoon
        "A Nightshade is able to take out his opponent twice as fast, making him a potent assassin.",														//Night Shade
        "A Windwalker traverses a battle with agility and never misses. Ever.",																				//Windwalker
		"Claiming to have come from another time, Andy is obsessed with inventing. His green armor is a product of his knowledge, " +
        "and it proves to be very powerful in battle."
		//Androknight
		
    };

    /// <summary>
    /// Kept parallel to classDesc: each entry in InsertData reads the same index from both arrays,
    /// so the two arrays must keep the same length and order. Slot 35 is the highest index
    /// InsertData reads. An index past the end throws IndexOutOfRangeException while the table is
    /// being built, and the dictionary is then left partly filled.
    /// </summary>
    static readonly string[] classQuote = new string[]{
        "Everyone wants their own knight in shining armor - or to be one.",							//Knight 0
        "Those who are accepted to the Templar's Order have shown much strength in the fight for justice.",               //Royalknight 1
        "The length of a crusade lies within its goals and those fighting for it.",					//Crusader 2
        "Strength of the mind strongly enhances that of the body.",									//Paladin 3
        "All heroes start from zero. It is the effort they put in that defines one.",				//Hero 4
        "It is said that above all things, courage is the first quality of a warrior.",             //Warrior 5
        "Balance is important - to be close enough to attack, but far enough to be safe.",			//Lancer 6
        "A warrior with ambition will lead him to excel, making up for traits he might not have had.",						//Gladiator 7
        "Swift as a coursing river, there is no turning back for the spearman - because there is no need to.",				//Spearman 8
        "They charge through battles like lightning through dark skies, with roars of thunder that instill fear.",			//Berserker 9
        "They aren't about the fancy chants or wand flicks, these magicians aren't to be crossed.",							//Mage 10
        "Magicians strive through countless battles just for the day they will be told: \"You're a wizard\"",				//Wiz 11
        "To be enchanted by the enemy is to put yourself in dangerous situations.",											//Enchantress 12
        "With great wisdom comes great power - if you last long enough in a battle.",										//Maiden 13
        "Kurestal Crystals have potent energy, and only few have succeeded in harvesting its full power.",                                                                                //K'Maideno 14
        "A good strategy is to always strike the opponent's cleric down first.",												//Cleric 15
        "God blesses through the hands of others.",																				//Priest 16
        "When ignored, they are the ones to say 'checkmate' at the end of a battle.",											//Bishop 17
        "They say to keep away from danger, but when it comes to archers - one can never run too far.",						//Archer 18
        "When rangers warn to stay away, they really mean it.",																//Ranger 19
        "It's true that snipers are slower, but all it takes is one fatal shot to take the enemy down.",					//Sniper 20
        "To hunt or be hunted - obviously, these guys made the better choice.",												//Hunter 21
        "One does not need arrow carts with a sentinel around. They make arrows rain just as well.",							//Sentinel 22
        "Thieves steal many things, including the lives of their opponents.",													//Thief 23
        "Now you see them, now you're dead. Unlucky ones might not see them at all.",											//Assassin 24
        "Many who fear the dark are so because of the Phantom's deadliness in the shadows.",									//Phantom 25
        "Breaking stereotypes of weak mages, and fighters who only rely on brawn.",												//Battle Mage 26
        "As you might have guessed, it isn't easy preparing breakfast for a champion.",											//Champion 27
        "Aim for the moon, because if you miss - you will still hit a star or the opponent.",									//Javelineer 28
        "Hailed to be 'thicker than castle walls', Royal Guards make up a very solid level of defense.",						//Royal Guard 29
        "The blood of my foes strengthen me.",																				  	//Obsidian Knights 30
        "Magic is most powerful when its wielder believes in it.",																//Archmage 31
        "There is no stronger weapon than the will to live.",																	//Dragoon 32
        "The sky is most beautiful at night, when all is dark and I strike.",													//Nightshade 33
        "Swift as the wind, with the force of a hurricane.",																	//Windwalker 34
		"I'm rather quiet I suppose... but I do assure you I bring brilliance with me!"
		//Androknight
    };
	#endregion


    // Use this for initialization
    private void Awake()
    {
        // This is a quick fix, but be warned this loads Strings so its memory intensive/unnecessary cost to run this script.
        InsertData();
        // InsertData has just replaced the static dictionary with a new one. Every component that
        // wakes therefore rebuilds the shared table and then takes its own array of the values,
        // copied through a List. Later calls to GetClassAdvData see a non-null dictionary and do
        // not rebuild it.
        infos = (new List<UnitInfo>(classAdvData.Values)).ToArray();
    }

    /// <summary>
    /// Lazily builds the table on the first call and returns a new List of its values on each call.
    /// Callers can add or remove list items without changing the dictionary. Unlike the other
    /// static helpers, this one is safe to call before any Awake has run, because it builds the
    /// table itself.
    /// </summary>
    public static List<UnitInfo> GetClassAdvData()
    {
        // Only a null dictionary triggers a build. Once Awake or an earlier call has filled it,
        // the existing table is reused as it is, and a later Awake still replaces it.
        if (classAdvData == null)
        {
            classAdvData = new Dictionary<UnitEnum, UnitInfo>();
            InsertData();
        }

        return new List<UnitInfo>(classAdvData.Values);
    }

    /// <summary>
    /// Every entry follows the same four steps. It builds a CharacterSpriteNames from six sprite
    /// enum members and a ClassStatBonuses from one text string. It then builds a UnitInfo from the
    /// display name, key, tier, next classes, category, those two objects and the description and
    /// quote at fixed indices, and adds it under its key. New objects are created for every entry,
    /// so no two entries share a sprite or bonus object.
    /// </summary>
    static void InsertData()
    {
        // Starting from a new dictionary lets a second call run without duplicate-key exceptions
        // from Add. It drops whatever the previous table held, so static data added from elsewhere
        // would not survive a rebuild.
        classAdvData = new Dictionary<UnitEnum, UnitInfo>();
        // The three locals are reused by every entry block. Each block assigns new instances
        // before using them, so nothing from the previous entry carries over into the next one.
        UnitInfo uInfo;
        CharacterSpriteNames charSprite;
        ClassStatBonuses classBonusStat;

        //=============================================================================
        // Knight (Baseclass Id: 0)
        //============================================================================= 
        charSprite = new CharacterSpriteNames();
        // Tier 1 entries pass CharacterDisabled.nothing and CharacterSelected.nothing.
        // GetCharacterIconSpriteName returns the enum member's name, so for Knight it yields the
        // text "nothing" for the Disabled and Selected states, not an upgrade-state sprite name.
        charSprite.Init(ClassIconDisabled.ui_classadv_char_icons_disable_t1_k_knight,                                                   //1
                        ClassIconSelected.ui_classadv_char_icons_selected_icons_idle_t1_k_knight,                                       //1
                        ClassIconIdle.ui_classadv_char_icons_idle_t1_k_knight,                                                          //1
                        CharacterIcon.ui_classadv_char_normal_t1_k_knight,                                             					//1
                        CharacterDisabled.nothing,
                        CharacterSelected.nothing);

        //Stat Bonus 
        classBonusStat = new ClassStatBonuses();
        // The four literals are joined with + into a single string, and each label follows the
        // previous percentage directly. Any splitting into separate lines or values has to be done
        // by ClassStatBonuses. Knight's values are defenses and Max Hp at 10% and knock back
        // resistance at 30%.
        classBonusStat.Init("Physical Defense : 10%" +
                            "Magic Defense : 10%" +
                            "Max Hp : 10%" +
                            "Knock Back Resistance : 30%  ");

        //Tier 1 Baseline Class
        uInfo = new UnitInfo();             //Tier 1 Class
        // Knight stores Royal_Knight as its only next class, but GetUnitInfo sets Knight's
        // advClasses again on every lookup: {Royal_Knight} by default and {UCrusader} when
        // isSpecialCase is true. Changing the array here alone does not change what callers get
        // for Knight.
        uInfo.Init("Knight",
                    UnitEnum.Knight,
                    1,
                    new UnitEnum[] { UnitEnum.Royal_Knight },
                    UnitCategory.Knight,
                    charSprite,
                    classBonusStat,
                    classDesc[0],
                    classQuote[0]);

        // The Knight special case in GetUnitInfo reads this key, so it must stay as
        // UnitEnum.Knight for that branch to return a real entry.
        classAdvData.Add(UnitEnum.Knight, uInfo);

        //=============================================================================
        // Royal Knight (RK Id: 1)
        //============================================================================= 
        charSprite = new CharacterSpriteNames();
        // Unlike Knight, this tier 2 entry supplies real upgrade-state sprites for
        // CharacterDisabled and CharacterSelected. GetCharacterIconSpriteName therefore returns
        // sprite names for all three character states here.
        charSprite.Init(ClassIconDisabled.ui_classadv_char_icons_disable_t2_k_templar,                                                  //2
                        ClassIconSelected.ui_classadv_char_icons_selected_icons_idle_t2_k_templar,                                      //2
                        ClassIconIdle.ui_classadv_char_icons_idle_t2_k_templar,                                                         //2
                        CharacterIcon.ui_classadv_char_normal_t2_k_templar,            					  								//2
                        CharacterDisabled.ui_classadv_char_upgradestates_disabled_normal_t2_k_templar,
                        CharacterSelected.ui_classadv_char_upgradestates_selected_normal_t2_k_templar);   

        //Stat Bonus
        classBonusStat = new ClassStatBonuses();
        // The bonuses step up from Knight's: defenses go from 10% to 20%, Max Hp from 10% to 15%,
        // and knock back resistance from 30% to 40%.
        classBonusStat.Init("Physical Defense : 20%" +
                            "Magic Defense : 20%" +
                            "Max Hp : 15%" +
                            "Knock Back Resistance : 40%  ");

        //Tier 2 Branch option 1 for knight class.
        uInfo = new UnitInfo();
        // Stored under Royal_Knight but shown as "Templar", so the key and the display name
        // differ. UpgradeTo names a unit "Royal_Knight", while this entry's name is "Templar". Its
        // single next class is Kurestal_Knight, which is shown as "Paladin".
        uInfo.Init("Templar",
                    UnitEnum.Royal_Knight,
                    2,
                    new UnitEnum[] { UnitEnum.Kurestal_Knight },
                    UnitCategory.Knight,
                    charSprite,
                    classBonusStat,
                    classDesc[1],
                    classQuote[1]);

        classAdvData.Add(UnitEnum.Royal_Knight, uInfo);

        //=============================================================================
        // Crusader (UC Id: 1)
        //============================================================================= 
        charSprite = new CharacterSpriteNames();
        // Reuses the Templar class icons for all three class-icon states and changes only the
        // character art, to the unique t2 crusader sprites. Both tier 2 knight options therefore
        // show the same class icon.
        charSprite.Init(ClassIconDisabled.ui_classadv_char_icons_disable_t2_k_templar,
                        ClassIconSelected.ui_classadv_char_icons_selected_icons_idle_t2_k_templar,
                        ClassIconIdle.ui_classadv_char_icons_idle_t2_k_templar,
                        CharacterIcon.ui_classadv_char_unique_t2_k_crus,
                        CharacterDisabled.ui_classadv_char_upgradestates_disabled_unique_t2_k_crus,
                        CharacterSelected.ui_classadv_char_upgradestates_selected_unique_t2_k_crus);      

        //Stat Bonus
        classBonusStat = new ClassStatBonuses();
        // The same four bonuses and values as Templar, so the two knight branches differ here only
        // in text and art.
        classBonusStat.Init("Physical Defense : 20%" +
                            "Magic Defense : 20%" +
                            "Max Hp : 15%" +
                            "Knock Back Resistance : 40%");

        //Tier 2 Branch option 2 for knight class.
        uInfo = new UnitInfo();
        // The Crusader line continues to UHero. Knight's stored advClasses holds only
        // Royal_Knight, so this entry is offered through GetUnitInfo(Knight, true) or
        // GetAdvUnitsUnitEnum(Knight, true), which both give {UCrusader}.
        uInfo.Init("Crusader",
                    UnitEnum.UCrusader,
                    2,
                    new UnitEnum[] { UnitEnum.UHero },                  //If no new class at tier 3, the class itself is added here
                    UnitCategory.Knight,                                //Or alternatively, state UnitCategory.None as this class does not have a further category addition
                    charSprite,
                    classBonusStat,
                    classDesc[2],
                    classQuote[2]);

        classAdvData.Add(UnitEnum.UCrusader, uInfo);

        //=============================================================================
        // K'Templar (KK Id : 2)
        //============================================================================= 
        charSprite = new CharacterSpriteNames();
        // The first tier 3 entry. Its t3 kknight class icons are also used by UHero and, for the
        // Idle state, by Royal Guard.
        charSprite.Init(ClassIconDisabled.ui_classadv_char_icons_disable_t3_k_kknight,                                                  //3
                        ClassIconSelected.ui_classadv_char_icons_selected_icons_idle_t3_k_kknight,                                      //3
                        ClassIconIdle.ui_classadv_char_icons_idle_t3_k_kknight,                                                         //3
                        CharacterIcon.ui_classadv_char_normal_t3_k_kknight,                                            				    //3
                        CharacterDisabled.ui_classadv_char_upgradestates_disabled_normal_t3_k_kknight,
                        CharacterSelected.ui_classadv_char_upgradestates_selected_normal_t3_k_kknight); 

        //Stat Bonus
        classBonusStat = new ClassStatBonuses();
        // Top of the Templar line: defenses at 30%, Max Hp at 20%, knock back resistance at 50%.
        // Hero and Royal Guard carry the same four values.
        classBonusStat.Init("Physical Defense : 30%" +
                            "Magic Defense : 30%" +
                            "Max Hp : 20%" +
                            "Knock Back Resistance : 50%  ");


        //Tier 3 for knight branch option 1
        uInfo = new UnitInfo();
        // Shown as "Paladin" under key Kurestal_Knight, with description and quote slot 3. Its
        // next classes are null, so GetAdvUnitsUnitEnum returns null for it and callers must check
        // for null before iterating. GetKurestalCost gives 0 for this tier and GetLevelRequiredFor
        // gives -1.
        uInfo.Init("Paladin",
                    UnitEnum.Kurestal_Knight,
                    3,
                    null,
                    UnitCategory.Knight,
                    charSprite,
                    classBonusStat,
                    classDesc[3],
                    classQuote[3]);
        classAdvData.Add(UnitEnum.Kurestal_Knight, uInfo);

        //=============================================================================
        // Hero (UH Id : 3)
        //============================================================================= 
        charSprite = new CharacterSpriteNames();
        // Same class icons as Kurestal_Knight, combined with the unique t3 kknight character and
        // upgrade-state art.
        charSprite.Init(ClassIconDisabled.ui_classadv_char_icons_disable_t3_k_kknight,
                        ClassIconSelected.ui_classadv_char_icons_selected_icons_idle_t3_k_kknight,
                        ClassIconIdle.ui_classadv_char_icons_idle_t3_k_kknight,
                        CharacterIcon.ui_classadv_char_unique_t3_k_kknight,
                        CharacterDisabled.ui_classadv_char_upgradestates_disabled_unique_t3_k_kknight,
                        CharacterSelected.ui_classadv_char_upgradestates_selected_unique_t3_k_kknight);

        //Stat Bonus
        classBonusStat = new ClassStatBonuses();
        classBonusStat.Init("Physical Defense : 30%" +
                            "Magic Defense : 30%" +
                            "Max Hp : 20%" +
                            "Knock Back Resistance : 50%  ");

        //Tier 3 for knight branch option 2
        uInfo = new UnitInfo();
        // Ends the Crusader line at tier 3 with null next classes. Its description and quote come
        // from slot 4.
        uInfo.Init("Hero",
                    UnitEnum.UHero,
                    3,
                    null,
                    UnitCategory.Knight,
                    charSprite,
                    classBonusStat,
                    classDesc[4],
                    classQuote[4]);

        classAdvData.Add(UnitEnum.UHero, uInfo);

        //=============================================================================
        // Warrior (Wr Id : 4)
        //============================================================================= 
        charSprite = new CharacterSpriteNames();
        // Warrior class icons use the w_warr members. Like the other tier 1 entries, it has no
        // upgrade-state art and passes nothing for both of those states.
        charSprite.Init(ClassIconDisabled.ui_classadv_char_icons_disable_t1_w_warr,                                                    //4
                        ClassIconSelected.ui_classadv_char_icons_selected_icons_idle_t1_w_warr,                                        //4
                        ClassIconIdle.ui_classadv_char_icons_idle_t1_w_warr,                                                           //4
                        CharacterIcon.ui_classadv_char_normal_t1_w_warr,            					                               //4
                        CharacterDisabled.nothing,
                        CharacterSelected.nothing);

        //Stat Bonus like physical attack ++; movement speed++;
        classBonusStat = new ClassStatBonuses();
        // Three bonuses instead of four: physical attack 10%, physical defense 5% and movement
        // 10%.
        classBonusStat.Init("Physical Attack : 10%" +
                            "Physical Defense : 5%" +
                            "Movement : 10%");

        //Tier 1 Baseline Class
        uInfo = new UnitInfo();         
        // Unlike Knight, Warrior offers two next classes. GetAdvUnitsUnitEnum(Warrior) returns
        // them in the order written, Lancer first and then Spearman.
        uInfo.Init("Warrior",
                    UnitEnum.Warrior,
                    1,
                    new UnitEnum[] { UnitEnum.Lancer, UnitEnum.Spearman },
                    UnitCategory.Warrior,
                    charSprite,
                    classBonusStat,
                    classDesc[5],
                    classQuote[5]);

        classAdvData.Add(UnitEnum.Warrior, uInfo);

        //=============================================================================
        // Lancer (L Id : 5)
        //============================================================================= 
        charSprite = new CharacterSpriteNames();
        // Lancer supplies its own t2 lancer members for all six sprites, including normal
        // upgrade-state art.
        charSprite.Init(ClassIconDisabled.ui_classadv_char_icons_disable_t2_w_lancer,                                                  //5
                        ClassIconSelected.ui_classadv_char_icons_selected_icons_idle_t2_w_lancer,                                      //5
                        ClassIconIdle.ui_classadv_char_icons_idle_t2_w_lancer,                                                         //5
                        CharacterIcon.ui_classadv_char_normal_t2_w_lancer,        						                               //5
                        CharacterDisabled.ui_classadv_char_upgradestates_disabled_normal_t2_w_lancer,
                        CharacterSelected.ui_classadv_char_upgradestates_selected_normal_t2_w_lancer);

        //Stat Bonus liek physical attack ++; movement speed++;
        classBonusStat = new ClassStatBonuses();
        // Adds Max Hp 10% to the Warrior set, with physical attack, physical defense and movement
        // each raised to 15%.
        classBonusStat.Init("Physical Attack : 15%" +
                            "Physical Defense : 15%" +
                            "Max Hp : 10%" +
                            "Movement : 15%");

        //Tier 2 for warrior branch option 1
        uInfo = new UnitInfo();
        // Continues to Gladiator. Description and quote slot 6 is also used by ULancer.
        uInfo.Init("Lancer",
                    UnitEnum.Lancer,
                    2,
                    new UnitEnum[] { UnitEnum.Gladiator },
                    UnitCategory.Warrior,
                    charSprite,
                    classBonusStat,
                    classDesc[6],
                    classQuote[6]);

        classAdvData.Add(UnitEnum.Lancer, uInfo);

        //=============================================================================
        // ULancer (UL Id : 5)
        //============================================================================= 
        charSprite = new CharacterSpriteNames();
        // Shares Lancer's class icons and changes only the character icon, to the unique t2 lancer
        // art. It passes nothing for both upgrade states, so GetCharacterIconSpriteName gives
        // "nothing" for Disabled and Selected here, while regular Lancer gives sprite names.
        charSprite.Init(ClassIconDisabled.ui_classadv_char_icons_disable_t2_w_lancer,
                        ClassIconSelected.ui_classadv_char_icons_selected_icons_idle_t2_w_lancer,
                        ClassIconIdle.ui_classadv_char_icons_idle_t2_w_lancer,
                        CharacterIcon.ui_classadv_char_unique_t2_w_lancer,
                        CharacterDisabled.nothing,
                        CharacterSelected.nothing);

        //Stat Bonus liek physical attack ++; movement speed++;
        classBonusStat = new ClassStatBonuses();
        // The bonus text is the same as Lancer's.
        classBonusStat.Init("Physical Attack : 15%" +
                            "Physical Defense : 15%" +
                            "Max Hp : 10%" +
                            "Movement : 15%");

        //Tier 2 for warrior branch option 1
        uInfo = new UnitInfo();
        // Shown as "Lancer" like the regular entry, so the display name alone cannot tell the two
        // apart. The ULancer key, the unique art and the next class UGladiator set it apart.
        uInfo.Init("Lancer",
                    UnitEnum.ULancer,
                    2,
                    new UnitEnum[] { UnitEnum.UGladiator },
                    UnitCategory.Warrior,
                    charSprite,
                    classBonusStat,
                    classDesc[6],
                    classQuote[6]);

        classAdvData.Add(UnitEnum.ULancer, uInfo);

        //=============================================================================
        // Spearman (S Id : 5)
        //============================================================================= 
        charSprite = new CharacterSpriteNames();
        // Spearman uses its own t2 spearman members for class icons, character art and both
        // upgrade states.
        charSprite.Init(ClassIconDisabled.ui_classadv_char_icons_disable_t2_w_spearman,                                                //5
                        ClassIconSelected.ui_classadv_char_icons_selected_icons_idle_t2_w_spearman,                                    //5
                        ClassIconIdle.ui_classadv_char_icons_idle_t2_w_spearman,                                                       //5
                        CharacterIcon.ui_classadv_char_normal_t2_w_spearman,            				                               //5
                        CharacterDisabled.ui_classadv_char_upgradestates_disabled_normal_t2_w_spearman,
                        CharacterSelected.ui_classadv_char_upgradestates_selected_normal_t2_w_spearman); 

        //Stat Bonus liek physical attack ++; movement speed++;
        classBonusStat = new ClassStatBonuses();
        // Trades defense for offense: physical attack 20%, critical rate 10%, knockback power 10%
        // and movement 15%.
        classBonusStat.Init("Physical Attack : 20%" +
                            "Critical Rate : 10%" +
                            "Knockback Power: 10%" +
                            "Movement : 15%");


        //Tier 2 for warrior branch option 2
        uInfo = new UnitInfo();
        // Reads slot 8 while the Gladiator text sits in slot 7. The indices follow the classDesc
        // layout, not the order in which entries are added here. Its only next class is Berserker.
        uInfo.Init("Spearman",
                    UnitEnum.Spearman,
                    2,
                    new UnitEnum[] { UnitEnum.Berserker },
                    UnitCategory.Warrior,
                    charSprite,
                    classBonusStat,
                    classDesc[8],
                    classQuote[8]);

        classAdvData.Add(UnitEnum.Spearman, uInfo);


        //=============================================================================
        // USpearman (US Id : 5)
        //============================================================================= 
        charSprite = new CharacterSpriteNames();
        // Unique-art variant of Spearman. The class icons stay the regular spearman members, and
        // the upgrade states pass nothing.
        charSprite.Init(ClassIconDisabled.ui_classadv_char_icons_disable_t2_w_spearman,
                        ClassIconSelected.ui_classadv_char_icons_selected_icons_idle_t2_w_spearman,
                        ClassIconIdle.ui_classadv_char_icons_idle_t2_w_spearman,
                        CharacterIcon.ui_classadv_char_unique_t2_w_spearman,
                        CharacterDisabled.nothing,
                        CharacterSelected.nothing);

        //Stat Bonus liek physical attack ++; movement speed++;
        classBonusStat = new ClassStatBonuses();
        classBonusStat.Init("Physical Attack : 20%" +
                            "Critical Rate : 10%" +
                            "Knockback Power: 10%" +
                            "Movement : 15%");


        //Tier 2 for warrior branch option 2
        uInfo = new UnitInfo();
        // Mirrors Spearman under the USpearman key, with the same name, tier, bonuses and slot 8
        // text, and leads to UBerserker.
        uInfo.Init("Spearman",
                    UnitEnum.USpearman,
                    2,
                    new UnitEnum[] { UnitEnum.UBerserker },
                    UnitCategory.Warrior,
                    charSprite,
                    classBonusStat,
                    classDesc[8],
                    classQuote[8]);

        classAdvData.Add(UnitEnum.USpearman, uInfo);

        //=============================================================================
        // Gladiator (Gs Id : 6)
        //============================================================================= 
        charSprite = new CharacterSpriteNames();
        // Gladiator uses its own t3 gladiator members. The Champion entry later borrows its Idle
        // class icon.
        charSprite.Init(ClassIconDisabled.ui_classadv_char_icons_disable_t3_w_gladiator,                                               //6
                        ClassIconSelected.ui_classadv_char_icons_selected_icons_idle_t3_w_gladiator,                                   //6
                        ClassIconIdle.ui_classadv_char_icons_idle_t3_w_gladiator,                                                      //6
                        CharacterIcon.ui_classadv_char_normal_t3_w_gladiator,           			                              		//6
                        CharacterDisabled.ui_classadv_char_upgradestates_disabled_normal_t3_w_gladiator,
                        CharacterSelected.ui_classadv_char_upgradestates_selected_normal_t3_w_gladiator); 

        //Stat Bonus
        classBonusStat = new ClassStatBonuses();
        // Gladiator bonuses: physical attack 20%, physical defense 30%, Max Hp 15% and movement
        // 25%.
        classBonusStat.Init("Physical Attack : 20%" +
                            "Physical Defense : 30%" +
                            "Max Hp : 15%" +
                            "Movement : 25%");

        //Tier 3 for warrior branch option 1
        uInfo = new UnitInfo();
        // The tier 3 end of the Lancer line, reading classDesc[7] and classQuote[7], with no
        // further class.
        uInfo.Init("Gladiator",
                    UnitEnum.Gladiator,
                    3,
                    null,
                    UnitCategory.Warrior,
                    charSprite,
                    classBonusStat,
                    classDesc[7],
                    classQuote[7]);
        classAdvData.Add(UnitEnum.Gladiator, uInfo);

        //=============================================================================
        // UGladiator (UG Id : 6)
        //============================================================================= 
        charSprite = new CharacterSpriteNames();
        // Keeps Gladiator's class icons and switches the character and upgrade-state art to the
        // unique t3 gladiator members.
        charSprite.Init(ClassIconDisabled.ui_classadv_char_icons_disable_t3_w_gladiator,
                        ClassIconSelected.ui_classadv_char_icons_selected_icons_idle_t3_w_gladiator,
                        ClassIconIdle.ui_classadv_char_icons_idle_t3_w_gladiator,
                        CharacterIcon.ui_classadv_char_unique_t3_w_gladiator,
                        CharacterDisabled.ui_classadv_char_upgradestates_disabled_unique_t3_w_gladiator,
                        CharacterSelected.ui_classadv_char_upgradestates_selected_unique_t3_w_gladiator);

        //Stat Bonus
        classBonusStat = new ClassStatBonuses();
        classBonusStat.Init("Physical Attack : 20%" +
                            "Physical Defense : 30%" +
                            "Max Hp : 15%" +
                            "Movement : 25%");

        //Tier 3 for gladiator option 2
        uInfo = new UnitInfo();
        // A second "Gladiator" keyed UGladiator. Its name, tier, text and bonuses are the same as
        // Gladiator's, so only the key and the unique art tell them apart.
        uInfo.Init("Gladiator",
                    UnitEnum.UGladiator,
                    3,
                    null,
                    UnitCategory.Warrior,
                    charSprite,
                    classBonusStat,
                    classDesc[7],
                    classQuote[7]);

        classAdvData.Add(UnitEnum.UGladiator, uInfo);

        //=============================================================================
        // Berserker (Bs Id : 7)
        //============================================================================= 
        charSprite = new CharacterSpriteNames();
        // The Selected and Idle class icons use members spelled with berserk, while Disabled and
        // the character sprites use berserker. Each name must match an existing member of its enum
        // exactly, or the code does not compile.
        charSprite.Init(ClassIconDisabled.ui_classadv_char_icons_disable_t3_w_berserker,                                               //7
                        ClassIconSelected.ui_classadv_char_icons_selected_icons_idle_t3_w_berserk,                                     //7
                        ClassIconIdle.ui_classadv_char_icons_idle_t3_w_berserk,                                                        //7
                        CharacterIcon.ui_classadv_char_normal_t3_w_berserker,                                   			            //7
                        CharacterDisabled.ui_classadv_char_upgradestates_disabled_normal_t3_w_berserker,
                        CharacterSelected.ui_classadv_char_upgradestates_selected_normal_t3_w_berserker);

        //Stat Bonus
        classBonusStat = new ClassStatBonuses();
        // The tier 3 step of the Spearman line: physical attack 25%, critical rate 15%, knockback
        // power 25% and movement 25%.
        classBonusStat.Init("Physical Attack : 25%" +
                            "Critical Rate : 15%" +
                            "Knockback Power: 25%" +
                            "Movement : 25%");

        //Tier 3 for warrior branch option 2
        uInfo = new UnitInfo();
        // Ends the Spearman line, with slot 9 text and null next classes.
        uInfo.Init("Berserker",
                    UnitEnum.Berserker,
                    3,
                    null,
                    UnitCategory.Warrior,
                    charSprite,
                    classBonusStat,
                    classDesc[9],
                    classQuote[9]);
        classAdvData.Add(UnitEnum.Berserker, uInfo);

        //=============================================================================
        // UBerserker (UBs Id : 7)
        //============================================================================= 
        charSprite = new CharacterSpriteNames();
        // Same class icons as Berserker, with the unique t3 berserker character and upgrade-state
        // art.
        charSprite.Init(ClassIconDisabled.ui_classadv_char_icons_disable_t3_w_berserker,
                        ClassIconSelected.ui_classadv_char_icons_selected_icons_idle_t3_w_berserk,
                        ClassIconIdle.ui_classadv_char_icons_idle_t3_w_berserk,
                        CharacterIcon.ui_classadv_char_unique_t3_w_berserker,
                        CharacterDisabled.ui_classadv_char_upgradestates_disabled_unique_t3_w_berserker,
                        CharacterSelected.ui_classadv_char_upgradestates_selected_unique_t3_w_berserker);

        //Stat Bonus
        classBonusStat = new ClassStatBonuses();
        classBonusStat.Init("Physical Attack : 25%" +
                            "Critical Rate : 15%" +
                            "Knockback Power: 25%" +
                            "Movement : 25%");

        //Tier 3 for warrior branch option 2
        uInfo = new UnitInfo();
        // Unique counterpart of Berserker and the tier 3 end of the USpearman line, sharing slot 9
        // text.
        uInfo.Init("Berserker",
                    UnitEnum.UBerserker,
                    3,
                    null,
                    UnitCategory.Warrior,
                    charSprite,
                    classBonusStat,
                    classDesc[9],
                    classQuote[9]);

        classAdvData.Add(UnitEnum.UBerserker, uInfo);

        //=============================================================================
        // Mage (M Id : 8)
        //============================================================================= 
        charSprite = new CharacterSpriteNames();
        // Magician is a tier 1 entry, so its upgrade states are nothing, like Knight, Warrior and
        // Archer.
        charSprite.Init(ClassIconDisabled.ui_classadv_char_icons_disable_t1_m_mage,                                                    //8
                        ClassIconSelected.ui_classadv_char_icons_selected_icons_idle_t1_m_mage,                                        //8
                        ClassIconIdle.ui_classadv_char_icons_idle_t1_m_mage,                                                           //8
                        CharacterIcon.ui_classadv_char_normal_t1_m_mage,        							                                //8
                        CharacterDisabled.nothing,
                        CharacterSelected.nothing);

        //Stat Bonus
        classBonusStat = new ClassStatBonuses();
        // Magic attack 10%, magic defense 10% and critical rate 5%.
        classBonusStat.Init("Magic Attack : 10%" +
                            "Magic Defense : 10%" +
                            "Critical Rate : 5%");

        //Tier 1 Baseline Class
        uInfo = new UnitInfo();         
        // Branches to Wizard and Cleric, in that order, so one tier 1 magic class leads to both an
        // attacking and a healing tier 2 option.
        uInfo.Init("Magician",
                    UnitEnum.Magician,
                    1,
                    new UnitEnum[] { UnitEnum.Wizard, UnitEnum.Cleric },
                    UnitCategory.Magician,
                    charSprite,
                    classBonusStat,
                    classDesc[10],
                    classQuote[10]);

        classAdvData.Add(UnitEnum.Magician, uInfo);

        //=============================================================================
        // Wiz (W Id : 9)
        //============================================================================= 
        charSprite = new CharacterSpriteNames();
        // Wizard uses its own t2 wiz members for all six sprites.
        charSprite.Init(ClassIconDisabled.ui_classadv_char_icons_disable_t2_m_wiz,                                                     //9
                        ClassIconSelected.ui_classadv_char_icons_selected_icons_idle_t2_m_wiz,                                         //9
                        ClassIconIdle.ui_classadv_char_icons_idle_t2_m_wiz,                                                            //9
                        CharacterIcon.ui_classadv_char_normal_t2_m_wiz,                                              					//9
                        CharacterDisabled.ui_classadv_char_upgradestates_disabled_normal_t2_m_wiz,
                        CharacterSelected.ui_classadv_char_upgradestates_selected_normal_t2_m_wiz);

        //Stat Bonus Magic Attack ++; Magic Defense++
        classBonusStat = new ClassStatBonuses();
        // Magic attack 20%, magic defense 15%, attack speed 10% and critical rate 10%.
        classBonusStat.Init("Magic Attack : 20%" +
                            "Magic Defense : 15%" +
                            "Attack Speed: 10%" +
                            "Critical Rate : 10% ");

        //Wiz
        uInfo = new UnitInfo();
        // Leads to Kurestal_Maiden, which is shown as "Sage", with slot 11 text.
        uInfo.Init("Wizard",
                    UnitEnum.Wizard,
                    2,
                    new UnitEnum[] { UnitEnum.Kurestal_Maiden },
                    UnitCategory.Magician,
                    charSprite,
                    classBonusStat,
                    classDesc[11],
                    classQuote[11]);

        classAdvData.Add(UnitEnum.Wizard, uInfo);

        //=============================================================================
        // UEnchantress (UE Id : 9)
        //============================================================================= 
        charSprite = new CharacterSpriteNames();
        // The character icon is the unique wiz art, but Disabled and Selected reuse the normal t2
        // wiz upgrade-state members that Wizard uses.
        charSprite.Init(ClassIconDisabled.ui_classadv_char_icons_disable_t2_m_wiz,
                        ClassIconSelected.ui_classadv_char_icons_selected_icons_idle_t2_m_wiz,
                        ClassIconIdle.ui_classadv_char_icons_idle_t2_m_wiz,
                        CharacterIcon.ui_classadv_char_unique_t2_m_wiz,
                        CharacterDisabled.ui_classadv_char_upgradestates_disabled_normal_t2_m_wiz,
                        CharacterSelected.ui_classadv_char_upgradestates_selected_normal_t2_m_wiz);

        //Stat Bonus Magic Attack ++; Magic Defense++
        classBonusStat = new ClassStatBonuses();
        // The same values as Wizard's bonus string.
        classBonusStat.Init("Magic Attack : 20%" +
                            "Magic Defense : 15%" +
                            "Attack Speed: 10%" +
                            "Critical Rate : 10% ");

        //UEnchantress 
        uInfo = new UnitInfo();
        // Shown as "Enchantress" with its own slot 12 text rather than Wizard's slot 11, and leads
        // to UKurestal_Maiden.
        uInfo.Init("Enchantress",
                    UnitEnum.UEnchantress,
                    2,
                    new UnitEnum[] { UnitEnum.UKurestal_Maiden },
                    UnitCategory.Magician,
                    charSprite,
                    classBonusStat,
                    classDesc[12],
                    classQuote[12]);

        classAdvData.Add(UnitEnum.UEnchantress, uInfo);

        //=============================================================================
        // Cleric (C Id : 10)
        //============================================================================= 
        charSprite = new CharacterSpriteNames();
        // Cleric uses its own t2 cleric members for all six sprites.
        charSprite.Init(ClassIconDisabled.ui_classadv_char_icons_disable_t2_m_cleric,                                                  //10
                        ClassIconSelected.ui_classadv_char_icons_selected_icons_idle_t2_m_cleric,                                      //10
                        ClassIconIdle.ui_classadv_char_icons_idle_t2_m_cleric,                                                         //10
                        CharacterIcon.ui_classadv_char_normal_t2_m_cleric,                 			                      		    //10
                        CharacterDisabled.ui_classadv_char_upgradestates_disabled_normal_t2_m_cleric,
                        CharacterSelected.ui_classadv_char_upgradestates_selected_normal_t2_m_cleric);

        //Stat Bonus Magic Attack ++; Magic Defense++
        classBonusStat = new ClassStatBonuses();
        // Cleric puts defense above attack: magic defense 20% and magic attack 15%, with attack
        // speed 10% and critical rate 5%.
        classBonusStat.Init("Magic Attack : 15%" +
                            "Magic Defense : 20%" +
                            "Attack Speed: 10%" +
                            "Critical Rate : 5% ");

        //Cleric
        uInfo = new UnitInfo();
        // Reads slot 15 text and has Bishop as its only next class.
        uInfo.Init("Cleric",
                    UnitEnum.Cleric,
                    2,
                    new UnitEnum[] { UnitEnum.Bishop },
                    UnitCategory.Magician,
                    charSprite,
                    classBonusStat,
                    classDesc[15],
                    classQuote[15]);

        classAdvData.Add(UnitEnum.Cleric, uInfo);

        //=============================================================================
        // UPriest (UP Id : 10)
        //============================================================================= 
        charSprite = new CharacterSpriteNames();
        // Unique cleric character art, with nothing for both upgrade states.
        charSprite.Init(ClassIconDisabled.ui_classadv_char_icons_disable_t2_m_cleric,
                        ClassIconSelected.ui_classadv_char_icons_selected_icons_idle_t2_m_cleric,
                        ClassIconIdle.ui_classadv_char_icons_idle_t2_m_cleric,
                        CharacterIcon.ui_classadv_char_unique_t2_m_cleric,
                        CharacterDisabled.nothing,
                        CharacterSelected.nothing);

        //Stat Bonus Magic Attack ++; Magic Defense++
        classBonusStat = new ClassStatBonuses();
        // Higher values than Cleric: magic attack 30%, magic defense 20%, attack speed 20% and
        // critical rate 10%, the same numbers as Sage.
        classBonusStat.Init("Magic Attack : 30%" +
                            "Magic Defense : 20%" +
                            "Attack Speed: 20%" +
                            "Critical Rate : 10%");

        //UPriest
        uInfo = new UnitInfo();
        // Shown as "Priest" with slot 16 text, and leads to UBishop.
        uInfo.Init("Priest",
                    UnitEnum.UPriest,
                    2,
                    new UnitEnum[] { UnitEnum.UBishop },
                    UnitCategory.Magician,
                    charSprite,
                    classBonusStat,
                    classDesc[16],
                    classQuote[16]);

        classAdvData.Add(UnitEnum.UPriest, uInfo);

        //=============================================================================
        // Kurestal Maiden (KM Id : 11)
        //============================================================================= 
        charSprite = new CharacterSpriteNames();
        // Kurestal_Maiden uses the t3 kmaiden members. Battle Mage later borrows its Idle class
        // icon.
        charSprite.Init(ClassIconDisabled.ui_classadv_char_icons_disable_t3_m_kmaiden,                                                 //11
                        ClassIconSelected.ui_classadv_char_icons_selected_icons_idle_t3_m_kmaiden,                                     //11
                        ClassIconIdle.ui_classadv_char_icons_idle_t3_m_kmaiden,                                                        //11
                        CharacterIcon.ui_classadv_char_normal_t3_m_kmaiden,                 			                              	//11
                        CharacterDisabled.ui_classadv_char_upgradestates_disabled_normal_t3_m_kmaiden,
                        CharacterSelected.ui_classadv_char_upgradestates_selected_normal_t3_m_kmaiden);

        //Stat Bonus Magic Attack ++; Magic Defense++
        classBonusStat = new ClassStatBonuses();
        classBonusStat.Init("Magic Attack : 30%" +
                            "Magic Defense : 20%" +
                            "Attack Speed: 20%" +
                            "Critical Rate : 10%");

        //Sage //Maiden
        uInfo = new UnitInfo();
        // Shown as "Sage" although the key is Kurestal_Maiden. Slot 13 holds the Sage text, even
        // though its trailing marker in classDesc reads Maiden.
        uInfo.Init("Sage",
                    UnitEnum.Kurestal_Maiden,
                    3,
                    null,
                    UnitCategory.Magician,
                    charSprite,
                    classBonusStat,
                    classDesc[13],
                    classQuote[13]);
        classAdvData.Add(UnitEnum.Kurestal_Maiden, uInfo);

        //=============================================================================
        // UK'Maideno (UKM Id : 11)
        //============================================================================= 
        charSprite = new CharacterSpriteNames();
        // Same class icons as Kurestal_Maiden, with the unique t3 kmaiden character and
        // upgrade-state art.
        charSprite.Init(ClassIconDisabled.ui_classadv_char_icons_disable_t3_m_kmaiden,
                        ClassIconSelected.ui_classadv_char_icons_selected_icons_idle_t3_m_kmaiden,
                        ClassIconIdle.ui_classadv_char_icons_idle_t3_m_kmaiden,
                        CharacterIcon.ui_classadv_char_unique_t3_m_kmaiden,
                        CharacterDisabled.ui_classadv_char_upgradestates_disabled_unique_t3_m_kmaiden,
                        CharacterSelected.ui_classadv_char_upgradestates_selected_unique_t3_m_kmaiden);

        //Stat Bonus Magic Attack ++; Magic Defense++
        classBonusStat = new ClassStatBonuses();
        // These values match Bishop rather than Sage: magic defense 30%, magic attack 20%, attack
        // speed 20% and critical rate 5%.
        classBonusStat.Init("Magic Attack : 20%" +
                            "Magic Defense : 30%" +
                            "Attack Speed: 20%" +
                            "Critical Rate : 5%");

        //KMaidens //KM
        uInfo = new UnitInfo();
        // Shown as "Kurestal Maiden" with slot 14 text, and ends the UEnchantress line.
        uInfo.Init("Kurestal Maiden",
                    UnitEnum.UKurestal_Maiden,
                    3,
                    null,
                    UnitCategory.Magician,
                    charSprite,
                    classBonusStat,
                    classDesc[14],
                    classQuote[14]);

        classAdvData.Add(UnitEnum.UKurestal_Maiden, uInfo);

        //=============================================================================
        // Bishop (B Id : 11)
        //============================================================================= 
        charSprite = new CharacterSpriteNames();
        // Bishop uses its own t3 bishop members for all six sprites.
        charSprite.Init(ClassIconDisabled.ui_classadv_char_icons_disable_t3_m_bishop,                                                  //11
                        ClassIconSelected.ui_classadv_char_icons_selected_icons_idle_t3_m_bishop,                                      //11
                        ClassIconIdle.ui_classadv_char_icons_idle_t3_m_bishop,                                                         //11
                        CharacterIcon.ui_classadv_char_normal_t3_m_bishop,                 			                                    //11
                        CharacterDisabled.ui_classadv_char_upgradestates_disabled_normal_t3_m_bishop,
                        CharacterSelected.ui_classadv_char_upgradestates_selected_normal_t3_m_bishop);

        //Stat Bonus Magic Attack ++; Magic Defense++
        classBonusStat = new ClassStatBonuses();
        classBonusStat.Init("Magic Attack : 20%" +
                            "Magic Defense : 30%" +
                            "Attack Speed: 20%" +
                            "Critical Rate : 5%");

        //Bishops //M
        uInfo = new UnitInfo();
        // End of the Cleric line. Slot 17 text is also used by UBishop.
        uInfo.Init("Bishop",
                    UnitEnum.Bishop,
                    3,
                    null,
                    UnitCategory.Magician,
                    charSprite,
                    classBonusStat,
                    classDesc[17],
                    classQuote[17]);
        classAdvData.Add(UnitEnum.Bishop, uInfo);

        //=============================================================================
        // UBishop (UB Id : 11)
        //============================================================================= 
        charSprite = new CharacterSpriteNames();
        // Same class icons as Bishop, with the unique t3 bishop character and upgrade-state art.
        charSprite.Init(ClassIconDisabled.ui_classadv_char_icons_disable_t3_m_bishop,
                        ClassIconSelected.ui_classadv_char_icons_selected_icons_idle_t3_m_bishop,
                        ClassIconIdle.ui_classadv_char_icons_idle_t3_m_bishop,
                        CharacterIcon.ui_classadv_char_unique_t3_m_bishop,
                        CharacterDisabled.ui_classadv_char_upgradestates_disabled_unique_t3_m_bishop,
                        CharacterSelected.ui_classadv_char_upgradestates_selected_unique_t3_m_bishop);

        //Stat Bonus Magic Attack ++; Magic Defense++
        classBonusStat = new ClassStatBonuses();
        classBonusStat.Init("Magic Attack : 20%" +
                            "Magic Defense : 30%" +
                            "Attack Speed: 20%" +
                            "Critical Rate : 5%");

        //UBishop
        uInfo = new UnitInfo();
        // The tier 3 end of the UPriest line, with the same name and text as Bishop.
        uInfo.Init("Bishop",
                    UnitEnum.UBishop,
                    3,
                    null,
                    UnitCategory.Magician,
                    charSprite,
                    classBonusStat,
                    classDesc[17],
                    classQuote[17]);
        classAdvData.Add(UnitEnum.UBishop, uInfo);
        
        //=============================================================================
        // Archer (A Id : 12)
        //============================================================================= 
        charSprite = new CharacterSpriteNames();
        // Archer is the last tier 1 entry, with nothing for both upgrade states.
        charSprite.Init(ClassIconDisabled.ui_classadv_char_icons_disable_t1_a_archer,                                                  //12
                        ClassIconSelected.ui_classadv_char_icons_selected_icons_idle_t1_a_archer,                                      //12
                        ClassIconIdle.ui_classadv_char_icons_idle_t1_a_archer,                                                         //12
                        CharacterIcon.ui_classadv_char_normal_t1_a_archer,              			                              		//12
                        CharacterDisabled.nothing,
                        CharacterSelected.nothing);

        //Stat
        classBonusStat = new ClassStatBonuses();
        // Physical attack, attack speed and critical rate, each at 10%.
        classBonusStat.Init("Physical Attack: 10%" +
                            "Attack Speed: 10%" +
                            "Critical Rate : 10% ");

        //Tier 1 Baseline Archer Class
        uInfo = new UnitInfo();
        // Branches to Ranger and Hunter, returned in that order.
        uInfo.Init("Archer",
                    UnitEnum.Archer,
                    1,
                    new UnitEnum[] { UnitEnum.Ranger, UnitEnum.Hunter },
                    UnitCategory.Archer,
                    charSprite,
                    classBonusStat,
                    classDesc[18],
                    classQuote[18]);

        classAdvData.Add(UnitEnum.Archer, uInfo);

        //=============================================================================
        // Ranger (R Id : 13)
        //============================================================================= 
        charSprite = new CharacterSpriteNames();
        // Ranger uses its own t2 ranger members for all six sprites.
        charSprite.Init(ClassIconDisabled.ui_classadv_char_icons_disable_t2_a_ranger,                                                   //13
                        ClassIconSelected.ui_classadv_char_icons_selected_icons_idle_t2_a_ranger,                                       //13
                        ClassIconIdle.ui_classadv_char_icons_idle_t2_a_ranger,                                                          //13
                        CharacterIcon.ui_classadv_char_normal_t2_a_ranger,                        			                            //13
                        CharacterDisabled.ui_classadv_char_upgradestates_disabled_normal_t2_a_ranger,
                        CharacterSelected.ui_classadv_char_upgradestates_selected_normal_t2_a_ranger);

        //Stat 
        classBonusStat = new ClassStatBonuses();
        // The last literal holds two bonuses, critical rate 15% and critical damage 10%, so this
        // string lists four values in three pieces.
        classBonusStat.Init("Physical Attack: 20%" +
                            "Attack Speed: 10%" +
                            "Critical Rate : 15% Critical Damage :10%");

        //Ranger
        uInfo = new UnitInfo();
        // Leads to Sniper, with slot 19 text.
        uInfo.Init("Ranger",
                    UnitEnum.Ranger,
                    2,
                    new UnitEnum[] { UnitEnum.Sniper },
                    UnitCategory.Archer,
                    charSprite,
                    classBonusStat,
                    classDesc[19],
                    classQuote[19]);

        classAdvData.Add(UnitEnum.Ranger, uInfo);

        //=============================================================================
        // URanger (URanger Id : 13)
        //============================================================================= 
        charSprite = new CharacterSpriteNames();
        // Unique ranger character art, with nothing for both upgrade states.
        charSprite.Init(ClassIconDisabled.ui_classadv_char_icons_disable_t2_a_ranger,
                        ClassIconSelected.ui_classadv_char_icons_selected_icons_idle_t2_a_ranger,
                        ClassIconIdle.ui_classadv_char_icons_idle_t2_a_ranger,
                        CharacterIcon.ui_classadv_char_unique_t2_a_ranger, 
                        CharacterDisabled.nothing,
                        CharacterSelected.nothing);

        //Stat Bonus liek physical attack ++
        classBonusStat = new ClassStatBonuses();
        // Differs from Ranger's text only by an extra space after the critical rate label.
        classBonusStat.Init("Physical Attack: 20%" +
                            "Attack Speed: 10%" +
                            "Critical Rate :  15% Critical Damage :10%");

        //URanger
        uInfo = new UnitInfo();
        // Key URanger, shown as "Ranger", and leads to USniper.
        uInfo.Init("Ranger",
                    UnitEnum.URanger,
                    2,
                    new UnitEnum[] { UnitEnum.USniper },
                    UnitCategory.Archer,
                    charSprite,
                    classBonusStat,
                    classDesc[19],
                    classQuote[19]);

        classAdvData.Add(UnitEnum.URanger, uInfo);

        //=============================================================================
        // Hunter (H Id : 14)
        //============================================================================= 
        charSprite = new CharacterSpriteNames();
        // Hunter uses its own t2 hunter members for all six sprites.
        charSprite.Init(ClassIconDisabled.ui_classadv_char_icons_disable_t2_a_hunter,
                        ClassIconSelected.ui_classadv_char_icons_selected_icons_idle_t2_a_hunter,                                      //14
                        ClassIconIdle.ui_classadv_char_icons_idle_t2_a_hunter,                                                         //14
                        CharacterIcon.ui_classadv_char_normal_t2_a_hunter,                        			                            //14
                        CharacterDisabled.ui_classadv_char_upgradestates_disabled_normal_t2_a_hunter,
                        CharacterSelected.ui_classadv_char_upgradestates_selected_normal_t2_a_hunter);

        //Stat Bonus
        classBonusStat = new ClassStatBonuses();
        // Puts speed first: attack speed 20% over physical attack 15%, plus critical rate and
        // knockback power at 10%.
        classBonusStat.Init("Physical Attack: 15%" +
                            "Attack Speed: 20%" +
                            "Critical Rate : 10% Knockback Power: 10%");

        //Hunter
        uInfo = new UnitInfo();
        // Reads slot 21 even though it is added before Sniper, whose text is in slot 20. Leads to
        // Sentinel.
        uInfo.Init("Hunter",
                    UnitEnum.Hunter,
                    2,
                    new UnitEnum[] { UnitEnum.Sentinel },
                    UnitCategory.Archer,
                    charSprite,
                    classBonusStat,
                    classDesc[21],
                    classQuote[21]);

        classAdvData.Add(UnitEnum.Hunter, uInfo);

        //=============================================================================
        // UHunter (UH Id : 14)
        //============================================================================= 
        charSprite = new CharacterSpriteNames();
        // Unique hunter character art, with nothing for both upgrade states.
        charSprite.Init(ClassIconDisabled.ui_classadv_char_icons_disable_t2_a_hunter,
                        ClassIconSelected.ui_classadv_char_icons_selected_icons_idle_t2_a_hunter,
                        ClassIconIdle.ui_classadv_char_icons_idle_t2_a_hunter,
                        CharacterIcon.ui_classadv_char_unique_t2_a_hunter,
                        CharacterDisabled.nothing,
                        CharacterSelected.nothing);

        //Stat Bonus
        classBonusStat = new ClassStatBonuses();
        classBonusStat.Init("Physical Attack: 15%" +
                            "Attack Speed: 20%" +
                            "Critical Rate : 10% Knockback Power :10%");

        //UHunter
        uInfo = new UnitInfo();
        // Key UHunter, shown as "Hunter", with the same text as Hunter, and leads to USentinel.
        uInfo.Init("Hunter",
                    UnitEnum.UHunter,
                    2,
                    new UnitEnum[] { UnitEnum.USentinel },
                    UnitCategory.Archer,
                    charSprite,
                    classBonusStat,
                    classDesc[21],
                    classQuote[21]);

        classAdvData.Add(UnitEnum.UHunter, uInfo);

        //=============================================================================
        // Sniper (S Id : 15)
        //============================================================================= 
        charSprite = new CharacterSpriteNames();
        // Sniper uses its own t3 sniper members for all six sprites.
        charSprite.Init(ClassIconDisabled.ui_classadv_char_icons_disable_t3_a_sniper,                                                  //15
                        ClassIconSelected.ui_classadv_char_icons_selected_icons_idle_t3_a_sniper,                                      //15
                        ClassIconIdle.ui_classadv_char_icons_idle_t3_a_sniper,                                                         //15
                        CharacterIcon.ui_classadv_char_normal_t3_a_sniper,                        			                            //15
                        CharacterDisabled.ui_classadv_char_upgradestates_disabled_normal_t3_a_sniper,
                        CharacterSelected.ui_classadv_char_upgradestates_selected_normal_t3_a_sniper);

        //Stat Bonus
        classBonusStat = new ClassStatBonuses();
        // The top of the Ranger line: physical attack 30%, attack speed 10%, critical rate 25% and
        // critical damage 20%.
        classBonusStat.Init("Physical Attack: 30%" +
                            "Attack Speed: 10%" +
                            "Critical Rate :25% Critical Damage :20%");

        //Sniper
        uInfo = new UnitInfo();
        // Ends the Ranger line, with slot 20 text and null next classes.
        uInfo.Init("Sniper",
                    UnitEnum.Sniper,
                    3,
                    null,
                    UnitCategory.Archer, 
                    charSprite,
                    classBonusStat,
                    classDesc[20],
                    classQuote[20]);
        classAdvData.Add(UnitEnum.Sniper, uInfo);

        //=============================================================================
        // USniper (US Id : 15)
        //============================================================================= 
        charSprite = new CharacterSpriteNames();
        // Same class icons as Sniper, with the unique t3 sniper character and upgrade-state art.
        charSprite.Init(ClassIconDisabled.ui_classadv_char_icons_disable_t3_a_sniper,
                        ClassIconSelected.ui_classadv_char_icons_selected_icons_idle_t3_a_sniper,
                        ClassIconIdle.ui_classadv_char_icons_idle_t3_a_sniper,
                        CharacterIcon.ui_classadv_char_unique_t3_a_sniper,
                        CharacterDisabled.ui_classadv_char_upgradestates_disabled_unique_t3_a_sniper,
                        CharacterSelected.ui_classadv_char_upgradestates_selected_unique_t3_a_sniper);

        //Stat Bonus
        classBonusStat = new ClassStatBonuses();
        classBonusStat.Init("Physical Attack: 30%" +
                            "Attack Speed: 10%" +
                            "Critical Rate :25% Critical Damage :20%");

        //USniper
        uInfo = new UnitInfo();
        // Ends the URanger line, with the same text and bonuses as Sniper.
        uInfo.Init("Sniper",
                    UnitEnum.USniper,
                    3,
                    null,
                    UnitCategory.Archer,
                    charSprite,
                    classBonusStat,
                    classDesc[20],
                    classQuote[20]);

        classAdvData.Add(UnitEnum.USniper, uInfo);

        //=============================================================================
        // Sentinel (S Id : 16)
        //============================================================================= 
        charSprite = new CharacterSpriteNames();
        // Sentinel uses its own t3 sentinel members. Javelineer later borrows its Idle class icon.
        charSprite.Init(ClassIconDisabled.ui_classadv_char_icons_disable_t3_a_sentinel,                                                //16
                        ClassIconSelected.ui_classadv_char_icons_selected_icons_idle_t3_a_sentinel,                                    //16
                        ClassIconIdle.ui_classadv_char_icons_idle_t3_a_sentinel,                                                       //16
                        CharacterIcon.ui_classadv_char_normal_t3_a_sentinel,                             			                          	//16
                        CharacterDisabled.ui_classadv_char_upgradestates_disabled_normal_t3_a_sentinel,
                        CharacterSelected.ui_classadv_char_upgradestates_selected_normal_t3_a_sentinel);

        //Stat Bonus
        classBonusStat = new ClassStatBonuses();
        // The top of the Hunter line: attack speed 30%, physical attack 20%, critical rate 10% and
        // knockback power 15%.
        classBonusStat.Init("Physical Attack: 20%" +
                            "Attack Speed: 30%" +
                            "Critical Rate : 10% Knockback Power :15%");

        //Sentinel
        uInfo = new UnitInfo();
        // Ends the Hunter line, with slot 22 text.
        uInfo.Init("Sentinel",
                    UnitEnum.Sentinel,
                    3,
                    null,
                    UnitCategory.Archer, 
                    charSprite,
                    classBonusStat,
                    classDesc[22],
                    classQuote[22]);
        classAdvData.Add(UnitEnum.Sentinel, uInfo);

        //=============================================================================
        // USentinel (US Id : 16)
        //============================================================================= 
        charSprite = new CharacterSpriteNames();
        // Same class icons as Sentinel, with the unique t3 sentinel character and upgrade-state
        // art.
        charSprite.Init(ClassIconDisabled.ui_classadv_char_icons_disable_t3_a_sentinel,
                        ClassIconSelected.ui_classadv_char_icons_selected_icons_idle_t3_a_sentinel,
                        ClassIconIdle.ui_classadv_char_icons_idle_t3_a_sentinel,
                        CharacterIcon.ui_classadv_char_unique_t3_a_sentinel,
                        CharacterDisabled.ui_classadv_char_upgradestates_disabled_unique_t3_a_sentinel,
                        CharacterSelected.ui_classadv_char_upgradestates_selected_unique_t3_a_sentinel);

        //Stat Bonus
        classBonusStat = new ClassStatBonuses();
        classBonusStat.Init("Physical Attack: 20%" +
                            "Attack Speed: 30%" +
                            "Critical Rate : 10% Knockback Power :15%");

        //Sentinel
        uInfo = new UnitInfo();
        // Ends the UHunter line, with the same values as Sentinel under the USentinel key.
        uInfo.Init("Sentinel",
                    UnitEnum.USentinel,
                    3,
                    null,
                    UnitCategory.Archer, 
                    charSprite,
                    classBonusStat,
                    classDesc[22],
                    classQuote[22]);

        classAdvData.Add(UnitEnum.USentinel, uInfo);

        //=============================================================================
        // Thief (T Id : 17)
        //============================================================================= 
        charSprite = new CharacterSpriteNames();
        // The thief class icons are t2 members, and this category has no t1 art or tier 1 entry,
        // yet the upgrade states still pass nothing.
        charSprite.Init(ClassIconDisabled.ui_classadv_char_icons_disable_t2_t_thief,                                                    //17
                        ClassIconSelected.ui_classadv_char_icons_selected_icons_idle_t2_t_thief,                                        //17
                        ClassIconIdle.ui_classadv_char_icons_idle_t2_t_thief,                                                           //17
                        CharacterIcon.ui_classadv_char_normal_t2_t_thief,              			                              			//17
                        CharacterDisabled.nothing,
                        CharacterSelected.nothing);

        //Physical Attack++; Critical Rate++; Crtical Damage++
        classBonusStat = new ClassStatBonuses();
        // Physical attack 20%, critical rate 20% and critical damage 10%.
        classBonusStat.Init("Physical Attack :20%" +
                            "Critical Rate :20%" +
                            "Critical Damage: 10%");        //Stat
        
        //Tier 2 for assassin <- there's no tier 1 for assassin
        uInfo = new UnitInfo();         
        // Key Thief, shown as "Rogue", and starting at tier 2. Because its tier is 2,
        // GetKurestalCost gives 50 for it and GetLevelRequiredFor gives 10.
        uInfo.Init("Rogue",
                    UnitEnum.Thief,
                    2,
                    new UnitEnum[] { UnitEnum.Assassin },
                    UnitCategory.Thief,
                    charSprite,
                    classBonusStat,
                    classDesc[23],
                    classQuote[23]);

        classAdvData.Add(UnitEnum.Thief, uInfo);

        //=============================================================================
        // U Thief (Thf Id : 17)
        //============================================================================= 
        charSprite = new CharacterSpriteNames();
        // Unique thief character art, with nothing for both upgrade states.
        charSprite.Init(ClassIconDisabled.ui_classadv_char_icons_disable_t2_t_thief,
                        ClassIconSelected.ui_classadv_char_icons_selected_icons_idle_t2_t_thief,
                        ClassIconIdle.ui_classadv_char_icons_idle_t2_t_thief,
                        CharacterIcon.ui_classadv_char_unique_t2_t_thief,
                        CharacterDisabled.nothing,
                        CharacterSelected.nothing);

        //Physical Attack++; Critical Rate++; Crtical Damage++
        classBonusStat = new ClassStatBonuses();
        classBonusStat.Init("Physical Attack: 20%" +
                            "Critical Rate :20%" +
                            "Critical Damage :10%");        //Stat

        //Tier 2 for assassin
        uInfo = new UnitInfo();
        // Shown as "Thief", while the regular entry above is "Rogue". It leads to UAssassin and
        // reads the same slot 23 text.
        uInfo.Init("Thief",
                    UnitEnum.UThief,
                    2,
                    new UnitEnum[] { UnitEnum.UAssassin },                  //In the case that there's no tier 3, null can be placed, removing the ability to further tier up. In this case, the list can contain the unit itself
                    UnitCategory.Thief,                              
                    charSprite,
                    classBonusStat,
                    classDesc[23],
                    classQuote[23]);

        classAdvData.Add(UnitEnum.UThief, uInfo);

        //=============================================================================
        // Assassin (As Id : 18)
        //============================================================================= 
        charSprite = new CharacterSpriteNames();
        // Assassin uses its own t3 assassin members. Every premium entry below except Androknight
        // borrows its Disabled and Selected class icons.
        charSprite.Init(ClassIconDisabled.ui_classadv_char_icons_disable_t3_t_assassin,                                                  //18
                        ClassIconSelected.ui_classadv_char_icons_selected_icons_idle_t3_t_assassin,                                      //18
                        ClassIconIdle.ui_classadv_char_icons_idle_t3_t_assassin,                                                         //18
                        CharacterIcon.ui_classadv_char_normal_t3_t_assassin,              			                              			//18
                        CharacterDisabled.ui_classadv_char_upgradestates_disabled_normal_t3_t_assassin,
                        CharacterSelected.ui_classadv_char_upgradestates_selected_normal_t3_t_assassin);

        //Stat Bonus
        classBonusStat = new ClassStatBonuses();
        // Physical attack 30%, critical rate 30% and critical damage 20%.
        classBonusStat.Init("Physical Attack :30%" +
                            "Critical Rate: 30%" +
                            "Critical Damage :20%");

        //Assassin
        uInfo = new UnitInfo();
        // Ends the Rogue line, with slot 24 text.
        uInfo.Init("Assassin",
                    UnitEnum.Assassin,
                    3,
                    null,
                    UnitCategory.Thief,
                    charSprite,
                    classBonusStat,
                    classDesc[24],
                    classQuote[24]);

        classAdvData.Add(UnitEnum.Assassin, uInfo);

        //=============================================================================
        // UAssassin (UAs Id : 18)
        //============================================================================= 
        charSprite = new CharacterSpriteNames();
        // Same class icons as Assassin, with the unique t3 assassin character and upgrade-state
        // art.
        charSprite.Init(ClassIconDisabled.ui_classadv_char_icons_disable_t3_t_assassin,
                        ClassIconSelected.ui_classadv_char_icons_selected_icons_idle_t3_t_assassin,
                        ClassIconIdle.ui_classadv_char_icons_idle_t3_t_assassin,
                        CharacterIcon.ui_classadv_char_unique_t3_t_assassin,
                        CharacterDisabled.ui_classadv_char_upgradestates_disabled_unique_t3_t_assassin,
                        CharacterSelected.ui_classadv_char_upgradestates_selected_unique_t3_t_assassin);

        //Stat Bonus
        classBonusStat = new ClassStatBonuses();
        classBonusStat.Init("Physical Attack: 30%" +
                            "Critical Rate: 30%" +
                            "Critical Damage :20%");

        //UAssassin
        uInfo = new UnitInfo();
        // Ends the UThief line, with the same text and bonuses as Assassin.
        uInfo.Init("Assassin",
                    UnitEnum.UAssassin,
                    3,                     
                    null,
                    UnitCategory.Thief,
                    charSprite,
                    classBonusStat,
                    classDesc[24],
                    classQuote[24]);

        classAdvData.Add(UnitEnum.UAssassin, uInfo);
        
        //Mage
        charSprite = new CharacterSpriteNames();
        // The premium entries from here on mix icon sets. Disabled and Selected class icons are
        // the assassin members, the Idle class icon is the kmaiden one, the character icon is a
        // premium battleshaman sprite, and the upgrade states reuse the unique assassin sprites.
        charSprite.Init(ClassIconDisabled.ui_classadv_char_icons_disable_t3_t_assassin,
                        ClassIconSelected.ui_classadv_char_icons_selected_icons_idle_t3_t_assassin,
                        ClassIconIdle.ui_classadv_char_icons_idle_t3_m_kmaiden,
                        CharacterIcon.ui_classadv_char_premium_t3_m_battleshaman,
                        CharacterDisabled.ui_classadv_char_upgradestates_disabled_unique_t3_t_assassin,
                        CharacterSelected.ui_classadv_char_upgradestates_selected_unique_t3_t_assassin);

        //Stat Bonus Magic Attack ++; Magic Defense++, Critical Rate++
        classBonusStat = new ClassStatBonuses();
        // Combines magic attack 30% and magic defense 20% with physical defense 20% and critical
        // rate 10%.
        classBonusStat.Init("Magic Attack : 30%" +
                            "Magic Defense : 20%" +
                            "Physical Defense : 20%" +
                            "Critical Rate : 10%");

        uInfo = new UnitInfo();         //Premium Mage
        // Keyed BattleMage in the Magician category at tier 3 with null next classes. No
        // next-class array in this table names it, and it reads slot 26 text.
        uInfo.Init("Battle Mage",
                    UnitEnum.BattleMage,
                    3,
                    null,
                    UnitCategory.Magician,
                    charSprite,
                    classBonusStat,
                    classDesc[26],
                    classQuote[26]);

        classAdvData.Add(UnitEnum.BattleMage, uInfo);

        //Champion
        charSprite = new CharacterSpriteNames();
        // Assassin Disabled and Selected class icons with the gladiator Idle icon and the premium
        // champion character art. The upgrade states pass nothing.
        charSprite.Init(ClassIconDisabled.ui_classadv_char_icons_disable_t3_t_assassin,
                        ClassIconSelected.ui_classadv_char_icons_selected_icons_idle_t3_t_assassin,
                        ClassIconIdle.ui_classadv_char_icons_idle_t3_w_gladiator,
                        CharacterIcon.ui_classadv_char_premium_t3_k_champion,
                        CharacterDisabled.nothing,
                        CharacterSelected.nothing);

        //Stat Bonus
        classBonusStat = new ClassStatBonuses();
        // Physical defense 40% leads, with Max Hp 20%, movement 20% and physical attack 10%.
        classBonusStat.Init("Physical Attack : 10%" +
                            "Physical Defense : 40%" +
                            "Max Hp : 20%" +
                            "Movement : 20%");
        uInfo = new UnitInfo();         //Premium Champion
        // A Warrior-category tier 3 entry with slot 27 text, so GetUnitInfosBasedOn(Warrior)
        // includes it.
        uInfo.Init("Champion",
                    UnitEnum.Champion,
                    3,
                    null,
                    UnitCategory.Warrior,
                    charSprite,
                    classBonusStat,
                    classDesc[27],
                    classQuote[27]);
        classAdvData.Add(UnitEnum.Champion, uInfo);

        //Javelineer
        charSprite = new CharacterSpriteNames();
        // Assassin Disabled and Selected class icons with the sentinel Idle icon and the premium
        // javelineer character art.
        charSprite.Init(ClassIconDisabled.ui_classadv_char_icons_disable_t3_t_assassin,
                        ClassIconSelected.ui_classadv_char_icons_selected_icons_idle_t3_t_assassin,
                        ClassIconIdle.ui_classadv_char_icons_idle_t3_a_sentinel,
                        CharacterIcon.ui_classadv_char_premium_t3_a_javelineer,
                        CharacterDisabled.nothing,
                        CharacterSelected.nothing);

        //Stat Bonus
        classBonusStat = new ClassStatBonuses();
        // Physical attack 30%, attack speed 10%, critical rate 10% and critical damage 30%.
        classBonusStat.Init("Physical Attack: 30%" +
                            "Attack Speed: 10%" +
                            "Critical Rate :10% Critical Damage :30%");

        uInfo = new UnitInfo();         //Premium Archer
        // An Archer-category tier 3 entry with slot 28 text, so GetAtlasBasedOnClass loads the
        // Archer atlas for it.
        uInfo.Init("Javelineer",
                    UnitEnum.Javelineer,
                    3,
                    null,
                    UnitCategory.Archer,
                    charSprite,
                    classBonusStat,
                    classDesc[28],
                    classQuote[28]);
        classAdvData.Add(UnitEnum.Javelineer, uInfo);

        //Thieves
        charSprite = new CharacterSpriteNames();
        // Assassin class icons for all three states, with the premium phantom character art.
        charSprite.Init(ClassIconDisabled.ui_classadv_char_icons_disable_t3_t_assassin,
                        ClassIconSelected.ui_classadv_char_icons_selected_icons_idle_t3_t_assassin,
                        ClassIconIdle.ui_classadv_char_icons_idle_t3_t_assassin,
                        CharacterIcon.ui_classadv_char_premium_t3_t_phantom,
                        CharacterDisabled.nothing,
                        CharacterSelected.nothing);

        //Stat Bonus Physical Attack++; Critical Rate++; Critical Damage++; Max Hp++
        classBonusStat = new ClassStatBonuses();
        // Adds Max Hp 10% to an attack set of physical attack 30%, critical rate 20% and critical
        // damage 20%.
        classBonusStat.Init("Physical Attack :30%" +
                            "Critical Rate: 20%" +
                            "Critical Damage :20%" +
                            "Max Hp : 10%");

        uInfo = new UnitInfo();         //Premium Thief
        // Reads slot 25, which sits among the regular class texts in classDesc even though this
        // entry is added after the other premium ones.
        uInfo.Init("Phantom",
                    UnitEnum.Phantom,
                    3,
                    null,
                    UnitCategory.Thief,
                    charSprite,
                    classBonusStat,
                    classDesc[25],
                    classQuote[25]);

        classAdvData.Add(UnitEnum.Phantom, uInfo);

        //=============================================================================
        // Premium Royal Guard (Pre-RKnight Id : 18)
        //============================================================================= 
        charSprite = new CharacterSpriteNames();
        // Assassin Disabled and Selected class icons, the kknight Idle icon and the premium
        // royalguard character art.
        charSprite.Init(ClassIconDisabled.ui_classadv_char_icons_disable_t3_t_assassin,                                                  //18
                        ClassIconSelected.ui_classadv_char_icons_selected_icons_idle_t3_t_assassin,                                      //18
                        ClassIconIdle.ui_classadv_char_icons_idle_t3_k_kknight,                                                         //18
                        CharacterIcon.ui_classadv_char_premium_t3_k_royalguard,              			                              	//18
                        CharacterDisabled.nothing,
                        CharacterSelected.nothing);

        //Stat Bonus
        classBonusStat = new ClassStatBonuses();
        // The same numbers as Paladin and Hero: defenses 30%, Max Hp 20% and knock back resistance
        // 50%.
        classBonusStat.Init("Physical Defense: 30%" +
                            "Magic Defense: 30%" +
                            "Max Hp : 20%" +
                            "Knock Back Resistance :50%");

        uInfo = new UnitInfo();
        // A Knight-category tier 3 entry with slot 29 text and null next classes.
        uInfo.Init("Royal Guard",
                    UnitEnum.RoyalGuard,
                    3,
                    null,
                    UnitCategory.Knight,                              
                    charSprite,
                    classBonusStat,
                    classDesc[29],
                    classQuote[29]);
        classAdvData.Add(UnitEnum.RoyalGuard, uInfo);

        //=============================================================================
        // Premium Obsidian Knights
        //============================================================================= 
        charSprite = new CharacterSpriteNames();
        // Uses its own premium obsknight members for the Idle class icon and the character icon,
        // and the assassin ones for Disabled and Selected.
        charSprite.Init(ClassIconDisabled.ui_classadv_char_icons_disable_t3_t_assassin,                                                  
                        ClassIconSelected.ui_classadv_char_icons_selected_icons_idle_t3_t_assassin,                                     
                        ClassIconIdle.ui_classadv_char_icons_idle_premium_obsknight,                                                    
                        CharacterIcon.ui_classadv_char_premium_p_obsknight,              			                              
                        CharacterDisabled.nothing,
                        CharacterSelected.nothing);


        //Stat Bonus
        classBonusStat = new ClassStatBonuses();
      
        // Magic defense 50%, Max Hp 30%, critical rate 20% and knock back resistance 50%.
        classBonusStat.Init("Magic Defense: 50%" +
                            "Max Hp: 30%" +
                            "Critical Rate: 20%" +
                            "Knock Back Resistance :50%");
                            

        uInfo = new UnitInfo();
        // Key AbyssKnight, shown as "Obsidian Knight", with slot 30 text. UpgradeTo would name a
        // unit "AbyssKnight".
        uInfo.Init("Obsidian Knight",
                    UnitEnum.AbyssKnight,
                    3,                          
                    null,                       
                    UnitCategory.Knight,        
                    charSprite,
                    classBonusStat,
                    classDesc[30],
                    classQuote[30]);

        classAdvData.Add(UnitEnum.AbyssKnight, uInfo);

        //=============================================================================
        // Premium
        //=========================================================================== 
        charSprite = new CharacterSpriteNames();
        // Own premium archmage members for the Idle class icon and the character icon, and the
        // assassin ones for Disabled and Selected.
        charSprite.Init(ClassIconDisabled.ui_classadv_char_icons_disable_t3_t_assassin,                                                 
                        ClassIconSelected.ui_classadv_char_icons_selected_icons_idle_t3_t_assassin,                                     
                        ClassIconIdle.ui_classadv_char_icons_idle_premium_archmage,                                                     
                        CharacterIcon.ui_classadv_char_premium_p_archmage,              		                              	
                        CharacterDisabled.nothing,
                        CharacterSelected.nothing);

        //Stat Bonus

        classBonusStat = new ClassStatBonuses();
        // Magic attack 50% leads, with attack speed, critical rate and critical damage at 20%
        // each.
        classBonusStat.Init("Magic Attack : 50%" +
                            "Attack Speed: 20%" +
                            "Critical Rate: 20%" +
                            "Critical Damage :20%");


        uInfo = new UnitInfo();
        // A Magician-category tier 3 entry with slot 31 text.
        uInfo.Init("Archmage",
                    UnitEnum.Archmage,
                    3,                        
                    null,                   
                    UnitCategory.Magician,
                    charSprite,
                    classBonusStat,
                    classDesc[31],
                    classQuote[31]);
        classAdvData.Add(UnitEnum.Archmage, uInfo);


        //=============================================================================
        // Premium
        //=========================================================================== 
        charSprite = new CharacterSpriteNames();
        // Own premium dragoon members for the Idle class icon and the character icon, and the
        // assassin ones for Disabled and Selected.
        charSprite.Init(ClassIconDisabled.ui_classadv_char_icons_disable_t3_t_assassin,                                                 
                        ClassIconSelected.ui_classadv_char_icons_selected_icons_idle_t3_t_assassin,                                     
                        ClassIconIdle.ui_classadv_char_icons_idle_premium_dragoon,                                                       
                        CharacterIcon.ui_classadv_char_premium_p_dragoon,              		                              	
                        CharacterDisabled.nothing,
                        CharacterSelected.nothing);

        //Stat Bonus

        classBonusStat = new ClassStatBonuses();
        // Physical attack, physical defense and Max Hp each at 50%, the highest values in the
        // table, plus movement 25%.
        classBonusStat.Init("Physical Attack: 50%" +
                            "Physical Defense: 50%" +
                            "Max Hp: 50%" +
                            "Movement :25%");


        uInfo = new UnitInfo();
        // A Warrior-category tier 3 entry with slot 32 text.
        uInfo.Init("Dragoon",
                    UnitEnum.Dragoon,
                    3,                       
                    null,                    
                    UnitCategory.Warrior,
                    charSprite,
                    classBonusStat,
                    classDesc[32],
                    classQuote[32]);
        classAdvData.Add(UnitEnum.Dragoon, uInfo);

        //=============================================================================
        // Premium
        //=============================================================================
        charSprite = new CharacterSpriteNames();
        // Own premium nightshade members for the Idle class icon and the character icon, and the
        // assassin ones for Disabled and Selected.
        charSprite.Init(ClassIconDisabled.ui_classadv_char_icons_disable_t3_t_assassin,                                                 
                        ClassIconSelected.ui_classadv_char_icons_selected_icons_idle_t3_t_assassin,                                     
                        ClassIconIdle.ui_classadv_char_icons_idle_premium_nightshade,                                                    
                        CharacterIcon.ui_classadv_char_premium_p_nightshade,              		                              	
                        CharacterDisabled.nothing,
                        CharacterSelected.nothing);

        //Stat Bonus

        classBonusStat = new ClassStatBonuses();
        // Physical attack 50%, critical rate 30%, critical damage 25% and movement 50%.
        classBonusStat.Init("Physical Attack: 50%" +
                            "Critical Rate: 30%" +
                            "Critical Damage :25%" +
                            "Movement :50%");


        uInfo = new UnitInfo();
        // A Thief-category tier 3 entry with slot 33 text, one of the six entries
        // GetUnitInfosBasedOn(Thief) returns.
        uInfo.Init("Nightshade",
                    UnitEnum.Nightshade,
                    3,                         
                    null,                   
                    UnitCategory.Thief,
                    charSprite,
                    classBonusStat,
                    classDesc[33],
                    classQuote[33]);
        classAdvData.Add(UnitEnum.Nightshade, uInfo);


        //=============================================================================
        // Premium
        //============================================================================= 
        charSprite = new CharacterSpriteNames();
        // Own premium windwalker members for the Idle class icon and the character icon, and the
        // assassin ones for Disabled and Selected.
        charSprite.Init(ClassIconDisabled.ui_classadv_char_icons_disable_t3_t_assassin,                                                 
                        ClassIconSelected.ui_classadv_char_icons_selected_icons_idle_t3_t_assassin,                                     
                        ClassIconIdle.ui_classadv_char_icons_idle_premium_windwalker,                                                   
                        CharacterIcon.ui_classadv_char_premium_p_windwalker,              		                              	
                        CharacterDisabled.nothing,
                        CharacterSelected.nothing);

        //Stat Bonus

        classBonusStat = new ClassStatBonuses();
        // Attack speed 40% leads, with physical attack 25%, critical rate 25% and knockback power
        // 15%.
        classBonusStat.Init("Physical Attack: 25%" +
                            "Attack Speed: 40%" +
                            "Critical Rate: 25%" +
                            "Knockback Power :15%");


        uInfo = new UnitInfo();
        // An Archer-category tier 3 entry with slot 34 text.
        uInfo.Init("Windwalker",
                    UnitEnum.Windwalker,
                    3,                         
                    null,                      
                    UnitCategory.Archer,
                    charSprite,
                    classBonusStat,
                    classDesc[34],
                    classQuote[34]);
        classAdvData.Add(UnitEnum.Windwalker, uInfo);

        //=============================================================================
        // Premium
        //============================================================================= 
        charSprite = new CharacterSpriteNames();
        // Unlike the other premium entries, this one uses its own unq android members for all six
        // sprites, upgrade-state art included, so every icon state resolves to its own sprite
        // name.
        charSprite.Init(ClassIconDisabled.ui_classadv_char_icons_disable_unq_android,                                                 
                        ClassIconSelected.ui_classadv_char_icons_selected_icons_idle_unq_android,                                     
                        ClassIconIdle.ui_classadv_char_icons_idle_unq_android,                                                   
                        CharacterIcon.ui_classadv_char_unq_android,              		                              	
                        CharacterDisabled.ui_classadv_char_upgradestates_disabled_unq_android,
                        CharacterSelected.ui_classadv_char_upgradestates_selected_unq_android);

        //Stat Bonus

        classBonusStat = new ClassStatBonuses();
        // Physical attack 30%, both defenses 25% and knock back resistance 50%.
        classBonusStat.Init("Physical Attack: 30%" +
                            "Physical Defense: 25%" +
                            "Magic Defense: 25%" +
                            "Knock Back Resistance: 50%");


        uInfo = new UnitInfo();
        // Key AndroidGuy, shown as "Androknight", reading slot 35, the last in both arrays. A new
        // entry needs slot 36 added to classDesc and classQuote before it can be read here.
        uInfo.Init("Androknight",
                    UnitEnum.AndroidGuy,
                    3,
                    null,
                    UnitCategory.Knight,
                    charSprite,
                    classBonusStat,
                    classDesc[35],
                    classQuote[35]);
        // The final Add, bringing the table to 47 entries: 8 Knight, 11 Warrior, 11 Magician, 11
        // Archer and 6 Thief.
        classAdvData.Add(UnitEnum.AndroidGuy, uInfo);
    } // Load Class Adv data

    /// <summary>
    /// Gets the unit description.
    /// </summary>
    /// <returns>The unit description.</returns>
    /// <param name="unitEnum">Unit enum.</param>
    public static string GetUnitDescription(UnitEnum unitEnum)
    {
        // Looks up the entry with isSpecialCase left false and returns the classDesc text that
        // InsertData passed for it.
        UnitInfo unitInfo = GetUnitInfo(unitEnum);

        return unitInfo.description;
    }

    // <summary>
    // Q: Someone called GetUnitInfo. It's wrong! How do I debug?
    // A: This function should always return anything u request. If it returns nothing, make sure you are requesting the priority queue id. 
    //  
    //  For example, if you request Knight, you don't request Warrior
    // </summary>
    public static UnitInfo GetUnitInfo(UnitEnum unitEnum, bool isSpecialCase = false)
    {
        UnitInfo unitInfo = new UnitInfo();

        // When the key is missing, TryGetValue sets unitInfo to default(UnitInfo) and this method
        // returns that result without raising an error. Callers that read its fields get whatever
        // the default holds. The dictionary itself must already exist.
        classAdvData.TryGetValue(unitEnum, out unitInfo);

        // Only Knight is treated specially. With isSpecialCase true its next classes become
        // {UCrusader}, and otherwise {Royal_Knight}. Every other key returns its stored advClasses
        // unchanged, whatever the flag.
        if(isSpecialCase)
        {
            if (unitEnum == UnitEnum.Knight)
            {
                // Example: GetAdvUnitsUnitEnum(UnitEnum.Knight, true) takes this branch and
                // returns {UCrusader}, which leads to the Crusader and Hero line.
                unitInfo.advClasses = new UnitEnum[] { UnitEnum.UCrusader };
            }          
        }
        else if (!isSpecialCase && unitEnum == UnitEnum.Knight)
            {
            // A plain Knight lookup always sets {Royal_Knight} here, so it yields that array even
            // right after a special-case call.
            unitInfo.advClasses = new UnitEnum[] { UnitEnum.Royal_Knight };
            }


        return unitInfo;
    }

    #region LoadAtlas

    /// <summary>
    /// Needs the table to be built. The atlas is chosen by category only, so every class in a
    /// category, regular, unique or premium, shares one atlas.
    /// </summary>
    public static UIAtlas GetAtlasBasedOnClass(UnitEnum unitEnum)
    {
        UnitInfo unitInfo = GetUnitInfo(unitEnum);

        UnitCategory uc = unitInfo.unitCategory;
        // The enum member's name forms the path. Example: Sentinel is in the Archer category, so
        // the path is "Atlas/ClassAdvArcher".
        string atlasURL = "Atlas/ClassAdv" + uc.ToString();
        // Resources.Load searches Resources folders and returns null when no UIAtlas exists at the
        // path, so each category used here needs an atlas asset under that name.
        UIAtlas atlas = (UIAtlas)Resources.Load(atlasURL, typeof(UIAtlas));
        // The texture comes from OptimizationManager's Load, called with the same path string, and
        // is assigned to the atlas material's main texture. A texture must therefore be loadable
        // under that path as well.
        atlas.spriteMaterial.mainTexture = (Texture)BaseManager<OptimizationManager>.Instance.Load(atlasURL);

        return atlas;
    }
    #endregion

    //<summary>
    //Q: Huh, what does the isSpecialCase in GetAdvUnitsUnitEnum means? A: It replaces Kurestal when having another tier for class advancement (Knight/Crusader in this case). Don't set it to true (Leave it to autofill false), unless you need a new tier for the class advancement
    //</summary>
    public static UnitEnum[] GetAdvUnitsUnitEnum(UnitEnum unitId, bool isSpecialCase = false)
    {
        // Passes the flag on so that the Knight special case applies. For every tier 3 entry the
        // result is null, since all of them were built with null next classes.
        UnitInfo unitInfo = GetUnitInfo(unitId, isSpecialCase);

        return unitInfo.advClasses;
    }

    /// <summary>
    /// Changes the given unit in place to the target class and then records the unlock. It does not
    /// check the target against the unit's current next classes.
    /// </summary>
    public static void UpgradeTo(Unit unit, UnitEnum to)
    {
        // The sorting id is looked up by the target's int value, the same number that is then
        // stored as Id.
        int sortingId = UnitGenerator.Instance.GetSortingId((int)to);

        unit.Id = (int)to;
        unit.SortingId = sortingId;
        // The name becomes the enum identifier, not the table's display name. Example:
        // UpgradeTo(unit, UnitEnum.Royal_Knight) sets "Royal_Knight" rather than "Templar".
        unit.Name = "" + to.ToString();
        // The unlock runs only after the unit's Id, SortingId and Name are set.
        BaseManager<ClassDatabaseManager>.Instance.UnlockClassDB(to);
    }

    /// <summary>
    /// Maps a tier to a cost: 1 gives 20 and 2 gives 50. Any other value, tier 3 included, matches
    /// no case and keeps the initial 0.
    /// </summary>
    static int GetKurestalCost(int currentTier)
    {
        int price = 0;
        switch (currentTier)
        {
            case 1:
                price = 20;
                break;
            case 2:
                price = 50;
                break;
        }
        return price;
    }

    public static int GetKurestalCost(UnitEnum unitEnum)
    {
        UnitInfo unitInfo = GetUnitInfo(unitEnum);

        // Example: Warrior is tier 1 and costs 20. Lancer and Rogue are tier 2 and cost 50.
        // Gladiator and every premium entry are tier 3 and cost 0.
        return GetKurestalCost(unitInfo.tier);
    }

    public static int GetLevelRequiredFor(int tier)
    {
        // Tier 1 needs level 5 and tier 2 needs level 10. Any other tier, such as 3, returns -1, a
        // marker value rather than a level.
        switch (tier)
        {
            case 1:
                return 5;
            case 2:
                return 10;
            default:
                return -1;
        }
    }

    public static List<UnitInfo> GetUnitInfosBasedOn(UnitCategory uc)
    {
        // Scans every entry once and keeps those whose category matches. Thief yields 6 entries
        // and Knight 8. A category with no entries gives an empty list, never null.
        List<UnitInfo> unitInfos = new List<UnitInfo>();
        // The values are copied into a List before iterating, and the list's order follows
        // Dictionary enumeration.
        List<UnitInfo> allUnitInfos = new List<UnitInfo>(classAdvData.Values);

        foreach (UnitInfo ui in allUnitInfos)
        {
            if (ui.unitCategory == uc)
                unitInfos.Add(ui);
        }
        return unitInfos;
    }

    public static string GetCharacterIconSpriteName(UnitEnum unitEnum, CharacterIconState iconState)
    {
        // Returns the name of the enum member stored for the requested state, not a loaded sprite.
        UnitInfo unitInfo = GetUnitInfo(unitEnum);
        string characterIcon = string.Empty;

        // A state other than Disabled, Normal or Selected matches no case and leaves string.Empty
        // as the result.
        switch (iconState)
        {
            case CharacterIconState.Disabled:
                {
                    // Example: Knight in the Disabled state gives "nothing". Royal_Knight gives
                    // its disabled upgradestates member name.
                    characterIcon = unitInfo.characterSpriteNames.characterDisabled.ToString();
                }
                break;
            case CharacterIconState.Normal:
                {
                    // Normal reads characterIcon, the one character sprite every entry sets to a
                    // real member.
                    characterIcon = unitInfo.characterSpriteNames.characterIcon.ToString();
                }
                break;
            case CharacterIconState.Selected:
                {
                    characterIcon = unitInfo.characterSpriteNames.characterSelected.ToString();
                }
                break;
        }
        return characterIcon;
    } // Get CharacterIcon

    public static string GetClassIconSpriteName(UnitEnum unitEnum, ClassIconState iconState)
    {
        // Same pattern as the character icon lookup, but over the three class icon members.
        UnitInfo unitInfo = GetUnitInfo(unitEnum);
        string classIcon = string.Empty;

        // A state that matches no case returns string.Empty.
        switch (iconState)
        {
            case ClassIconState.Disabled:
                {
                    classIcon = unitInfo.characterSpriteNames.classIconDisabled.ToString();
                }
                break;
            case ClassIconState.Idle:
                {
                    classIcon = unitInfo.characterSpriteNames.classIconIdle.ToString();
                }
                break;
            case ClassIconState.Selected:
                {
                    classIcon = unitInfo.characterSpriteNames.classIconSelected.ToString();
                }
                break;
            case ClassIconState.Full:
                {
                    // Full returns the same disabled class icon name as the Disabled case.
                    classIcon = unitInfo.characterSpriteNames.classIconDisabled.ToString();
                }
                break;
        }
        return classIcon;
    } // Get ClassIcon

    public static Vector3 GetClassIconSpritePos(UILabel uiLabel, UISprite uiSprite)
    {
        // The corners come from NGUIMath for the label, and only the first corner's x is used.
        Vector3[] fourCorners = NGUIMath.CalculateWidgetCorners(uiLabel);
        Vector3 spriteOriginalPos = uiSprite.cachedTransform.position;

        // Moves the icon to 0.03 left of the label's first corner and keeps the sprite's own y and
        // z, so only the horizontal position changes. Example: a corner x of 1.50 gives an icon x
        // of 1.47.
        return new Vector3(fourCorners[0].x - 0.03f, spriteOriginalPos.y, spriteOriginalPos.z);
    }

    public static Vector3 GetClassIconSpritePosTraining(UILabel uiLabel, UISprite uiSprite)
    {
        Vector3[] fourCorners = NGUIMath.CalculateWidgetCorners(uiLabel);
        Vector3 spriteOriginalPos = uiSprite.cachedTransform.position;

        // Same as GetClassIconSpritePos but with a 0.12 offset: a corner x of 1.50 gives 1.38.
        return new Vector3(fourCorners[0].x - 0.12f, spriteOriginalPos.y, spriteOriginalPos.z);
    }

    public static Vector3 GetClassIconSpritePosPremium(UILabel uiLabel, UISprite uiSprite)
    {
        Vector3[] fourCorners = NGUIMath.CalculateWidgetCorners(uiLabel);
        Vector3 spriteOriginalPos = uiSprite.cachedTransform.position;

        // Uses the same 0.12 offset as the Training variant, so the two return equal positions for
        // the same label and sprite.
        return new Vector3(fourCorners[0].x - 0.12f, spriteOriginalPos.y, spriteOriginalPos.z);
    }
} // ClassAdvHelper
