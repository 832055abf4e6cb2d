/*
 * Holds the fixed catalogue of seven dungeons and turns a map type into display data for the rest
 * of the dungeon UI. GetDungeonInfo builds the catalogue lazily through InsertData on its first
 * call, then serves entries from a dictionary keyed by map type. GetDungeonIcon composes a map
 * marker sprite name from the map type and the marker's unlock state, and GetMapTypeInt gives the
 * 1-based number used in sprite names. The catalogue is shared state: every caller receives the
 * same DungeonInfo instances.
 */
using UnityEngine;
using System.Collections.Generic;
using System.Linq;

/// <summary>
/// DungeonInit and DungeonInitPanel reach this class through
/// BaseManager&lt;DungeonHelper&gt;.Instance. Its only state is the cached catalogue.
/// </summary>
public class DungeonHelper : BaseManager<DungeonHelper> {
    #region Strings
    /// <summary>
    /// Per-room flavour text. Each dungeon's array below lists these in room order, so each
    /// dungeon's count matches its roomNumber: three for the first dungeon, six for the seventh.
    /// </summary>
    private const string D1_MATCH_DESC_1            = "Malzahra's followers make it no easy task to enter his dwelling.";
    private const string D1_MATCH_DESC_2            = "In the gloom of the cavern, more opponents hinder your path towards their leader.";
    private const string D1_MATCH_DESC_3            = "At long last, Malzahra appears. Will a defeat bring him to his senses?";
    private const string D2_MATCH_DESC_1            = "The attackers appear amidst the eerie fog. Draw your weapons!";
    private const string D2_MATCH_DESC_2            = "That wasn't too hard - but catch a breath, there's still more!";
    private const string D2_MATCH_DESC_3            = "Hang in there, a few more cuts and we should be able to draw the mastermind out - at least, I hope so!";
    private const string D2_MATCH_DESC_4            = "Is that him...? That's Veizer the Phantom! So he was behind all the attacks. Don't let him get away!";
    private const string D3_MATCH_DESC_1            = "Before meeting you in battle, Katrine suggests a match between the clan's rookies as a proof of your strength.";
    private const string D3_MATCH_DESC_2            = "Still not quite convinced, she suggests that you take on the advanced trainees.";
    private const string D3_MATCH_DESC_3            = "Katrine's convinced, but the clan has been mesmerized by the battles and wonder if you would take on their special units force as well?";
    private const string D3_MATCH_DESC_4            = "At last, the final battle. Katrine wishes you good luck and to not take the battle lightly.";
    private const string D4_MATCH_DESC_1            = "The first match is to test one's battle basics. Are you ready?";
    private const string D4_MATCH_DESC_2            = "Your basics are solid, but what edge does your team bring to the the battlefield?";
    private const string D4_MATCH_DESC_3            = "Next up, a battle of the wits. After all, all brawn and no brains doesn't get one too far.";
    private const string D4_MATCH_DESC_4            = "To eliminate those who aren't serious on recruiting her, a grueling battle before Jeanne takes the stage.";
    private const string D4_MATCH_DESC_5            = "Jeanne has seen your battles from the sidelines so far, now she will test your strength in person.";
    private const string D5_MATCH_DESC_1            = "Gustav sends his first squad, hoping he would not need to leave his post to intercept you.";
    private const string D5_MATCH_DESC_2            = "Things do not go according to Gustav's plan - but he gives his second squad another try.";
    private const string D5_MATCH_DESC_3            = "Gustav prepares to face you - only to be called for a royal mission.\n\nOf course, he sends another squad in his place.";
    private const string D5_MATCH_DESC_4            = "His mission takes longer than expected, and hearing about your various activities in the kingdom, the worried guard sends another squadron.";
    private const string D5_MATCH_DESC_5            = "Meeting you for the first time, Gustav feels that he may have had the wrong impression of you. Regardless, he challenges you to a battle to in hopes of knowing your intentions.";
    private const string D6_MATCH_DESC_1            = "It seems that the dragon wasn't the only thing the wizard summoned to guard his treasure!";
    private const string D6_MATCH_DESC_2            = "The undead warriors seem relentless... but what is that at the far back?";
    private const string D6_MATCH_DESC_3            = "There's not one - but a caveful of dragons!\n\nThat lengend wasn't very accurate!";
    private const string D6_MATCH_DESC_4            = "So many dragons, but where's the treasure?";
    private const string D6_MATCH_DESC_5            = "I guess, the legends was referring to that huge Kuregon and not the smaller dragons.\n\nDon't run now, there's the treasure!";
    private const string D7_MATCH_DESC_1            = "Garion is known as a steadfast and loyal knight - never yielding for the sake of his King.";
    private const string D7_MATCH_DESC_2            = "Despite being known as Jevolt the Joker, he is definitely not the jester. Jevolt takes joy in battles, and is sure to have fun while clashing swords.";
    private const string D7_MATCH_DESC_3            = "Mikael strength is said to be the least amongst the other knights, but his wits and tricks make up for it.";
    private const string D7_MATCH_DESC_4            = "The newest addition to the Kurestal Knights, Xerome has proven himself more than worthy of the title.";
    private const string D7_MATCH_DESC_5            = "Quereth is the most mysterious of the Kurestal Knights - that's because most who fight him in battle never live to tell his tales.";
    private const string D7_MATCH_DESC_6            = "Kraig the Viceroy meets you before you reach the King's cell - but why is he here?";
    #endregion

    /// <summary>
    /// Null until the first GetDungeonInfo call. After InsertData it holds exactly one entry for
    /// each of Dungeon1 to Dungeon7.
    /// </summary>
    private Dictionary<DungeonMap.MapType, DungeonInfo> dungeonInfos;

    /// <summary>
    /// Builds the whole catalogue. Dictionary.Add throws on a repeated key, so each map type may be
    /// added only once here. GetDungeonInfo calls this only while the field is null, which keeps
    /// that true.
    /// </summary>
    private void InsertData()
    {
        // A new dictionary each call, so rebuilding would discard any values callers had written
        // into the old entries.
        dungeonInfos = new Dictionary<DungeonMap.MapType, DungeonInfo>();

        DungeonInfo d1 = new DungeonInfo();
        // Match descriptions are indexed by room, so this array's length must equal the roomNumber
        // passed to Init below (3 here).
        string[] d1Descs = new string[] { D1_MATCH_DESC_1, D1_MATCH_DESC_2, D1_MATCH_DESC_3 };
        // Arguments follow the order of QuestReputations.Init: golden, blade, royal, shadow.
        QuestReputations q1 = QuestReputations.Init(Reputation.Null, Reputation.Null, Reputation.Null, Reputation.Null);
        // The three numbers after the description are difficulty, roomNumber and currentProgress,
        // so 3, 3, 0 means difficulty 3, the three-room layout and no stored progress. Every entry
        // starts Idle with progress 0, and the callers read real progress from DungeonManager.
        d1.Init(DungeonMap.MapType.Dungeon1, DungeonMap.State.Idle,
            "Battle Mage Malzahra", "ui_dungeon_avatar_battlemage",
            "Having his territory constantly intruded upon, the Battle Mage Malzahra has taken up an offensive stance and has become extremely hostile, even towards the neighbouring towns near his cave shelters.\n\nIn fear of his rage, the townsfolk have asked for help to quell his overextended anger and clear his clouded judgement.",
            3, 3, 0, "Chaos Caverns", d1Descs, "Upon defeat, Malzahra comes to his senses in remorse. Apologizing to all present, he vows to pick up after his hostile actions and make it up to the victims of his blind rage.", q1, BattleSceneBackground.QuestCave);
        // Keyed by the same map type passed to Init, so GetDungeonInfo(Dungeon1) returns this
        // object.
        dungeonInfos.Add(DungeonMap.MapType.Dungeon1, d1);

        DungeonInfo d2 = new DungeonInfo();
        string[] dd2Descs = new string[] { D2_MATCH_DESC_1, D2_MATCH_DESC_2, D2_MATCH_DESC_3, D2_MATCH_DESC_4 };
        QuestReputations q2 = QuestReputations.Init(Reputation.Null, Reputation.Null, Reputation.Null, Reputation.Friendly);
        // Difficulty 3 but four rooms: difficulty and room count are set independently.
        d2.Init(DungeonMap.MapType.Dungeon2, DungeonMap.State.Idle,
            "Phantom Veizer", "ui_dungeon_avatar_phantom",
            "Harvesters have been under constant attack at the Crystal Forest. Bounties for the mysterious attacker have been announced yet the mastermind to the attacks is nowhere to be seen. Perhaps cutting down his minions will draw him out?",
            3, 4, 0, "Misty Shroud", dd2Descs, "The Phantom reveals that he was hired to chase harvesters away from the fields, and will withdraw since he has met with defeat. However, you have no intention to capture him as your job of defending the harvesters is done.", q2, BattleSceneBackground.QuestJungle);
        dungeonInfos.Add(DungeonMap.MapType.Dungeon2, d2);

        DungeonInfo d3 = new DungeonInfo();
        string[] dd3Descs = new string[] { D3_MATCH_DESC_1, D3_MATCH_DESC_2, D3_MATCH_DESC_3, D3_MATCH_DESC_4 };
        QuestReputations q3 = QuestReputations.Init(Reputation.Null, Reputation.Respected, Reputation.Null, Reputation.Null);
        // Four rooms at difficulty 4, matching the four descriptions in dd3Descs. Only the blade
        // slot carries a requirement.
        d3.Init(DungeonMap.MapType.Dungeon3, DungeonMap.State.Idle,
            "Javelineer Katrine", "ui_dungeon_avatar_javenlineer",
            "From a prestigious clan of javelineers, Katrine undertakes her final test to battle those who are renowned for their strength and courage. She challenges you, with the promise of aiding you should she pass the endurance test.",
            4, 4, 0, "Storm Legion", dd3Descs, "One should not let victory get to their head, or defeat into their hearts. The clan's motto is not to always attain victory, but to learn from defeats and rise above them. Having passed the endurance test, Katrine proceeds to her congratulatory ceremony.", q3, BattleSceneBackground.QuestJungle);
        dungeonInfos.Add(DungeonMap.MapType.Dungeon3, d3);

        DungeonInfo d4 = new DungeonInfo();
        string[] d4Descs = new string[] { D4_MATCH_DESC_1, D4_MATCH_DESC_2, D4_MATCH_DESC_3, D4_MATCH_DESC_4, D4_MATCH_DESC_5 };
        QuestReputations q4 = QuestReputations.Init(Reputation.Null, Reputation.Honoured, Reputation.Null, Reputation.Null);
        // Difficulty and rooms are both 5, so DungeonExploringPanel shows its five-room layout for
        // this dungeon.
        d4.Init(DungeonMap.MapType.Dungeon4, DungeonMap.State.Idle,
            "Champion Jeanne", "ui_dungeon_avatar_champion",
            "Most top Battlethon teams boast of an anchor Champion. Trained to battle at a young age, Champions can easily carry a team. One of the top anchors is Jeanne, who has recently left her team due to disputes amongst the members. She is looking to join a new team, but only if they prove their worth.",
            5, 5, 0, "Vanquish Valley", d4Descs, "Jeanne is delighted with the strength of your team and can't wait to join. She excuses herself for a short break before returning to the battlefield, and promises to keep you posted.", q4, BattleSceneBackground.QuestCave);
        dungeonInfos.Add(DungeonMap.MapType.Dungeon4, d4);

        DungeonInfo d5 = new DungeonInfo();
        // Five descriptions for five rooms. As in every entry, Init stores this array by reference
        // rather than copying it.
        string[] d5Descs = new string[] { D5_MATCH_DESC_1, D5_MATCH_DESC_2, D5_MATCH_DESC_3, D5_MATCH_DESC_4, D5_MATCH_DESC_5};
        QuestReputations q5 = QuestReputations.Init(Reputation.Null, Reputation.Null, Reputation.Honoured, Reputation.Null);
        d5.Init(DungeonMap.MapType.Dungeon5, DungeonMap.State.Idle,
            "Royal Guard Gustav", "ui_dungeon_avatar_royalGuard",
            "Royal Outposts stationed at the frontiers are the main layer of Kurestal's defenses. The Guards are serious at their job, though some take it a bit too too seriously. Skeptical of your advances in the League, Gustav has taken it upon himself to ensure that you are not a threat to the kingdom.",
            5, 5, 0, "Justice Frontier", d5Descs, "\"A man's sword tells many stories.\" Gustav relays, and confirms that you are no threat. Upon knowing your loyalty to the King, he also offers to lend you a hand if you ever need it.", q5, BattleSceneBackground.SiegeCity);
        dungeonInfos.Add(DungeonMap.MapType.Dungeon5, d5);

        DungeonInfo d6 = new DungeonInfo();
        string[] d6Descs = new string[] { D6_MATCH_DESC_1, D6_MATCH_DESC_2, D6_MATCH_DESC_3, D6_MATCH_DESC_4, D6_MATCH_DESC_5 };
        // The only entry with three slots set at once: golden, blade and shadow, all Honoured.
        QuestReputations q6 = QuestReputations.Init(Reputation.Honoured, Reputation.Honoured, Reputation.Null, Reputation.Honoured);
        d6.Init(DungeonMap.MapType.Dungeon6, DungeonMap.State.Idle,
            "Kuregon", "ui_dungeon_avatar_kuregon",
            "A dragon's lair has been found! Legend tells of a wizard who valued his treasure more than anything else. Knowing he would soon leave the world from old age, he summoned a deadly Kuregon to guard his treasure forever.\n\nTo avoid conflicts, the three guilds who have discovered the liar have decided to send you instead, should you be interested.",
            5, 5, 0, "Dweller's Torment", d6Descs, "Deadly the Kuregon was, but you proved that it is not undefeatable. The treasure is being split among the three guilds with no bloodshed among them, and you are given a generous portion.", q6, BattleSceneBackground.QuestCave);
        dungeonInfos.Add(DungeonMap.MapType.Dungeon6, d6);

        DungeonInfo d7 = new DungeonInfo();
        string[] d7Descs = new string[] { D7_MATCH_DESC_1, D7_MATCH_DESC_2, D7_MATCH_DESC_3, D7_MATCH_DESC_4, D7_MATCH_DESC_5, D7_MATCH_DESC_6 };
        // All four slots are Null, as in the first dungeon.
        QuestReputations q7 = QuestReputations.Init(Reputation.Null, Reputation.Null, Reputation.Null, Reputation.Null);
        // Six rooms, the largest layout DungeonExploringPanel supports, with difficulty 5 and the
        // Catacombs background.
        d7.Init(DungeonMap.MapType.Dungeon7, DungeonMap.State.Idle,
            "Viceroy Kraig", "ui_dungeon_avatar_kraig",
            "Upon defeating the King, you come to realize that it is Kraig the Dark Knight standing in as the King. He explains that it is for His Majesty's safety, and requests that you wait to be knighted by His Majesty.\n\nAs you wait, a messenger rushes to tell you that the King has been captured and led to the catacombs. It comes as a shock when you see the Kurestal Knights there, preventing you from reaching the King.",
            5, 6, 0, "Truth And Dare", d7Descs, "Upon defeating Kraig, he flees as you rescue the King from the depths of the dungeon. The Knights are surprised that you are not here to assassinate the King like they were told, and realize that someone must have set this up.\n\nThere is only one person on everyone's mind - but before dealing with him, the King's safety is given priority.", q7, BattleSceneBackground.Catacombs);
        dungeonInfos.Add(DungeonMap.MapType.Dungeon7, d7);
    }

    /// <summary>
    /// Builds a marker sprite name from a per-dungeon base plus a state suffix. Example: Dungeon2
    /// with NotAvailable gives "map_icon_dungeons_crysforest_u", and Dungeon6 with FinishExplored
    /// gives "map_icon_dungeons_dragon_done". The CurrentState setter in DungeonInit calls this on
    /// every state change.
    /// </summary>
    public string GetDungeonIcon(DungeonMap.MapType dungeonMapType, DungeonInit.DungeonState dungeonState)
    {
        // Starts empty, so a map type with no case produces only the suffix, such as "_i".
        string icon = string.Empty;
        switch (dungeonMapType)
        {
            case DungeonMap.MapType.Dungeon1:
                {
                    icon = "map_icon_dungeons_caverns";
                    break;
                }
            case DungeonMap.MapType.Dungeon2:
                {
                    icon = "map_icon_dungeons_crysforest";
                    break;
                }
            case DungeonMap.MapType.Dungeon3:
                {
                    icon = "map_icon_dungeons_mcaverns";
                    break;
                }
            case DungeonMap.MapType.Dungeon4:
                {
                    icon = "map_icon_dungeons_goldmine";
                    break;
                }
            case DungeonMap.MapType.Dungeon5:
                {
                    icon = "map_icon_dungeons_frontier";
                    break;
                }
            case DungeonMap.MapType.Dungeon6:
                {
                    icon = "map_icon_dungeons_dragon";
                    break;
                }
            case DungeonMap.MapType.Dungeon7:
                {
                    icon = "map_icon_dungeons_catacombs";
                    break;
                }
            default:
                {
                    break;
                }
        }

        // Available and Explored share the "_i" art, so an entered but unfinished dungeon looks
        // the same as a newly unlocked one. Nothing matches no case and leaves the base name
        // without a suffix.
        switch (dungeonState)
        {
            case DungeonInit.DungeonState.Available:
                {
                    icon += "_i";
                    break;
                }
            case DungeonInit.DungeonState.NotAvailable:
                {
                    icon += "_u";
                    break;
                }
            // Only a finished dungeon gets the "_done" art. DungeonInit also disables the marker's
            // collider in that state.
            case DungeonInit.DungeonState.FinishExplored:
                {
                    icon += "_done";
                    break;
                }
            case DungeonInit.DungeonState.Explored:
                {
                    icon += "_i";
                    break;
                }
        }

        return icon;
    }

    /// <summary>
    /// Builds the catalogue lazily on first use, then looks up the entry. The result is the cached
    /// instance, not a copy, so a field a caller writes, such as currentProgress, stays on the
    /// shared entry.
    /// </summary>
    public DungeonInfo GetDungeonInfo(DungeonMap.MapType mapType)
    {
        // This fresh instance is always discarded. TryGetValue always assigns its out parameter
        // and sets it to null when the key is missing, so an unknown map type returns null rather
        // than an empty DungeonInfo.
        DungeonInfo d = new DungeonInfo();

        // This null check is the only place InsertData is called.
        if(dungeonInfos == null)
        {
            InsertData();
        }

        dungeonInfos.TryGetValue(mapType, out d);

        return d;
    }

    /// <summary>
    /// Maps Dungeon1 to Dungeon7 onto 1 to 7. DungeonInitPanel splices the number into a background
    /// sprite name; for example, Dungeon4 gives "ui_dungeon_map_infobox_info_dungeon_4_bg".
    /// </summary>
    public int GetMapTypeInt(DungeonMap.MapType mapType)
    {
        // 0 is the result for any map type outside the seven cases.
        int i = 0;
        switch (mapType)
        {
            case DungeonMap.MapType.Dungeon1:
                {
                    i = 1;
                    break;
                }
            case DungeonMap.MapType.Dungeon2:
                {
                    i = 2;
                    break;
                }
            case DungeonMap.MapType.Dungeon3:
                {
                    i = 3;
                    break;
                }
            case DungeonMap.MapType.Dungeon4:
                {
                    i = 4;
                    break;
                }
            case DungeonMap.MapType.Dungeon5:
                {
                    i = 5;
                    break;
                }
            case DungeonMap.MapType.Dungeon6:
                {
                    i = 6;
                    break;
                }
            case DungeonMap.MapType.Dungeon7:
                {
                    i = 7;
                    break;
                }
        }
        return i;
    }
}
