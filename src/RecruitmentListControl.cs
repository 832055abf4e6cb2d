/*
 * Runs the recruitment results panel. It turns the class ids in unitsFound into up to five
 * candidates, each with a name, dialogue, level, stats and salary, shows them in five slot buttons
 * and a profile view, and hires the selected candidate when the player has enough gold. Names come
 * from per-class, per-place lists of slash-separated records. Each hire removes its record from
 * the list and stores the record's original position; SaveTempData writes these positions to
 * PlayerPrefs keys and LoadDataFromPrefs replays them in descending order on a later enable.
 * Static fields keep the generated candidates while the panel is closed, so each enable either
 * builds them (isAvailable false) or shows them again, and Reset empties all of that state.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

/// <summary>
/// Awake publishes the single live instance in the static instance field and OnDestroy clears it.
/// Everything else is driven by OnEnable, the per-frame mouse polling in Update, and the Recruit
/// and CloseWindow paths reached from that polling.
/// </summary>
public class RecruitmentListControl : MonoBehaviour
{
    public GameObject cam;
    public GameObject unitsParent;
    /// <summary>
    /// The five candidate slot buttons. Every loop here runs over indices 0 to 4, and
    /// CheckTouchPost maps objects named Unit1 to Unit5 onto those indices, so the array needs at
    /// least five entries in that order.
    /// </summary>
    public GameObject[] units;
    public GameObject unitProfile;
    public GameObject unitStats;
    /// <summary>
    /// Its UILabel is rewritten on each Initialization as the number followed by " DAYS LEFT", for
    /// example "3 DAYS LEFT".
    /// </summary>
    public GameObject daysLeftGO;
	/// <summary>
	/// Its UILabel shows recruimentPlaceName[recruitmentPlace], for example "FOREST" when the place
	/// index is 1.
	/// </summary>
	public GameObject recruitmentPlaceGO;
    public GameObject recruit;
    /// <summary>
    /// Replaced in Awake by a scene lookup for an object named UnitBattle. Recruit calls
    /// AddBattleUnit on that object's PlayerManager when a lobby slot is free.
    /// </summary>
    public GameObject unitBattle;
    /// <summary>
    /// Recruit calls RemoveUnit on its RecruitmentControl with the place index and the hired unit's
    /// class id.
    /// </summary>
    public GameObject recruitSearch;
    /// <summary>
    /// Overwritten on the first enable with the units array of the LobbyMenuControl on lobbyMenu.
    /// The inspector value is therefore only used until then.
    /// </summary>
    public GameObject[] lobbyUnits;
    public GameObject topBar;
    public GameObject lobbyMenu;
    /// <summary>
    /// Shown instead of unitsParent and unitProfile whenever unitList is empty, both after
    /// Initialization and after the last candidate is hired.
    /// </summary>
    public GameObject noUnits;
    /// <summary>
    /// Panel that CloseWindow queues again on the first block layer when the player leaves through
    /// the Back button.
    /// </summary>
    public GameObject recruitment;
	
	/// <summary>
	/// Boxed int class ids of the candidates to show. They are filled outside this class.
	/// Initialization reads the first five of them. Recruit removes the hired entry at the same
	/// index as unitList, and SaveTempData writes them as a slash-joined string.
	/// </summary>
	static public ArrayList unitsFound = new ArrayList();
    /// <summary>
    /// Shown in the days label and saved by SaveTempData. Reset sets it back to zero.
    /// </summary>
    static public int daysLeft = 0;
	
	/// <summary>
	/// Its strings are copied into the static arrNameList once, on the first enable of this
	/// instance.
	/// </summary>
	public string[] unitNameList = null;
	/// <summary>
	/// Index 0 to 3 selecting the background sprite, the place name, the background atlas and the
	/// name list in GetName's place switches. Initialization indexes arrays with it, so it must be
	/// set to a value in that range before the panel is enabled.
	/// </summary>
	public static int recruitmentPlace = -1;

    /// <summary>
    /// Cleared when a rarity-3 candidate is hired and by Reset. SaveTempData stores it as 1 or 0.
    /// </summary>
    public static bool isUniCharacterFound = false;
    /// <summary>
    /// Refreshed from TutorialDataManager on every enable. When it is false, Initialization runs
    /// the results tutorial once and sets both this flag and the manager's field to true.
    /// </summary>
    public static bool isTutorialShown = false;
    /// <summary>
    /// When true, the fifth slot's background uses the 192-wide scales in buttonScaleUnit5 instead
    /// of the 191-wide buttonScale.
    /// </summary>
    public bool enableUnit5_192 = false;

    /// <summary>
    /// Set in Awake and nulled in OnDestroy, so it is null whenever no panel object is alive.
    /// </summary>
    public static RecruitmentListControl instance;

    //Block Layer
    public BlockLayer blockLayer;

    //Variable
    private static ArrayList unitNameKnightVillage = new ArrayList();
    /// <summary>
    /// Static per-place name lists that GetName reads by index. RemoveNameSubFunc assigns each of
    /// them to the matching instance default list, so they hold usable records only after that call
    /// has run in OnEnable.
    /// </summary>
    private static ArrayList unitNameKnightForest = new ArrayList();
    private static ArrayList unitNameKnightMountain = new ArrayList();
    private static ArrayList unitNameKnightCity = new ArrayList();

    float[,] knightType = new float[,] {{0.2f, 0.4f, 0.1f, 0.3f}, 
                                        {0.2f, 0.3f, 0.2f, 0.3f}, 
                                        {0.3f, 0.2f, 0.2f, 0.3f}}; 
	
	private static ArrayList unitNameArcherVillage = new ArrayList();
    private static ArrayList unitNameArcherForest = new ArrayList();
    private static ArrayList unitNameArcherMountain = new ArrayList();
    private static ArrayList unitNameArcherCity = new ArrayList();

    float[,] archerType = new float[,] {{0.4f, 0.1f, 0.1f, 0.4f}, 
                                        {0.3f, 0.16f, 0.14f, 0.4f}, 
                                        {0.4f, 0.15f, 0.15f, 0.3f}};
	
	private static ArrayList unitNameWarriorVillage = new ArrayList();
    private static ArrayList unitNameWarriorForest = new ArrayList();
    private static ArrayList unitNameWarriorMountain = new ArrayList();
    private static ArrayList unitNameWarriorCity = new ArrayList();

    float[,] warriorType = new float[,] {{0.4f, 0.3f, 0.1f, 0.2f}, 
                                        {0.3f, 0.3f, 0.1f, 0.3f}, 
                                        {0.4f, 0.2f, 0.1f, 0.3f}};
	
	private static ArrayList unitNameMageVillage = new ArrayList();
    private static ArrayList unitNameMageForest = new ArrayList();
    private static ArrayList unitNameMageMountain = new ArrayList();
    private static ArrayList unitNameMageCity = new ArrayList();

    float[,] mageType = new float[,] {{0.1f, 0.2f, 0.4f, 0.3f}, 
                                        {0.1f, 0.2f, 0.5f, 0.2f}, 
                                        {0.1f, 0.3f, 0.3f, 0.3f}};
	
	private static ArrayList unitNameThiefVillage = new ArrayList();
    private static ArrayList unitNameThiefForest = new ArrayList();
    private static ArrayList unitNameThiefMountain = new ArrayList();
    private static ArrayList unitNameThiefCity = new ArrayList();

    float[,] thiefType = new float[,] {{0.3f, 0.3f, 0.1f, 0.3f}, 
                                        {0.4f, 0.3f, 0.1f, 0.3f}, 
                                        {0.3f, 0.2f, 0.1f, 0.4f}};
		
	/// <summary>
	/// Each record has the form name/dialogue/field3/rarity/position. UnitDataRetrieve splits on
	/// '/' by position, so a dialogue must not contain '/'. The rarity must be 0 to 3, because it
	/// indexes rarityBaseSP, rarityName and rarityColour. The last field equals the record's index
	/// in this default list; that is the value Recruit stores and RemoveNameSubFunc removes by.
	/// </summary>
	private System.Collections.ArrayList unitNameKnightVillageDefault =  new System.Collections.ArrayList{
		
		"KnightVil1/Not Available!/0/0/0"
		
	};
	private System.Collections.ArrayList unitNameKnightForestDefault =  new System.Collections.ArrayList{
		
		"KnightVil1/Not Available!/0/0/0"
		
	};
	private System.Collections.ArrayList unitNameKnightMountainDefault =  new System.Collections.ArrayList{
		
		"KnightVil1/Not Available!/0/0/0"
		
	};
	/// <summary>
	/// This is the only knight list with real records. The village, forest and mountain knight
	/// lists each hold a single placeholder record with rarity 0, so a knight found at those places
	/// always gets that placeholder.
	/// </summary>
	private System.Collections.ArrayList unitNameKnightCityDefault =  new System.Collections.ArrayList{
		
		"Olaf/I come from a family full of shining armors./0/0/0", //Knight
		"Arbert/Fight or die!./1/0/1", //Knight
		"Morholt/I only wish to serve./2/0/2", //Knight
		"Josephus/I see myself in a better suit of armor in five year's time./0/0/3", //Knight
		"Vlastimir/When in doubt, use your shield./1/1/4", //Knight
		"Calibor/I don't fight to win,\nI fight to survive./2/1/5", //Knight
		"Blaise/Picked up a sword because I couldn't shoot to save my life. Best choice I've ever made./0/2/6", //Knight
        "Hadrian/Would never trade my sword and shield for anything else./1/1/7", //Knight
        "Milivoj/A knight serves better alive than from the grave./2/1/8", //Knight
        "Baderon/No better place for a knight to be than in the service of someone with honour./0/0/9" //Knight
		
	};
	/********** ARCHER LIST **********/
	private System.Collections.ArrayList unitNameArcherVillageDefault =  new System.Collections.ArrayList{
		
		"Garreth/I've learnt to never trust people who want me on the frontlines./0/0/0", //Archer
		"Seigebert/Shooting more than one arrow at a time take skill... but is mighty fun./1/0/1", //Archer
		"Bayard/Arrows leave bad scars, so I make sure to shoot only  at the right targets./2/0/2", //Archer
		"Damien/I aspire to be a great archer and father. One down, one to go./0/0/3", //Archer
		"Cyril/Yes, of course arrows can be recycled. Well, some of them./1/1/4", //Archer
		"Morys/Arrows are an extension of the archer's soul./2/1/5" //Archer
		
	};

	private System.Collections.ArrayList unitNameArcherForestDefault =  new System.Collections.ArrayList{
		
		"Jonas/Bows get me work and I work for more arrows, it's a neverending cycle./0/0/0", //Archer
		"Demeteros/Apple on his head? I can shoot a grape on his head without hurting him./1/0/1", //Archer
		"Rymond/I'm rather picky with where my arrow ends up at. They've very expensive, you know./2/0/2", //Archer
		"Olivar/Pull, aim and shoot.\nRinse and repeat./0/0/3", //Archer
		"Rautio/My arrows have travelled\nfar and wide. Probably further than I have./1/1/4", //Archer
		"Cador/Bowfishing is my favourite pastime./2/1/5", //Archer
		"Erik/Holding my breath before I shoot has become a habit./0/2/6", //Archer
		"Renoulf/Ironically, one of my biggest regrets is to have shot a\nbull's eye./1/1/7", //Archer
		"Rodney/Part time archer,\nfull time predator./2/1/8", //Archer
		"Vlad/Every arrow is precious./0/0/9", //Archer
		"Turpin/A good archer is known for his aim, not his arrows./1/0/10", //Archer
		"Bohle/A successful shot starts from a straight arrow, and my quiver is only filled with them./2/0/11", //Archer
		"Bendis/I am danger from a distance./0/0/12", //Archer
		"Nothon/The wind is my friend\nand enemy./1/1/13", //Archer
		"Varus/Doesn't matter what you use,\nas long as the arrow\nhits the target./2/1/14", //Archer
		"Hamiclar/When in doubt,\naim for the stars!/0/2/15", //Archer
		"Aesop/My friend's a great drunk-shooter, but is useless when he's sober. Weird, huh?/1/0/16", //Archer
		"Ywain/It's dangerous in the forest when beginner archers start practicing their aim./2/0/17",
		"Bernier/It's not just about sharp eyes./0/0/18",
		"Cryas/Pull, and kill./0/0/19",
		"Renaud/Deadly from afar, not quite as deadly when near./0/1/20",
		"Marcian/The key is to be\nfast and precise./0/1/21"
		
	};
	/// <summary>
	/// GetName gives the n-th archer of a batch record n of the current list. With four records, at
	/// most four mountain archers can be named before the index runs past the end.
	/// </summary>
	private System.Collections.ArrayList unitNameArcherMountainDefault =  new System.Collections.ArrayList{
		
		"Hrodger/Swooooooooosh!/0/0/0", //Archer
        "Frantez/Hide and Shoot is a popular game among the archery recruits. I excelled in it./1/1/1", //Archer
        "Barret/For my arrows, a mile isn't far./2/2/2", //Archer
        "Ricaud/Frankly, I'd be close to useless underwater./0/2/3" //Archer
		
	};
	private System.Collections.ArrayList unitNameArcherCityDefault =  new System.Collections.ArrayList{
		
		"Randoll/I've lived in the forest\nmy entire life, I'd really like a trip to the beach./0/0/0", //Archer
        "Garin/If I lost all my arrows? You've never been hit with a bow before, have you?/1/0/1", //Archer
        "Anthonis/We don't have tights as uniforms... do we?/2/1/2", //Archer
        "Wilhelm/After shooting so many arrows, you start hearing them when they're in the air./0/1/3", //Archer
        "Baxil/Fancy a game of Rock, Paper, Arrow?/1/2/4", //Archer
        "Gahariet/When I run out of arrows, I run. Though I make it a point to bring extras and refills./2/1/5", //Archer
        "Leoiar/Bow to the bow./0/1/6" //Archer
		
	};
	/********** WARRIOR LIST **********/
	private System.Collections.ArrayList unitNameWarriorVillageDefault =  new System.Collections.ArrayList{

        "Gaspar/For honour! And for the gold to buy more good food and ale./0/0/0", //Warrior
        "Tybalt/I thirst for battles,\nbut not for blood./1/0/1", //Warrior
        "Barthol/I would've become an expert in spear-fishing if I didn't start training for battle./2/0/2", //Warrior
        "Igor/They used to tell me: be careful, don't cut yourself! Wish they could see me now./0/0/3", //Warrior
        "Egric/Slice and dice, that's the life./1/1/4", //Warrior
        "Gregor/I'd rather bleed than starve./2/1/5", //Warrior
        "Harald/Never fight with ugly people. They have nothing to lose./0/2/6", //Warrior
        "Grom/Live strong, die proud./1/1/7", //Warrior
        "Metron/I don't read books, I read moves on the battlefield./2/1/8", //Warrior
        "Henry/You may break a warrior's weapons, but his spirit will\nkeep him strong./0/0/9", //Warrior
        "Theodemir/The way of the warrior is not to battle till death, but to honour and protect./1/0/10", //Warrior
        "Reginald/It's ironic to fight for peace. I fight for the thrill./2/0/11", //Warrior
        "Zarles/We were taught to be warriors who would speak before acting./0/0/12", //Warrior
        "Angharat/The clashing of swords is music to my ears./1/0/13", //Warrior
        "Xanthel/A warrior takes responsibilities for his actions./2/0/14", //Warrior
        "Hud/To be a warrior, one needs to be light and fluid./0/0/15", //Warrior
        "Raynor/I'll work for meat and beer. Money can come later./1/0/16", //Warrior
        "Torphin/The party don't start\ntill I start slicing./2/1/17", //Warrior
        "Armand/At the end of the day, I just want to kick back and relax in a tavern of my own./0/1/18", //Warrior
        "Grimbaud/I treat every battle as it were my last./1/2/19", //Warrior
        "Grefin/A hot bath is the best after a long day's strife./2/1/20", //Warrior
        "Osbarn/Warriors don't cry!\nThey roar.   /0/1/21" //Warrior

    };
	private System.Collections.ArrayList unitNameWarriorForestDefault =  new System.Collections.ArrayList{

        "Hugues/I'm quite sensitive about my weight, thank you very much./0/0/0", //Warrior
        "Helfricus/I do my best when lives and food are involved./1/0/1", //Warrior
        "Augebert/Swing, swing, slice, swing!/2/0/2", //Warrior
        "Waldhar/A warrior's home is where\nhis heart is./0/0/3", //Warrior
        "Sabier/Will fight for ale!/1/1/4", //Warrior
        "Mortimer/Critical times call for\ncritical attacks./2/1/5" //Warrior

    };
	/// <summary>
	/// With two records, GetName can name at most two warrior-group candidates per batch at the
	/// mountain. That counts only records not already removed by earlier hires.
	/// </summary>
	private System.Collections.ArrayList unitNameWarriorMountainDefault =  new System.Collections.ArrayList{

        "Turston/It's definitely the warrior's\nlife for me./0/1/0", //Warrior
        "Beroald/Burp. Oh yes, great fights must end with great food./1/2/1" //Warrior

    };
	private System.Collections.ArrayList unitNameWarriorCityDefault =  new System.Collections.ArrayList{

        "Piers/A brief moment of indecision on the battlefield is a huge weakness./0/1/0", //Warrior
        "Randel/I don't like axes. They remind me of my life as a woodcutter./1/1/1", //Warrior
        "Radolf/Of course the armor's heavy./2/0/2", //Warrior
        "Jude/There are those who spend time polishing their armors, and those who don't./0/0/3", //Warrior
        "Theodorus/Spears make up for my\nshort arms./1/0/4", //Warrior
        "Bogdan/Force forward!/2/0/5", //Warrior
        "Herodes/I do quite like helmets\nwith horns./0/1/6", //Warrior
        "Elric/Fighting on an empty stomach just doesn't work./1/1/7", //Warrior
        "Straton/A time to love, a time to hate; a time for war, a time for peace./2/2/8", //Warrior
        "Timoleon/We have the freedom to pull off daring do's to be a hero./0/1/9", //Warrior
        "Viscard/What is life without battles?/1/1/10" //Warrior

    };
	/********** MAGE LIST **********/
	private System.Collections.ArrayList unitNameMageVillageDefault =  new System.Collections.ArrayList{
		
		"MageVil1/Not Available!/0/0/0"
		
	};

	private System.Collections.ArrayList unitNameMageForestDefault =  new System.Collections.ArrayList{
		
		"Levi/The best spell I've learnt is\nhow to change a swan\ninto a Princess./0/0/0", //Mage
        "Eluard/Hocus pocus?\nNo, that doesn't work./1/0/1", //Mage
		"Sorem/If you listen often enough, you'll start to hear the magic in the air talking to you./2/0/2", //Mage
        "Zebulon/If broomsticks weren't so fragile, I'd ride them into battle!/0/0/3" //Mage
		
	};
	private System.Collections.ArrayList unitNameMageMountainDefault =  new System.Collections.ArrayList{

        "Aldo/Abracadabroo!/1/1/0", //Mage
        "Cadence/The first time I bent a spoon, I was forced to eat with my hands for a week./2/1/1", //Mage
        "Symond/Cats? No, I'm an owl person./0/2/2", //Mage
        "Jaspar/Turn a pumpkin into a carriage? No problem!/1/1/3", //Mage
        "Urian/Don't worry, the whole 'magic lasts till midnight' thing only happens to apprentices./2/1/4", //Mage
        "Jayden/I've only ever had this hand-me-down wand./0/0/5", //Mage
        "Martyn/There's no Black or White magic. It's all about the heart./1/0/6", //Mage
        "Jelde/If you can't convince them, conjure bags of gold!/2/0/7", //Mage
        "Ivo/They say you can only become a mage if you're born with a magic bone./0/0/8", //Mage
        "Shiloh/Mom's happier with my current job than when I constantly turned her roses brown./1/0/9", //Mage
        "Samael/To have people believe when they see is the most important part of an illusion./2/0/10", //Mage
        "Ealdred/Magicians are mad, yes. How else would someone conjure fire out of thin air?/0/0/11", //Mage
        "Julien/Hoping to have an audience with Merlin one day./1/0/12", //Mage
        "Protuc/I don't really like pointy hats./2/1/13", //Mage
        "Margaris/I need to get home by midnight... or my dragon will starve to death./0/1/14", //Mage
        "Helios/Would you believe me if I told you that I'm actually a cat in disguise?/1/2/15", //Mage
        "Eunor/When you believe in yourself, magic happens./2/0/16", //Mage
        "Hildebran/We don't wait for magic to happen. We make it happen./0/0/17", //Mage
        "Azzo/Are you a realist?/1/0/18", //Mage
        "Aegon/Daydreaming is a dangerous pastime for magicians./2/0/19", //Mage
        "Yvonus/First you add a pinch of fairy dust, then comes the shredded webs, then.../0/1/20", //Mage
        "Audion/It's a wave and two flicks to conjure a cup of ale. Not sure about good ale though./1/1/21" //Mage

    };
	private System.Collections.ArrayList unitNameMageCityDefault =  new System.Collections.ArrayList{

        "Ion/Not all magicians like\npointy hats./2/0/0", //Mage
        "Tydeides/Magicians are rather useless without their wands, so I always keep an extra./0/0/1", //Mage
        "Hewelet/Learning magic from books is easier than learning from others./1/1/2", //Mage
        "Grimaldus/Many people think that magic is just the flick of a wand./2/1/3", //Mage
        "Acamus/I charm carpets to\nfly very well./0/1/4", //Mage
        "Vetranio/The last time I made wings grow from my back...well, let's not talk about that./1/1/5", //Mage
        "Pello/Trust me, you don't want to make enemies out of magicians./2/2/6" //Mage

    };
	/********** THIEF LIST **********/
	private System.Collections.ArrayList unitNameThiefVillageDefault =  new System.Collections.ArrayList{
		
		"Rudyard/Stealing? I like the term\n'sleight of hand' better./0/1/0", //Thief
        "Ivanov/I knew I wasn't cut out to fight upfront so I didn't bother. Deception is my best strategy./1/1/1" //Thief
       
		
	};
	private System.Collections.ArrayList unitNameThiefForestDefault =  new System.Collections.ArrayList{
		
		"Khol/Send a thief to catch a thief./2/1/0",//Thief
        "Aldar/Greed? I am merely seeking\nmore in life./0/1/1" //Thief
       
		
	};
	/// <summary>
	/// Only index 0 exists here, so only one thief-group candidate per batch can be named at the
	/// mountain.
	/// </summary>
	private System.Collections.ArrayList unitNameThiefMountainDefault =  new System.Collections.ArrayList{
		
		"Jaxen/Shiny things. They call out to me all the time./1/2/0" //Thief
		
	};
	/// <summary>
	/// The position field of each record still counts from 0 within this list. The stored position
	/// is therefore only meaningful together with the list name that Recruit switches on.
	/// </summary>
	private System.Collections.ArrayList unitNameThiefCityDefault =  new System.Collections.ArrayList{
		
		"Roulin/My brother stole many hearts. I'm better at stealing victories./2/2/0",
		"Rowe/Many underestimate thieves in war. Yet, a victory is one of the worse things to lose. /0/1/1"
		
	};
    /// <summary>
    /// One row per tutorial candidate, with columns in the order strength, stamina, intelligence,
    /// agility. Initialization copies row i into the stat lists for slot i.
    /// </summary>
    int[,] tutorialUnitStats = new int[,] 
                                  { //For Tutorial
                                    {6, 4, 2, 8},
                                    {7, 6, 1, 6},
                                    {5, 6, 3, 6}
                                  };
	/// <summary>
	/// Rows line up with tutorialUnitStats and with unitsFound positions 0 to 2. Initialization
	/// reads row i for candidate i, so a tutorial batch of more than three candidates would index
	/// past both tables.
	/// </summary>
	private static System.Collections.ArrayList unitNameTutorial = new System.Collections.ArrayList
    {
        "Cyreno/Fancy a ranged attacker?/0/1/0", //Tutorial
        "Galvario/Let's get this party started!/1/1/1", //Tutorial
        "Aristo/We shall advance towards victory./2/1/2" //Tutorial
    };

    //Hidden Cleric
    private static System.Collections.ArrayList uniqueClericVillage = new System.Collections.ArrayList
    {
        "Corthello/Spells from A to Z I know, just say what you need and I'll show!/0/3/0" //Cleric
    };
    //Hidden Lancer
    private static System.Collections.ArrayList uniqueLancerForest = new System.Collections.ArrayList
    {
        "Quins/I always say, just let them come! Just gotta make sure I aim the lance to wherever they're coming from./0/3/0" //Lancer
    };
    //Hidden Spearman
    private static System.Collections.ArrayList uniqueSpearmanForest = new System.Collections.ArrayList
    {
        "Tybolt/A well-aimed spear is worth three, and I can tell you I'm worth five spearmen./0/3/0" //Spearman
    };

    //Hidden Sage
    private static System.Collections.ArrayList uniqueSageMountain = new System.Collections.ArrayList
    {
        "Adela/Concentrating on one target isn't my thing. I'd rather take out a few in one blow./0/3/0" //Sage
    };
    //Hidden Ranger
    private static System.Collections.ArrayList uniqueRangerCity = new System.Collections.ArrayList
    {
        "Irvine/There's no one who can outrun me in the woods. They get a bit too far, they get shot down./0/3/0" //Ranger
    };
    //Hidden Hunter
    private static System.Collections.ArrayList uniqueHunterForest = new System.Collections.ArrayList
    {
        "Haerick/Hunt or be hunted. I dislike the latter, so I strive to be the best at hunting./0/3/0" //Hunter
    };

    //Hidden Thief
    private static System.Collections.ArrayList uniqueThiefCity = new System.Collections.ArrayList
    {
        "Christabel/Deception's the name of the game./0/3/0" //Thief
    };

    //Hidden Battle Mage
    private static System.Collections.ArrayList uniqueBattleMageMountain = new System.Collections.ArrayList
    {
        "Malzahra/Of might or magic? I bring with me the best of both worlds./0/3/0" //Battle Mage
    };

    //Hidden Champion
    private static System.Collections.ArrayList uniqueChampionCity = new System.Collections.ArrayList
    {
        "Jeanne/I will be your anchor if you can sail the Seven Seas./0/3/0" //Champion
    };

    //Hidden Javelineer
    private static System.Collections.ArrayList uniqueJavelineerMountain = new System.Collections.ArrayList
    {
        "Katrine/One can't always catch, one must learn to throw well too./0/3/0" //javelineer
    };

    //Hidden Phantom
    private static System.Collections.ArrayList uniquePhantomForest = new System.Collections.ArrayList
    {
        "Veizer/I specialize in the act of disappearing./0/3/0" //Phantom
    };

    //Hidden Royal Guard
    private static System.Collections.ArrayList uniqueRoyalGuardCity = new System.Collections.ArrayList
    {
        "Gustav/A good guard also guards his mind and soul./0/3/0" //Royal guard
    };

    //Hidden Android
    private static System.Collections.ArrayList uniqueAndroidGuyCity = new System.Collections.ArrayList
    {
        "Andy/I'm rather quiet I suppose... but I do assure you I bring brilliance with me!/0/3/0" //Android
    };

	// DisplayUnits variables
	public static bool isAvailable;
	
	// Recruitment variables
    public static bool isRecruitmentAvail = false;
	/// <summary>
	/// Switches Initialization to the fixed tutorial candidates and makes Recruit skip the
	/// name-list bookkeeping. Reset clears it, together with the RecruitmentControl copy, under the
	/// condition described there.
	/// </summary>
	public static bool isGenTutorialUnits = false;
    /// <summary>
    /// Indexed by recruitmentPlace in the order village, forest, mountain, city, matching
    /// recruimentPlaceName.
    /// </summary>
    private string[] backgroundSprite = new string[] {   "ui_recruitment_recruitpage_scene_urban", 
                                                        "ui_recruitment_recruitpage_scene_forest", 
                                                        "ui_recruitment_recruitpage_scene_mountain",
                                                        "ui_recruitment_recruitpage_scene_city" };
	private string[] recruimentPlaceName = new string[] {	"VILLAGE",
															"FOREST",
															"MOUNTAIN",
															"CITY" };
	/// <summary>
	/// Index 0 is the selected slot background and index 1 the idle one; UpdateProfie swaps a slot
	/// between the two.
	/// </summary>
	private string[] buttonSprite = new string[] {  "ui_recruitTab_selected_3x3x3_W191", 
                                                    "ui_recruitTab_idle_5x5x5_W191" };
    /// <summary>
    /// Slot background scales in the same order as buttonSprite (selected, idle). The selected
    /// height is larger, so the chosen slot grows slightly.
    /// </summary>
    private Vector3[] buttonScale = new Vector3[] {   new Vector3(191, 49, 1), 
                                                     new Vector3(191, 46, 1) };

    /// <summary>
    /// Used in place of buttonScale for the fifth slot only when enableUnit5_192 is set.
    /// </summary>
    private Vector3[] buttonScaleUnit5 = new Vector3[] {
														new Vector3(192, 49, 1), 
														new Vector3(192, 46, 1) };
    /// <summary>
    /// Index 0 is the affordable normal sprite, 1 the affordable hover and pressed sprite, and 2
    /// the sprite used for every state when gold is below the salary.
    /// </summary>
    private string[] recruitButtonSprite = new string[] { "ui_recruitment_recruitpage_recruitbtn_idle", 
                                                        "ui_recruitment_recruitpage_recruitbtn_rover", 
                                                      "ui_recruitment_recruitpage_recruitbtn_unav" };

    // UI elements
    private UILabel _labelDaysLeft;
    private UILabel _labelClass;
    private UILabel _labelNameBar;
    private UISprite _spriteSymbolBar;
    private UILabel _labelName;
    private UILabel _labelLevel;
    private UILabel _labelStrength;
    private UILabel _labelStamina;
    private UILabel _labelIntelligence;
    private UILabel _labelAgility;
    private UILabel _labelSalary;
    private UILabel _labelDialogue;
    private UILabel _labelRarity;
    private UISprite _sprite;
    private UISprite _spriteSymbol;
    private UISprite _spriteBackground;
    private UIImageButton _imageButton;
    /// <summary>
    /// Button and background sprite of the currently selected slot. UpdateProfie returns them to
    /// the idle look before selecting another slot; they are null until the first selection.
    /// </summary>
    private UIImageButton _lastImageButton;
    private UISprite _spriteButtonBackground;
    private UISprite _lastSprite;
    private UISprite _spriteRecruit;
    private UIImageButton _imageButtonRecruit;
    private UILabel _labelPlace;
    private UITexture ui;
    private UITexture _textureTrainingSprite;
    private UITexture _textureRecBg;

    /// <summary>
    /// Assigned in Recruit from PlayerManager's total recruited count plus one just before the hire
    /// is stored.
    /// </summary>
    private static int pkId = 0;
    /// <summary>
    /// Receives a copy of unitNameList's strings on the first enable of an instance.
    /// </summary>
    private static ArrayList arrNameList = new ArrayList();
	/// <summary>
	/// Start of the static lists that run parallel to the candidates, one entry per generated
	/// candidate in slot order. Initialization adds to them and reads them back by slot number in
	/// the same step, so they must be empty when generation starts; Reset makes sure of that.
	/// </summary>
	private static ArrayList unitId = new ArrayList();
	
	private static ArrayList unitSortingId = new ArrayList();
	private static ArrayList unitName = new ArrayList();
	private static ArrayList unitLevel = new ArrayList();
	private static ArrayList unitClass = new ArrayList();
	private static ArrayList unitStrength = new ArrayList();
	private static ArrayList unitStamine = new ArrayList();
	private static ArrayList unitIntelligence = new ArrayList();
	private static ArrayList unitAgility = new ArrayList();
	private static ArrayList unitSalary = new ArrayList();
	/// <summary>
	/// Of the parallel lists, only this one is read by UpdateProfie and trimmed by Recruit together
	/// with unitList. It must stay index-aligned with unitList, or the profile shows another
	/// candidate's dialogue.
	/// </summary>
	private static ArrayList unitDialogue = new ArrayList();
    /// <summary>
    /// The generated candidates as Unit objects, in slot order. It is static, so it survives the
    /// panel being disabled; the retain branch of Initialization redisplays from it.
    /// </summary>
    public static List<Unit> unitList = new List<Unit>();	

	//Stats variables
	int lvl = 0;
	int uClass = 0;
	int strength = 0;
	int stamina = 0;
	int intelligence = 0;
	int agility = 0;
	int salary;
	/// <summary>
	/// Result of the latest GetStats call, in the order strength, stamina, intelligence, agility.
	/// Initialization copies it right after GetName, before the next GetName call replaces it.
	/// </summary>
	private ArrayList statsList = new ArrayList();
	
	//Select Detail
	private int selectedUnit = 0;
    /// <summary>
    /// Per-level stat budget base, indexed by rarity 0 to 3. GetStats adds the level counter to it;
    /// for rarity 1 (base 11) and level 2 the per-level budgets are 12 and 13.
    /// </summary>
    private int[] rarityBaseSP = new int[] { 10, 11, 13, 15 };
    /// <summary>
    /// Indexed by the Unit's rarity in UpdateProfie and shown in upper case, so rarity 3 shows
    /// "UNIQUE".
    /// </summary>
    private string[] rarityName = new string[] { "Common", "Uncommon", "Rare", "Unique" };

    // Retain Unit Detail
    int iDialogueId = 0;
    /// <summary>
    /// Per class-group counts of candidates already named in this batch. GetName uses the count as
    /// the record index, so the first knight takes record 0 and the second takes record 1. Reset
    /// sets all five back to zero.
    /// </summary>
    int iKnight = 0;
    int iArcher = 0;
    int iWarrior = 0;
    int iMage = 0;
    int iThief = 0;
    
    /// <summary>
    /// Stored positions (the record's last field) of hired units for each class and place.
    /// RemoveNameFromList loads them from prefs, Recruit appends to them, and SaveTempData writes
    /// them back; for example, [5, 2] means default records 5 and 2 are gone.
    /// </summary>
    ArrayList arrKnightVillRecruited = new ArrayList();
    ArrayList arrKnightForrRecruited = new ArrayList();
    ArrayList arrKnightMounRecruited = new ArrayList();
    ArrayList arrKnightCityRecruited = new ArrayList();

    ArrayList arrArcherVillRecruited = new ArrayList();
    ArrayList arrArcherForrRecruited = new ArrayList();
    ArrayList arrArcherMounRecruited = new ArrayList();
    ArrayList arrArcherCityRecruited = new ArrayList();
    
    public ArrayList arrWarriorVillRecruited = new ArrayList();
    public ArrayList arrWarriorForrRecruited = new ArrayList();
    public ArrayList arrWarriorMounRecruited = new ArrayList();
    public ArrayList arrWarriorCityRecruited = new ArrayList();
    
    public ArrayList arrMageVillRecruited = new ArrayList();
    public ArrayList arrMageForrRecruited = new ArrayList();
    public ArrayList arrMageMounRecruited = new ArrayList();
    public ArrayList arrMageCityRecruited = new ArrayList();
    
    ArrayList arrThiefVillRecruited = new ArrayList();
    ArrayList arrThiefForrRecruited = new ArrayList();
    ArrayList arrThiefMounRecruited = new ArrayList();
    ArrayList arrThiefCityRecruited = new ArrayList();

    /// <summary>
    /// Scratch values written by UnitDataRetrieve and read straight afterwards by Initialization.
    /// iRarity in particular feeds GetStats and GetSalary for the same candidate.
    /// </summary>
    string strName = string.Empty;
    string strDialoague = string.Empty;
    int iType;
    int iRarity;
    /// <summary>
    /// Set by GetLevel through GetTier and read by GetSalary, so GetLevel must run before GetSalary
    /// for each candidate.
    /// </summary>
    int iTier;
    /// <summary>
    /// Record index last returned by GetName or set in the tutorial branch. It is stored in the
    /// Unit and later used by Recruit to remove the record.
    /// </summary>
    int iUnitDetails;
    /// <summary>
    /// Name of the list the current record came from. Recruit compares it against its switch cases,
    /// so it must match one of those literals for the record to be removed.
    /// </summary>
    string strUnitDetailsAry = string.Empty;

    /// <summary>
    /// Set by the Back hit just before CloseWindow and cleared there. It decides whether the
    /// recruitment panel is queued again or time resumes.
    /// </summary>
    bool isBack = false;
	

    //Tutoril
    GameObject tutorialManager;

    GameObject unitBackground;

    /********** LOADED MATERIALS LIST **********/
    private List<Material> loadedMaterials;

    /// <summary>
    /// fInitZPost holds a slot's z before the tutorial moves it; fZPost is the z every slot is
    /// moved to while the tutorial runs.
    /// </summary>
    float fInitZPost = 0f;
    float fZPost = -220f;

    /// <summary>
    /// Found and started only when the results tutorial runs in Initialization. EndTutorial needs
    /// that to have happened.
    /// </summary>
    private GameObject tutorialPointer;

    /// <summary>
    /// Built on the first enable from ColorManager, in rarity order common, uncommon, rare, unique,
    /// so index n matches rarityName[n].
    /// </summary>
    private UnityEngine.Color[] rarityColour;

    /// <summary>
    /// Per-instance guard so the prefs replay, the name copy and the colour setup in OnEnable run
    /// only on the first enable.
    /// </summary>
    public bool isLoadOnFirstTime = false;
    
    /// <summary>
    /// PlayerPrefs key names for the stored positions, one per class and place. InitializePrefsName
    /// fills them from either the temp or the main key set, and RemoveNameFromList reads the
    /// strings stored under them.
    /// </summary>
    string prefsRecNumKnightVill = string.Empty;
    string prefsRecNumKnightForr = string.Empty;
    string prefsRecNumKnightMoun = string.Empty;
    string prefsRecNumKnightCity = string.Empty;
    
    string prefsRecNumArcherVill = string.Empty;
    string prefsRecNumArcherForr = string.Empty;
    string prefsRecNumArcherMoun = string.Empty;
    string prefsRecNumArcherCity = string.Empty;

    string prefsRecNumWarriorVill = string.Empty;
    string prefsRecNumWarriorForr = string.Empty;
    string prefsRecNumWarriorMoun = string.Empty;
    string prefsRecNumWarriorCity = string.Empty;

    string prefsRecNumMageVill = string.Empty;
    string prefsRecNumMageForr = string.Empty;
    string prefsRecNumMageMoun = string.Empty;
    string prefsRecNumMageCity = string.Empty;

    string prefsRecNumThiefVill = string.Empty;
    string prefsRecNumThiefForr = string.Empty;
    string prefsRecNumThiefMoun = string.Empty;
    string prefsRecNumThiefCity = string.Empty;
    /// <summary>
    /// Copied from RecruitmentControl on the first enable; true means the full default lists are
    /// used and no saved positions are read.
    /// </summary>
    bool isNewGame;
    /// <summary>
    /// Copied from RecruitmentControl in LoadDataFromPrefs. It selects the temp keys that
    /// SaveTempData writes, and it changes whether RemoveNameFromList reapplies removals.
    /// </summary>
    bool isTempDataExist;
    PrefsName _prefsName;
    /// <summary>
    /// Static, so it persists across instances. It is set when removals have been applied to the
    /// name lists or a hire has removed a record; with temp data present, RemoveNameFromList skips
    /// reapplying when it is already true.
    /// </summary>
    public static bool isRecruitUnitRemoved = false; 
    /// <summary>
    /// UnitDetailsAry strings of units hired since the last Reset. Recruit counts the entries from
    /// the same list with a lower index so it can shift the index of later hires.
    /// </summary>
    static ArrayList tempUnitDetAry = new ArrayList();
    TrainingSpriteEnum _trainingSpriteEnum;
    private UnitGenerator _unitGenerator;
    private SoundManager _soundManager;
    private CalendarManager _calendarManager;

    /// <summary>
    /// Runs before OnEnable on the first activation, so instance and unitBattle are ready by the
    /// time the panel initialises.
    /// </summary>
    void Awake()
    {
        instance = this;
        // Overrides any inspector value with the scene object named UnitBattle.
        unitBattle = GameObject.Find("UnitBattle");
    }

    void OnDestroy()
    {
        instance = null;
    }

    /// <summary>
    /// Fetches the shared helper singletons once at construction. The calendar manager is fetched
    /// later, in OnEnable, through BaseManager.
    /// </summary>
    public RecruitmentListControl()
    {
        _prefsName = PrefsName.GetInstance();
        _trainingSpriteEnum = TrainingSpriteEnum.GetInstance();
        _unitGenerator = UnitGenerator.Instance;
        _soundManager = SoundManager.GetInstance();
    }
    
	/// <summary>
	/// Runs on every activation. It dims the background, loads the recruitment atlas texture into
	/// its material and tracks that material so CloseWindow can release it. The one-time data setup
	/// is guarded by isLoadOnFirstTime, and Initialization runs every time.
	/// </summary>
	void OnEnable()
	{
        BaseManager<BlockInputControllerV2>.Instance.DimBackground(blockLayer);
        _calendarManager = BaseManager<CalendarManager>.Instance;
        Material atlasMaterial = (Material)Resources.Load("Atlas/RecruitmentAtlas", typeof(Material));
        Texture atlasTexture = BaseManager<OptimizationManager>.Instance.Load("Atlas/RecruitmentAtlas");
        atlasMaterial.mainTexture = atlasTexture;
        // The list field has no initializer, so it is null on the first enable. CloseWindow only
        // clears it and never sets it to null.
        if (loadedMaterials == null)
        {
            loadedMaterials = new List<Material>();
        }
        // The same Material asset comes back from Resources.Load on each enable, so the Contains
        // check keeps a single entry per material.
        if (!loadedMaterials.Contains(atlasMaterial))
        {
            loadedMaterials.Add(atlasMaterial);
        }
        
       // Read on every enable, so a tutorial already shown elsewhere suppresses the results
       // tutorial in Initialization.
       isTutorialShown = TutorialDataManager.GetInstance().isTutorialRectResultShown;
       if (!isLoadOnFirstTime)
       {
           // RecruitmentControl.instance must exist by the first enable, since its flag selects
           // between the two branches below.
           isNewGame = RecruitmentControl.instance.isNewGame;
            // A new game starts from the full default lists. Otherwise, removals saved from earlier
            // sessions are replayed first.
            if (!isNewGame)
            {
                LoadDataFromPrefs();
            }
            else
            {
                RemoveNameSubFunc();
            }
		   // Copies every name string into the static arrNameList. This only happens once per
		   // instance because of the guard above.
		   foreach(string name in unitNameList)
			   arrNameList.Add(name);
           // Takes the lobby slot objects that Recruit scans for the first unlocked empty slot.
           lobbyUnits = lobbyMenu.GetComponent<LobbyMenuControl>().units;

           // Colours are added in rarity order, so rarityColour[rarity] lines up with
           // rarityName[rarity].
           rarityColour = new Color[] { BaseManager<ColorManager>.Instance.GetColorFor(ColorName.RarityCommon), BaseManager<ColorManager>.Instance.GetColorFor(ColorName.RarityUncommon), BaseManager<ColorManager>.Instance.GetColorFor(ColorName.RarityRare), BaseManager<ColorManager>.Instance.GetColorFor(ColorName.RarityUnique) };
           isLoadOnFirstTime = true;
       }
       // Runs on every enable, after the name lists are ready, because the generation branch reads
       // them through GetName.
       Initialization();

    }
    // Update is called once per frame
    void Update () 
	{
        // Polls the mouse every frame rather than relying on button callbacks; CheckTouchPost
        // decides what a release over a named collider does.
        MouseSelection();
        // Hides every slot index at or above unitList.Count each frame. With three candidates,
        // slots 3 and 4 stay off even after a hire refresh.
        for (int i = 0; i < 5; i++)
        {
            if (i >= unitList.Count)
                units[i].SetActive(false);
        }
	}
	
	/// <summary>
	/// Pauses time, labels the panel, and then either generates candidates from unitsFound
	/// (isAvailable false) or shows the existing unitList. It then caches the profile widgets,
	/// selects slot 0 or shows the empty state, loads the place background, and starts the results
	/// tutorial once.
	/// </summary>
	void Initialization()
	{
        //Pause the time
        PauseTime();
        // The widget is fetched again on each call instead of being cached once, so a change to
        // daysLeft shows up on the next enable.
        _labelDaysLeft = daysLeftGO.GetComponent<UILabel>();
        _labelDaysLeft.text = daysLeft.ToString() + " DAYS LEFT";
        
		_labelPlace = recruitmentPlaceGO.GetComponent<UILabel>();
		// Indexes by recruitmentPlace, which must already be 0 to 3 at this point.
		_labelPlace.text = recruimentPlaceName[recruitmentPlace].ToString();
		
		// Generation path. isAvailable is static, so this runs only for the first display after a
		// Reset; later enables take the retain path below.
		if(isAvailable == false)//Create new units
		{
            // At most five candidates are built. Entries of unitsFound past index 4 are never
            // turned into units or shown.
            for (int i = 0; i < 5; i++)
			{
				if (i < unitsFound.Count)
				{
                    // Retain same recruit units
                    
                    if (!isGenTutorialUnits)
                    {
                        // The parallel lists are read back with index i right after each Add,
                        // which only lines up because they all start empty for this batch.
                        unitId.Add((int)unitsFound[i]);
                        // GetLevel reads the calendar date and, as a side effect, sets iTier for
                        // this class.
                        unitLevel.Add(GetLevel((int)unitId[i]));
                        // GetSalary runs after GetName, so iRarity here holds this unit's value.
                        // iTier comes from the GetLevel call just above.
                        iUnitDetails = GetName((int)unitsFound[i], (int)unitLevel[i]);
                        unitSalary.Add(GetSalary((int)unitLevel[i], iRarity));
                        // Names are stored in upper case, which is why Recruit lower-cases them
                        // before comparing against hidden-unit names.
                        unitName.Add(strName.ToUpper());
                        unitDialogue.Add(strDialoague);
                        // GetClass gives the class type name, with BattleMage reported as Knight.
                        unitClass.Add(GetClass((int)unitsFound[i]));
                        unitSortingId.Add(GetSortingId((int)unitId[i]));
                        // statsList was filled by the GetStats call made inside GetName for this
                        // same candidate.
                        unitStrength.Add(statsList[0]);
                        unitStamine.Add(statsList[1]);
                        unitIntelligence.Add(statsList[2]);
                        unitAgility.Add(statsList[3]); 
                    }
                    else
                    {
                        // Tutorial candidates get a fixed level 1 and salary 1500, name and
                        // dialogue from unitNameTutorial row i, and stats from tutorialUnitStats
                        // row i. They skip GetLevel, GetName and GetStats.
                        unitId.Add((int)unitsFound[i]);
                        unitLevel.Add(1);
                        unitSalary.Add(1500);
                        // UnitDataRetrieve also sets iRarity from the tutorial record, which the
                        // Unit constructor below receives.
                        UnitDataRetrieve(unitNameTutorial, i);
                        // The tutorial record index is just the slot number, because each row is
                        // used once and nothing is removed from that list.
                        iUnitDetails = i;
                        unitName.Add(strName.ToUpper());
                        unitDialogue.Add(strDialoague);
                        unitClass.Add(GetClass((int)unitsFound[i]));
                        unitSortingId.Add(GetSortingId((int)unitId[i]));
                        unitStrength.Add(tutorialUnitStats[i, 0]);
                        unitStamine.Add(tutorialUnitStats[i, 1]);
                        unitIntelligence.Add(tutorialUnitStats[i, 2]);
                        unitAgility.Add(tutorialUnitStats[i, 3]);
                        // Recruit skips its bookkeeping while isGenTutorialUnits is set, so this
                        // list name is never matched against its switch.
                        strUnitDetailsAry = "unitNameTutorial";
                    }

                    // The details string is listName/index/position; for example, the third city
                    // warrior in an untouched list gives "unitNameWarriorCity/2/2". Recruit splits
                    // it to find the list, the current index and the original position to save.
                    unitList.Add(new Unit(0, (int)unitId[i], (int)unitSortingId[i], unitClass[i].ToString(), unitName[i].ToString(), (int)unitLevel[i],
                                          (int)unitStrength[i], (int)unitStamine[i], (int)unitIntelligence[i], (int)unitAgility[i], (int)unitSalary[i], iRarity, false,
                                           iUnitDetails, strUnitDetailsAry + "/" + iUnitDetails.ToString() + "/" + iDialogueId.ToString(), false, 0, 0, 0));
                    // The Name and Symbol children of each slot must exist, since Find is followed
                    // directly by GetComponent.
                    _labelNameBar = units[i].transform.Find("Name").GetComponent<UILabel>();
                    _labelNameBar.text = unitName[i].ToString(); 

                    _spriteSymbolBar = units[i].transform.Find("Symbol").GetComponent<UISprite>();
                    // ClassIcon is indexed by the unit's class id, so it needs an entry for every
                    // id that unitsFound can contain.
                    _spriteSymbolBar.spriteName = _trainingSpriteEnum.ClassIcon[(int)unitId[i]];
                    _spriteSymbolBar.MakePixelPerfect();
					
					units[i].SetActive(true);
					
					
				}
				else
					units[i].SetActive(false);
			}
			
			// Marks the batch as built, so the next enable takes the retain path until Reset
			// clears both flags.
			isAvailable = true;
            isRecruitmentAvail = true;
		}
		else//Retain units
		{
			// Retain path: relabels the slots from the static unitList, which may be shorter than
			// the original batch after hires.
			for (int i = 0; i < 5; i++)
			{
				if (i < unitList.Count)
				{
					_labelNameBar = units[i].transform.Find("Name").GetComponent<UILabel>();
					_labelNameBar.text = unitList[i].UnitName;
                    _spriteSymbolBar = units[i].transform.Find("Symbol").GetComponent<UISprite>();
                    _spriteSymbolBar.spriteName = _trainingSpriteEnum.ClassIcon[unitList[i].Id];
                    _spriteSymbolBar.MakePixelPerfect();       
					units[i].SetActive(true);
				}
				else
					units[i].SetActive(false);
			}
		}
		
        // Profile and recruit widgets are looked up by child names on each Initialization;
        // UpdateProfie and Recruit rely on these references.
        _spriteBackground = base.transform.Find("BackgroundParent").Find("Background").gameObject.GetComponent<UISprite>();


        _sprite = unitProfile.transform.Find("Avatar").gameObject.GetComponent<UISprite>();
        _labelClass = unitProfile.transform.Find("Profile").Find("Class").gameObject.GetComponent<UILabel>();
		_labelName = unitProfile.transform.Find("Profile").Find("Name").gameObject.GetComponent<UILabel>();
		_labelLevel = unitProfile.transform.Find("Profile").Find("Level").gameObject.GetComponent<UILabel>();

        _spriteSymbol = unitProfile.transform.Find("Profile").Find("Symbol").gameObject.GetComponent<UISprite>();
        _labelRarity = unitProfile.transform.Find("Profile").Find("Rarity").gameObject.GetComponent<UILabel>();
        _labelStrength = unitStats.transform.Find("Strength").Find("Value").gameObject.GetComponent<UILabel>();
        _labelStamina = unitStats.transform.Find("Stamina").Find("Value").gameObject.GetComponent<UILabel>();
        _labelIntelligence = unitStats.transform.Find("Intelligence").Find("Value").gameObject.GetComponent<UILabel>();
        _labelAgility = unitStats.transform.Find("Agility").Find("Value").gameObject.GetComponent<UILabel>();     
		_labelSalary = recruit.transform.Find("Salary").GetComponent<UILabel>();
        _imageButtonRecruit = recruit.GetComponent<UIImageButton>();		
        _spriteRecruit = recruit.transform.Find("Background").GetComponent<UISprite>();	
        _labelDialogue = unitProfile.transform.Find("Dialogue").gameObject.GetComponent<UILabel>();

        // Defaults the selection references to slot 0 before UpdateProfie moves the highlight.
        _imageButton = units[0].transform.GetComponent<UIImageButton>();
        _spriteButtonBackground = units[0].transform.Find("Background").GetComponent<UISprite>();
		
		// With candidates, slot 0 is selected and the lists are shown. With none, the empty state
		// is shown and Reset clears the batch so the next enable starts fresh.
		if(unitList.Count>0)
		{
			UpdateProfie(0);
			unitsParent.SetActive(true);
			unitProfile.SetActive(true);
			noUnits.SetActive(false);
		}
		else
		{
			unitsParent.SetActive(false);
			unitProfile.SetActive(false);
			noUnits.SetActive(true);
			Reset();
		}
		
        // Loads the atlas for the current place and tracks its material for release in
        // CloseWindow, the same way OnEnable does for the recruitment atlas.
        Material atlasMaterial = (Material)Resources.Load("Atlas/" + _trainingSpriteEnum.RecruitmentBackgroundAtlas[recruitmentPlace], typeof(Material));
        Texture atlasTexture = BaseManager<OptimizationManager>.Instance.Load("Atlas/" + _trainingSpriteEnum.RecruitmentBackgroundAtlas[recruitmentPlace]);
        atlasMaterial.mainTexture = atlasTexture;
        if (loadedMaterials == null)
        {
            loadedMaterials = new List<Material>();
        }
        if (!loadedMaterials.Contains(atlasMaterial))
        {
            loadedMaterials.Add(atlasMaterial);
        }
        // The background sprite's atlas and sprite name both come from recruitmentPlace, so they
        // always match the place label.
        _spriteBackground.atlas = (UIAtlas)Resources.Load("Atlas/" + _trainingSpriteEnum.RecruitmentBackgroundAtlas[recruitmentPlace], typeof(UIAtlas));
        _spriteBackground.spriteName = backgroundSprite[recruitmentPlace];


        // Runs the results tutorial only the first time. Setting the manager flag first stops it
        // from running again on later enables.
        if (!isTutorialShown)
        {
            // The chained assignment sets the TutorialDataManager field and the local flag to true
            // in one step.
            isTutorialShown = TutorialDataManager.GetInstance().isTutorialRectResultShown = true;
            tutorialManager = BaseManager<CalendarManager>.Instance.tutorialManager;
            tutorialManager.GetComponent<TutorialManager>().tutorialType = TutorialType.RecruitmentResult;
            tutorialManager.SetActive(true);

            // Pulls every found unit's slot to the tutorial z. The loop uses unitsFound.Count, so
            // that count must not exceed the five slots.
            for (int x = 0; x < unitsFound.Count; x++)
                OnTutorial(units[x]);

            tutorialPointer = transform.Find("TutorialPointerParent").Find("TutorialPointerRecResult").gameObject;
            tutorialPointer.GetComponent<TutorialTweening>().tweeningType = TweeningType.TPIntro;

            // The tween type must be set before Initialization, and the pointer activated before
            // TweeningFunction starts the tween.
            tutorialPointer.GetComponent<TutorialTweening>().Initialization();
            tutorialPointer.SetActive(true);

            tutorialPointer.GetComponent<TutorialTweening>().TweeningFunction();
        }
	}
	/// <summary>
	/// Records the slot's z and then moves it to fZPost. fInitZPost is a single field, so after
	/// several calls it holds the z of the last slot passed in, and EndTutorial restores every slot
	/// to that value.
	/// </summary>
	public void OnTutorial(GameObject goUnit){
		fInitZPost =goUnit.transform.localPosition.z;
		goUnit.transform.localPosition = new Vector3(goUnit.transform.localPosition.x, goUnit.transform.localPosition.y, fZPost);
	}
	
	/// <summary>
	/// Puts the tutorial slots back to the saved z and stops the pointer tween. It needs
	/// tutorialPointer, which is only set when Initialization ran the tutorial.
	/// </summary>
	public void EndTutorial(){
		for(int x = 0; x < unitsFound.Count; x++)
			units[x].transform.localPosition = new Vector3(units[x].transform.localPosition.x, units[x].transform.localPosition.y, fInitZPost);
		
		tutorialPointer.GetComponent<TutorialTweening>().CancelTween();
	}

    /// <summary>
    /// Called only on the first enable of a continued game. It chooses temp or main keys and then
    /// rebuilds the name lists without the hired records.
    /// </summary>
    void LoadDataFromPrefs()
    {
        isTempDataExist = RecruitmentControl.instance.isTempDataExist;
        InitializePrefsName();
        // OnEnable calls this only when isNewGame is false, so this branch always runs from there.
        if (!isNewGame)
        {
            RemoveNameFromList();
        }
    }

    /// <summary>
    /// Fills every position key from one of two key sets. The temp keys are the ones SaveTempData
    /// writes; the main keys are read when RecruitmentControl reports no temp data.
    /// </summary>
    void InitializePrefsName()
    {
        _prefsName.GetGameSlot();
        if (isTempDataExist)
        {
            prefsRecNumKnightVill = _prefsName.TempRecNumKnightVill();
            prefsRecNumKnightForr = _prefsName.TempRecNumKnightForr();
            prefsRecNumKnightMoun = _prefsName.TempRecNumKnightMoun();
            prefsRecNumKnightCity = _prefsName.TempRecNumKnightCity();

            prefsRecNumWarriorVill = _prefsName.TempRecNumWarriorVill();
            prefsRecNumWarriorForr = _prefsName.TempRecNumWarriorForr();
            prefsRecNumWarriorMoun = _prefsName.TempRecNumWarriorMoun();
            prefsRecNumWarriorCity = _prefsName.TempRecNumWarriorCity();

            prefsRecNumArcherVill = _prefsName.TempRecNumArcherVill();
            prefsRecNumArcherForr = _prefsName.TempRecNumArcherForr();
            prefsRecNumArcherMoun = _prefsName.TempRecNumArcherMoun();
            prefsRecNumArcherCity = _prefsName.TempRecNumArcherCity();

            prefsRecNumMageVill = _prefsName.TempRecNumMageVill();
            prefsRecNumMageForr = _prefsName.TempRecNumMageForr();
            prefsRecNumMageMoun = _prefsName.TempRecNumMageMoun();
            prefsRecNumMageCity = _prefsName.TempRecNumMageCity();

            prefsRecNumThiefVill = _prefsName.TempRecNumThiefVill();
            prefsRecNumThiefForr = _prefsName.TempRecNumThiefForr();
            prefsRecNumThiefMoun = _prefsName.TempRecNumThiefMoun();
            prefsRecNumThiefCity = _prefsName.TempRecNumThiefCity();
        }
        else
        {
             prefsRecNumKnightVill =_prefsName.RecNumKnightVill();
             prefsRecNumKnightForr = _prefsName.RecNumKnightForr();
             prefsRecNumKnightMoun = _prefsName.RecNumKnightMoun();
             prefsRecNumKnightCity = _prefsName.RecNumKnightCity();
             
             prefsRecNumWarriorVill = _prefsName.RecNumWarriorVill();
             prefsRecNumWarriorForr = _prefsName.RecNumWarriorForr();
             prefsRecNumWarriorMoun = _prefsName.RecNumWarriorMoun();
             prefsRecNumWarriorCity = _prefsName.RecNumWarriorCity();
             
             prefsRecNumArcherVill = _prefsName.RecNumArcherVill();
             prefsRecNumArcherForr = _prefsName.RecNumArcherForr();
             prefsRecNumArcherMoun = _prefsName.RecNumArcherMoun();
             prefsRecNumArcherCity = _prefsName.RecNumArcherCity();
             
             prefsRecNumMageVill = _prefsName.RecNumMageVill();
             prefsRecNumMageForr = _prefsName.RecNumMageForr();
             prefsRecNumMageMoun = _prefsName.RecNumMageMoun();
             prefsRecNumMageCity = _prefsName.RecNumMageCity();
             
             prefsRecNumThiefVill = _prefsName.RecNumThiefVill();
             prefsRecNumThiefForr = _prefsName.RecNumThiefForr();
             prefsRecNumThiefMoun = _prefsName.RecNumThiefMoun();
             prefsRecNumThiefCity =_prefsName.RecNumThiefCity();    
        }
      
    }

    /// <summary>
    /// Rebuilds every recorded-position list from its prefs string and then applies the removals.
    /// Each list is sorted in descending order so removing by position does not shift positions
    /// still to be removed.
    /// </summary>
    void RemoveNameFromList()
    {
        // Clear ArrayList
        arrKnightVillRecruited.Clear();
        arrKnightForrRecruited.Clear();
        arrKnightMounRecruited.Clear();
        arrKnightCityRecruited.Clear();

        arrArcherVillRecruited.Clear();
        arrArcherForrRecruited.Clear();
        arrArcherMounRecruited.Clear();
        arrArcherCityRecruited.Clear();

        arrWarriorVillRecruited.Clear();
        arrWarriorForrRecruited.Clear();
        arrWarriorMounRecruited.Clear();
        arrWarriorCityRecruited.Clear();

        arrMageVillRecruited.Clear();
        arrMageForrRecruited.Clear();
        arrMageMounRecruited.Clear();
        arrMageCityRecruited.Clear();

        arrThiefVillRecruited.Clear();
        arrThiefForrRecruited.Clear();
        arrThiefMounRecruited.Clear();
        arrThiefCityRecruited.Clear();

        // Initial value
        arrKnightVillRecruited = AssignData(PreviewLabs.PlayerPrefs.GetString(prefsRecNumKnightVill));
        // Sort then Reverse gives descending order. For saved "2/5" the list becomes [5, 2];
        // removing position 5 first leaves position 2 where it was, whereas removing 2 first would
        // make the later removal take the record originally at position 6.
        arrKnightVillRecruited.Sort();
        arrKnightVillRecruited.Reverse();
        arrKnightForrRecruited = AssignData(PreviewLabs.PlayerPrefs.GetString(prefsRecNumKnightForr));
        arrKnightForrRecruited.Sort();
        arrKnightForrRecruited.Reverse();
        arrKnightMounRecruited = AssignData(PreviewLabs.PlayerPrefs.GetString(prefsRecNumKnightMoun));
        arrKnightMounRecruited.Sort();
        arrKnightMounRecruited.Reverse();
        arrKnightCityRecruited = AssignData(PreviewLabs.PlayerPrefs.GetString(prefsRecNumKnightCity));
        arrKnightCityRecruited.Sort();
        arrKnightCityRecruited.Reverse();

        arrArcherVillRecruited = AssignData(PreviewLabs.PlayerPrefs.GetString(prefsRecNumArcherVill));
        arrArcherVillRecruited.Sort();
        arrArcherVillRecruited.Reverse();
        arrArcherForrRecruited = AssignData(PreviewLabs.PlayerPrefs.GetString(prefsRecNumArcherForr));
        arrArcherForrRecruited.Sort();
        arrArcherForrRecruited.Reverse();
        arrArcherMounRecruited = AssignData(PreviewLabs.PlayerPrefs.GetString(prefsRecNumArcherMoun));
        arrArcherMounRecruited.Sort();
        arrArcherMounRecruited.Reverse();
        arrArcherCityRecruited = AssignData(PreviewLabs.PlayerPrefs.GetString(prefsRecNumArcherCity));
        arrArcherCityRecruited.Sort();
        arrArcherCityRecruited.Reverse();

        arrWarriorVillRecruited = AssignData(PreviewLabs.PlayerPrefs.GetString(prefsRecNumWarriorVill));
        arrWarriorVillRecruited.Sort();
        arrWarriorVillRecruited.Reverse();
        arrWarriorForrRecruited = AssignData(PreviewLabs.PlayerPrefs.GetString(prefsRecNumWarriorForr));
        arrWarriorForrRecruited.Sort();
        arrWarriorForrRecruited.Reverse();
        arrWarriorMounRecruited = AssignData(PreviewLabs.PlayerPrefs.GetString(prefsRecNumWarriorMoun));
        arrWarriorMounRecruited.Sort();
        arrWarriorMounRecruited.Reverse();
        arrWarriorCityRecruited = AssignData(PreviewLabs.PlayerPrefs.GetString(prefsRecNumWarriorCity));
        arrWarriorCityRecruited.Sort();
        arrWarriorCityRecruited.Reverse();

        arrMageVillRecruited = AssignData(PreviewLabs.PlayerPrefs.GetString(prefsRecNumMageVill));
        arrMageVillRecruited.Sort();
        arrMageVillRecruited.Reverse();
        arrMageForrRecruited = AssignData(PreviewLabs.PlayerPrefs.GetString(prefsRecNumMageForr));
        arrMageForrRecruited.Sort();
        arrMageForrRecruited.Reverse();
        arrMageMounRecruited = AssignData(PreviewLabs.PlayerPrefs.GetString(prefsRecNumMageMoun));
        arrMageMounRecruited.Sort();
        arrMageMounRecruited.Reverse();
        arrMageCityRecruited = AssignData(PreviewLabs.PlayerPrefs.GetString(prefsRecNumMageCity));
        arrMageCityRecruited.Sort();
        arrMageCityRecruited.Reverse();

        arrThiefVillRecruited = AssignData(PreviewLabs.PlayerPrefs.GetString(prefsRecNumThiefVill));
        arrThiefVillRecruited.Sort();
        arrThiefVillRecruited.Reverse();
        arrThiefForrRecruited = AssignData(PreviewLabs.PlayerPrefs.GetString(prefsRecNumThiefForr));
        arrThiefForrRecruited.Sort();
        arrThiefForrRecruited.Reverse();
        arrThiefMounRecruited = AssignData(PreviewLabs.PlayerPrefs.GetString(prefsRecNumThiefMoun));
        arrThiefMounRecruited.Sort();
        arrThiefMounRecruited.Reverse();
        arrThiefCityRecruited = AssignData(PreviewLabs.PlayerPrefs.GetString(prefsRecNumThiefCity));
        arrThiefCityRecruited.Sort();
        arrThiefCityRecruited.Reverse();

        // Remove name from list
        if (!isTempDataExist)
        {
            // Without temp data, the saved main positions always have to be applied to fresh
            // default lists.
            RemoveNameSubFunc();
        }
        else
        {
            // With temp data, removals are skipped once this static flag is set, since the static
            // lists then already reflect this session's hires.
            if (!isRecruitUnitRemoved)
            {
                RemoveNameSubFunc();
            }
        }

    }

    /// <summary>
    /// Points each static name list at its default list and removes the recorded positions from it.
    /// The default fields are ArrayList references, so after the assignment the static list and the
    /// default field are the same object. New games arrive here with empty position lists and keep
    /// the full defaults.
    /// </summary>
    void RemoveNameSubFunc()
    {
        // Marks the removals as applied, which RemoveNameFromList checks when temp data is
        // present.
        isRecruitUnitRemoved = true;
        
        // Knight =======
        unitNameKnightVillage.Clear();
        unitNameKnightVillage = unitNameKnightVillageDefault;
        unitNameKnightForest.Clear();
        unitNameKnightForest = unitNameKnightForestDefault;
        unitNameKnightMountain.Clear();
        unitNameKnightMountain = unitNameKnightMountainDefault;
        unitNameKnightCity.Clear();
        unitNameKnightCity = unitNameKnightCityDefault;


        // Removes positions in list order. After RemoveNameFromList they are in descending order,
        // which keeps each remaining position pointing at its original record; a position past the
        // list's end throws ArgumentOutOfRangeException.
        for (int i = 0; i < arrKnightVillRecruited.Count; i++)
        {
            unitNameKnightVillage.RemoveAt((int)arrKnightVillRecruited[i]);
        }

        for (int i = 0; i < arrKnightForrRecruited.Count; i++)
        {
            unitNameKnightForest.RemoveAt((int)arrKnightForrRecruited[i]);
        }

        for (int i = 0; i < arrKnightMounRecruited.Count; i++)
        {
            unitNameKnightMountain.RemoveAt((int)arrKnightMounRecruited[i]);
        }

        for (int i = 0; i < arrKnightCityRecruited.Count; i++)
        {
            unitNameKnightCity.RemoveAt((int)arrKnightCityRecruited[i]);
        }

        // Archer =======
        unitNameArcherVillage.Clear();
        unitNameArcherVillage = unitNameArcherVillageDefault;
        unitNameArcherForest.Clear();
        unitNameArcherForest = unitNameArcherForestDefault;
        unitNameArcherMountain.Clear();
        unitNameArcherMountain = unitNameArcherMountainDefault;
        unitNameArcherCity.Clear();
        unitNameArcherCity = unitNameArcherCityDefault;


        for (int i = 0; i < arrArcherVillRecruited.Count; i++)
        {
            unitNameArcherVillage.RemoveAt((int)arrArcherVillRecruited[i]);
        }

        for (int i = 0; i < arrArcherForrRecruited.Count; i++)
        {
            unitNameArcherForest.RemoveAt((int)arrArcherForrRecruited[i]);
        }

        for (int i = 0; i < arrArcherMounRecruited.Count; i++)
        {
            unitNameArcherMountain.RemoveAt((int)arrArcherMounRecruited[i]);
        }

        for (int i = 0; i < arrArcherCityRecruited.Count; i++)
        {
            unitNameArcherCity.RemoveAt((int)arrArcherCityRecruited[i]);
        }

        // Warrior =======
        unitNameWarriorVillage.Clear();
        unitNameWarriorVillage = unitNameWarriorVillageDefault;
        unitNameWarriorForest.Clear();
        unitNameWarriorForest = unitNameWarriorForestDefault;
        unitNameWarriorMountain.Clear();
        unitNameWarriorMountain = unitNameWarriorMountainDefault;
        unitNameWarriorCity.Clear();
        unitNameWarriorCity = unitNameWarriorCityDefault;


        for (int i = 0; i < arrWarriorVillRecruited.Count; i++)
        {
            unitNameWarriorVillage.RemoveAt((int)arrWarriorVillRecruited[i]);
        }

        for (int i = 0; i < arrWarriorForrRecruited.Count; i++)
        {
            unitNameWarriorForest.RemoveAt((int)arrWarriorForrRecruited[i]);
        }

        for (int i = 0; i < arrWarriorMounRecruited.Count; i++)
        {
            unitNameWarriorMountain.RemoveAt((int)arrWarriorMounRecruited[i]);
        }

        for (int i = 0; i < arrWarriorCityRecruited.Count; i++)
        {
            unitNameWarriorCity.RemoveAt((int)arrWarriorCityRecruited[i]);
        }

        // Mage =======
        unitNameMageVillage.Clear();
        unitNameMageVillage = unitNameMageVillageDefault;
        unitNameMageForest.Clear();
        unitNameMageForest = unitNameMageForestDefault;
        unitNameMageMountain.Clear();
        unitNameMageMountain = unitNameMageMountainDefault;
        unitNameMageCity.Clear();
        unitNameMageCity = unitNameMageCityDefault;


        for (int i = 0; i < arrMageVillRecruited.Count; i++)
        {
            unitNameMageVillage.RemoveAt((int)arrMageVillRecruited[i]);
        }

        for (int i = 0; i < arrMageForrRecruited.Count; i++)
        {
            unitNameMageForest.RemoveAt((int)arrMageForrRecruited[i]);
        }

        for (int i = 0; i < arrMageMounRecruited.Count; i++)
        {
            unitNameMageMountain.RemoveAt((int)arrMageMounRecruited[i]);
        }

        for (int i = 0; i < arrMageCityRecruited.Count; i++)
        {
            unitNameMageCity.RemoveAt((int)arrMageCityRecruited[i]);
        }

        // Thief =======
        unitNameThiefVillage.Clear();
        unitNameThiefVillage = unitNameThiefVillageDefault;
        unitNameThiefForest.Clear();
        unitNameThiefForest = unitNameThiefForestDefault;
        unitNameThiefMountain.Clear();
        unitNameThiefMountain = unitNameThiefMountainDefault;
        unitNameThiefCity.Clear();
        unitNameThiefCity = unitNameThiefCityDefault;


        for (int i = 0; i < arrThiefVillRecruited.Count; i++)
        {
            unitNameThiefVillage.RemoveAt((int)arrThiefVillRecruited[i]);
        }

        for (int i = 0; i < arrThiefForrRecruited.Count; i++)
        {
            unitNameThiefForest.RemoveAt((int)arrThiefForrRecruited[i]);
        }
        for (int i = 0; i < arrThiefMounRecruited.Count; i++)
        {
            unitNameThiefMountain.RemoveAt((int)arrThiefMounRecruited[i]);
        }
        for (int i = 0; i < arrThiefCityRecruited.Count; i++)
        {
            unitNameThiefCity.RemoveAt((int)arrThiefCityRecruited[i]);
        }
    }

    /// <summary>
    /// Parses a slash-joined list of positions, so "5/2" gives [5, 2]. An empty string gives an
    /// empty list, and a non-numeric segment makes int.Parse throw FormatException.
    /// </summary>
    ArrayList AssignData(string strD)
    {
        ArrayList tempArrList = new ArrayList();
        if (strD != string.Empty)
        {
            string[] strAry = strD.Split('/');
            for (int i = 0; i < strAry.Length; i++)
            {
                tempArrList.Add(int.Parse(strAry[i]));
            }
        }

        return tempArrList;
    }

    /// <summary>
    /// Shows candidate j in the profile. It loads the class-group avatar atlas, fills the class,
    /// name, level, stats, rarity and salary, chooses the recruit button look from the gold total,
    /// and moves the selected highlight from the previous slot to slot j.
    /// </summary>
    void UpdateProfie(int j)
    {
        // Stays 0, the first group's atlas, for any class id not listed in the switch.
        int iIndex = 0;
        // Maps the class id onto one of five ClassAdvAtlas entries; the avatar sprite then has to
        // exist in the atlas its group selects.
        switch (unitList[j].Id)
        {
            case (int)UnitEnum.Knight:
            case (int)UnitEnum.Royal_Knight:
            case (int)UnitEnum.Crusader:
            case (int)UnitEnum.TempGuardian:
            case (int)UnitEnum.TempCrusader:
            case (int)UnitEnum.RoyalGuard:
            case (int)UnitEnum.Ninja:
            case (int)UnitEnum.TempSamurai:
            case (int)UnitEnum.TempNinja:
            case (int)UnitEnum.AndroidGuy:
                iIndex = 0;
                break;
            case (int)UnitEnum.Warrior:
            case (int)UnitEnum.Lancer:
            case (int)UnitEnum.Barbarian:
            case (int)UnitEnum.Spearman:
            case (int)UnitEnum.Berserker:
            case (int)UnitEnum.ULancer:
            case (int)UnitEnum.TempBarbarian:
            case (int)UnitEnum.USpearman:
            case (int)UnitEnum.Samurai:
            case (int)UnitEnum.Champion:
                iIndex = 1;
                break;
            case (int)UnitEnum.Thief:
            case (int)UnitEnum.Serf:
            case (int)UnitEnum.UThief:
            case (int)UnitEnum.Shinigami:
            case (int)UnitEnum.Phantom:
                iIndex = 2;
                break;
            case (int)UnitEnum.Archer:
            case (int)UnitEnum.Hunter:
            case (int)UnitEnum.Ranger:
            case (int)UnitEnum.Scout:
            case (int)UnitEnum.Gunner:
            case (int)UnitEnum.UHunter:
            case (int)UnitEnum.URanger:
            case (int)UnitEnum.JapaneseArcher:
            case (int)UnitEnum.Sniper:
            case (int)UnitEnum.Javelineer:
            case (int)UnitEnum.Pureblood:
                iIndex = 3;
                break;
            case (int)UnitEnum.Magician:
            case (int)UnitEnum.Wizard:
            case (int)UnitEnum.Cleric:
            case (int)UnitEnum.Sorcerer:
            case (int)UnitEnum.Enchanter:
            case (int)UnitEnum.UEnchantress:
            case (int)UnitEnum.UPriest:
            case (int)UnitEnum.Cardinal:
            case (int)UnitEnum.ClericT3:
            case (int)UnitEnum.BattleMage:
            case (int)UnitEnum.TempSorcerer:
                iIndex = 4;
                break;
        }

        // The material is tracked like the other atlases so CloseWindow can drop its texture when
        // the panel closes for good.
        Material atlasMaterial = (Material)Resources.Load("Atlas/" + _trainingSpriteEnum.ClassAdvAtlas[iIndex], typeof(Material));
        Texture atlasTexture = BaseManager<OptimizationManager>.Instance.Load("Atlas/" + _trainingSpriteEnum.ClassAdvAtlas[iIndex]);
        atlasMaterial.mainTexture = atlasTexture;
        if (loadedMaterials == null)
        {
            loadedMaterials = new List<Material>();
        }
        if (!loadedMaterials.Contains(atlasMaterial))
        {
            loadedMaterials.Add(atlasMaterial);
        }
        _sprite.atlas = (UIAtlas)Resources.Load("Atlas/" + _trainingSpriteEnum.ClassAdvAtlas[iIndex], typeof(UIAtlas));
        // ClassAdv and ClassIcon are indexed by class id, so they need entries for every id that
        // reaches unitList.
        _sprite.spriteName = _trainingSpriteEnum.ClassAdv[unitList[j].Id];
        _sprite.MakePixelPerfect();

        _spriteSymbol.spriteName = _trainingSpriteEnum.ClassIcon[unitList[j].Id];
        _spriteSymbol.MakePixelPerfect();

        // Only displayName is used from the returned info; the false argument is passed through
        // unchanged.
        UnitInfo unitInfo = ClassAdvHelper.GetUnitInfo((UnitEnum)unitList[j].Id, false);
        _labelClass.text = unitInfo.displayName.ToUpper();
        _labelName.text = unitList[j].UnitName;
        _labelLevel.text = "LV " + unitList[j].Level.ToString();
        _labelStrength.text = unitList[j].Strength.ToString();
        _labelStamina.text = unitList[j].Stamina.ToString();
        _labelIntelligence.text = unitList[j].Intelligence.ToString();
        _labelAgility.text = unitList[j].Agility.ToString();
        // The salary is shown with a leading minus because hiring deducts it from gold.
        _labelSalary.text = "-"+unitList[j].Salary.ToString();
        // Rarity 0 to 3 indexes both the name and the colour arrays.
        _labelRarity.text = rarityName[unitList[j].Rarity].ToUpper();
        _labelRarity.color = rarityColour[unitList[j].Rarity];
        // The same comparison as in Recruit and RecruitSoundControl. When gold equals the salary
        // exactly, the button looks affordable and hiring goes ahead.
        if (GoldManager.Gold >= unitList[j].Salary)
        {
            _labelSalary.color = BaseManager<ColorManager>.Instance.GetColorFor(ColorName.GoldText);
            // The chained assignments give the visible sprite and the normal state the idle
            // sprite, and the hover and pressed states the rollover sprite.
            _spriteRecruit.spriteName = _imageButtonRecruit.normalSprite = recruitButtonSprite[0];
            _imageButtonRecruit.hoverSprite = _imageButtonRecruit.pressedSprite = recruitButtonSprite[1];
        }
        else
        {
            _labelSalary.color = BaseManager<ColorManager>.Instance.GetColorFor(ColorName.RedText);
            // When gold is short, all three button states and the visible sprite use the
            // unavailable sprite, so hovering changes nothing.
            _spriteRecruit.spriteName = _imageButtonRecruit.normalSprite = _imageButtonRecruit.hoverSprite =
                _imageButtonRecruit.pressedSprite = recruitButtonSprite[2];
        }
		// Reads the parallel unitDialogue list rather than the Unit, which is why Recruit trims
		// both at the same index.
		_labelDialogue.text = unitDialogue[j].ToString();
		
		//Old Idle color
		if(_lastSprite)
		{
			// Returns the previously selected slot to the idle sprite and idle scale before
			// highlighting the new one.
			_lastSprite.spriteName = _lastImageButton.normalSprite = buttonSprite[1];
			if(enableUnit5_192)
			{
				// The previous slot is recognised by its object name, while the new slot below is
				// recognised by index j < 4; both assume the fifth slot is named Unit5.
				if(_lastImageButton.name != "Unit5")
					_lastSprite.transform.localScale = buttonScale[1];
				else
					_lastSprite.transform.localScale = buttonScaleUnit5[1];
			}
			else
				_lastSprite.transform.localScale = buttonScale[1];
			
			// The selection flag lives on the slot's parent ImageButtonControl, the object that
			// holds both the button and its Background child.
			_lastSprite.transform.parent.GetComponent<ImageButtonControl>().isSelected = false;
		}
		
		//New Hover color
		_imageButton = units[j].transform.GetComponent<UIImageButton>();
        // The new slot becomes the last selected one, so the next call can undo its highlight.
        _spriteButtonBackground = units[j].transform.Find("Background").GetComponent<UISprite>();
		_lastSprite = _spriteButtonBackground;
		_lastImageButton = _imageButton;
		
		// Every state of the chosen slot gets the selected sprite, so hovering or pressing it
		// keeps the highlight.
		_spriteButtonBackground.spriteName = _imageButton.normalSprite = _imageButton.hoverSprite = 
		_imageButton.pressedSprite = buttonSprite[0];
		
		// Same width rule as for the previous slot: the fifth slot may use the 192-wide scale.
		if(enableUnit5_192)
		{
			if(j<4)
				_spriteButtonBackground.transform.localScale = buttonScale[0];
			else
				_spriteButtonBackground.transform.localScale = buttonScaleUnit5[0];
		}
		else
			_spriteButtonBackground.transform.localScale = buttonScale[0];
		
		// Marks slot j as selected on its ImageButtonControl.
		units[j].GetComponent<ImageButtonControl>().isSelected = true;

        // Clears the flag on every other slot and lets each reapply its look. The loop runs over
        // unitsFound.Count, which Recruit keeps equal to unitList.Count.
        for (int i = 0; i < unitsFound.Count; i++)
        {
            if (i != j)
            {
                units[i].GetComponent<ImageButtonControl>().isSelected = false;
                units[i].GetComponent<ImageButtonControl>().SetState();
            }
        }
    }

    /// <summary>
    /// Picks the class group for the id, reads that group's next record from the place list through
    /// UnitDataRetrieve, records the list name, generates stats and advances the group counter. It
    /// returns the record index used. The hidden classes read record 0 of their own one-record
    /// lists and return 0.
    /// </summary>
    int GetName(int unitClassId, int iLevel)
    {
        int iUnitDetails = 0;
        
        // Each group check lists the class ids that share one name list, so for example a Crusader
        // draws from the knight names.
        if (unitClassId == (int)UnitEnum.Knight || unitClassId == (int)UnitEnum.Royal_Knight || unitClassId == (int)UnitEnum.Crusader)
        {
            // The index returned is the counter before the increment, so the first knight of a
            // batch returns 0 and the second returns 1.
            iUnitDetails = iKnight;
            switch (recruitmentPlace)
            {
                case 0:
                    UnitDataRetrieve(unitNameKnightVillage, iKnight);
                    strUnitDetailsAry = "unitNameKnightVillage";
                    break;
                case 1:
                    UnitDataRetrieve(unitNameKnightForest, iKnight);
                    strUnitDetailsAry = "unitNameKnightForest";
                    break;
                case 2:
                    UnitDataRetrieve(unitNameKnightMountain, iKnight);
                    strUnitDetailsAry = "unitNameKnightMountain";
                    break;
                case 3:
                    UnitDataRetrieve(unitNameKnightCity, iKnight);
                    strUnitDetailsAry = "unitNameKnightCity";
                    break;
            }

            // GetStats must come after UnitDataRetrieve, because it reads iRarity set from this
            // record.
            statsList = GetStats(iLevel, unitClassId);

            // Advancing the counter makes the next knight of this batch take the following record;
            // Reset sets it back to zero.
            iKnight++;
        }
		else if(unitClassId == (int)UnitEnum.Warrior || unitClassId == (int)UnitEnum.Lancer || unitClassId == (int)UnitEnum.Barbarian ||
            unitClassId == (int)UnitEnum.Spearman || unitClassId == (int)UnitEnum.Berserker)
		{
            iUnitDetails = iWarrior;
            switch (recruitmentPlace)
            {
                case 0:
                    UnitDataRetrieve(unitNameWarriorVillage, iWarrior);
                    strUnitDetailsAry = "unitNameWarriorVillage";
                    break;
                case 1:
                    UnitDataRetrieve(unitNameWarriorForest, iWarrior);
                    strUnitDetailsAry = "unitNameWarriorForest";
                    break;
                case 2:
                    UnitDataRetrieve(unitNameWarriorMountain, iWarrior);
                    strUnitDetailsAry = "unitNameWarriorMountain";
                    break;
                case 3:
                    UnitDataRetrieve(unitNameWarriorCity, iWarrior);
                    strUnitDetailsAry = "unitNameWarriorCity";
                    break;
            }

            statsList = GetStats(iLevel, unitClassId);

			iWarrior++;
		}
        else if (unitClassId == (int)UnitEnum.Thief || unitClassId == (int)UnitEnum.Serf)
		{            
            iUnitDetails = iThief;
            switch (recruitmentPlace)
            {
                case 0:
                    UnitDataRetrieve(unitNameThiefVillage, iThief);
                    strUnitDetailsAry = "unitNameThiefVillage";
                    break;
                case 1:
                    UnitDataRetrieve(unitNameThiefForest, iThief);
                    strUnitDetailsAry = "unitNameThiefForest";
                    break;
                case 2:
                    UnitDataRetrieve(unitNameThiefMountain, iThief);
                    strUnitDetailsAry = "unitNameThiefMountain";
                    break;
                case 3:
                    UnitDataRetrieve(unitNameThiefCity, iThief);
                    strUnitDetailsAry = "unitNameThiefCity";
                    break;
            }
            statsList = GetStats(iLevel, unitClassId);
            iThief++;
		}
        else if (unitClassId == (int)UnitEnum.Archer || unitClassId == (int)UnitEnum.Hunter || unitClassId == (int)UnitEnum.Ranger ||
            unitClassId == (int)UnitEnum.Scout || unitClassId == (int)UnitEnum.Gunner)
		{
            iUnitDetails = iArcher;
            switch (recruitmentPlace)
            {
                case 0:
                    UnitDataRetrieve(unitNameArcherVillage, iArcher);
                    strUnitDetailsAry = "unitNameArcherVillage";
                    break;
                case 1:
                    UnitDataRetrieve(unitNameArcherForest, iArcher);
                    strUnitDetailsAry = "unitNameArcherForest";
                    break;
                case 2:
                    UnitDataRetrieve(unitNameArcherMountain, iArcher);
                    strUnitDetailsAry = "unitNameArcherMountain";
                    break;
                case 3:
                    UnitDataRetrieve(unitNameArcherCity, iArcher);
                    strUnitDetailsAry = "unitNameArcherCity";
                    break;
            }

            statsList = GetStats(iLevel, unitClassId);

			iArcher++;
		}
        else if (unitClassId == (int)UnitEnum.Magician || unitClassId == (int)UnitEnum.Wizard || unitClassId == (int)UnitEnum.Cleric ||
            unitClassId == (int)UnitEnum.Sorcerer || unitClassId == (int)UnitEnum.Enchanter)
		{
            iUnitDetails = iMage;
            switch (recruitmentPlace)
            {
                case 0:
                    UnitDataRetrieve(unitNameMageVillage, iMage);
                    strUnitDetailsAry = "unitNameMageVillage";
                    break;
                case 1:
                    UnitDataRetrieve(unitNameMageForest, iMage);
                    strUnitDetailsAry = "unitNameMageForest";
                    break;
                case 2:
                    UnitDataRetrieve(unitNameMageMountain, iMage);
                    strUnitDetailsAry = "unitNameMageMountain";
                    break;
                case 3:
                    UnitDataRetrieve(unitNameMageCity, iMage);
                    strUnitDetailsAry = "unitNameMageCity";
                    break;
            }

            statsList = GetStats(iLevel, unitClassId);

			iMage++;
		}
        else
        {
            // T2 and T3 class list
            switch (unitClassId)
            {
                // For Lancer
                case (int)UnitEnum.ULancer:
                    // Hidden classes always read record 0 and leave the returned index at 0. Their
                    // list names match none of Recruit's switch cases, so hiring them removes and
                    // records nothing.
                    UnitDataRetrieve(uniqueLancerForest, 0);
                    strUnitDetailsAry = "uniqueLancerForest";
                    statsList = GetStats(iLevel, unitClassId);
                    break;
                //For Spearman
                case (int)UnitEnum.USpearman:
                    UnitDataRetrieve(uniqueSpearmanForest, 0);
                    strUnitDetailsAry = "uniqueSpearmanForest";
                    statsList = GetStats(iLevel, unitClassId);
                    break;
                // For Sage
                case (int)UnitEnum.UEnchantress:
                    UnitDataRetrieve(uniqueSageMountain, 0);
                    strUnitDetailsAry = "uniqueSageMountain";
                    statsList = GetStats(iLevel, unitClassId);
                    break;
                // For Cleric
                case (int)UnitEnum.UPriest:
                    UnitDataRetrieve(uniqueClericVillage, 0);
                    strUnitDetailsAry = "uniqueClericVillage";
                    statsList = GetStats(iLevel, unitClassId);
                    break;
                // For Ranger
                case (int)UnitEnum.URanger:
                    UnitDataRetrieve(uniqueRangerCity, 0);
                    strUnitDetailsAry = "uniqueRangerCity";
                    statsList = GetStats(iLevel, unitClassId);
                    break;
                // For Hunter
                case (int)UnitEnum.UHunter:
                    UnitDataRetrieve(uniqueHunterForest, 0);
                    strUnitDetailsAry = "uniqueHunterForest";
                    statsList = GetStats(iLevel, unitClassId);
                    break;
                // For Thief
                case (int)UnitEnum.UThief:
                    UnitDataRetrieve(uniqueThiefCity, 0);
                    strUnitDetailsAry = "uniqueThiefCity";
                    statsList = GetStats(iLevel, unitClassId);
                    break;
                // For Battle Mage
                case (int)UnitEnum.BattleMage:
                    UnitDataRetrieve(uniqueBattleMageMountain, 0);
                    strUnitDetailsAry = "uniqueBattleMageMountain";
                    statsList = GetStats(iLevel, unitClassId);
                    break;
                // For Champion
                case (int)UnitEnum.Champion:
                    UnitDataRetrieve(uniqueChampionCity, 0);
                    strUnitDetailsAry = "uniqueChampionCity";
                    statsList = GetStats(iLevel, unitClassId);
                    break;
                // For Javelineer
                case (int)UnitEnum.Javelineer:
                    UnitDataRetrieve(uniqueJavelineerMountain, 0);
                    strUnitDetailsAry = "uniqueJavelineerMountain";
                    statsList = GetStats(iLevel, unitClassId);
                    break;
                // For Phantom
                case (int)UnitEnum.Phantom:
                    UnitDataRetrieve(uniquePhantomForest, 0);
                    strUnitDetailsAry = "uniquePhantomForest";
                    statsList = GetStats(iLevel, unitClassId);
                    break;
                // For Royal Guard
                case (int)UnitEnum.RoyalGuard:
                    UnitDataRetrieve(uniqueRoyalGuardCity, 0);
                    strUnitDetailsAry = "uniqueRoyalGuardCity";
                    statsList = GetStats(iLevel, unitClassId);
                    break;
                // For Android
                case (int)UnitEnum.AndroidGuy:
                    UnitDataRetrieve(uniqueAndroidGuyCity, 0);
                    strUnitDetailsAry = "uniqueAndroidGuyCity";
                    statsList = GetStats(iLevel, unitClassId);
                    break;

            }
        }
        // An id that matches no branch leaves the name, dialogue, rarity and statsList from the
        // previous candidate, and 0 is returned.
        return iUnitDetails; 
    }

    /// <summary>
    /// Splits one record by '/'. "A/B/1/2/3" gives name A, dialogue B, iType 1, iRarity 2 and
    /// iDialogueId 3. An iNum past the list's end throws ArgumentOutOfRangeException, and fewer
    /// than five fields throw IndexOutOfRangeException.
    /// </summary>
    void UnitDataRetrieve(ArrayList arrList, int iNum)
    {
        string[] strAry = arrList[iNum].ToString().Split('/');
        strName = strAry[0];
        strDialoague = strAry[1];
        iType = int.Parse(strAry[2]);
        iRarity= int.Parse(strAry[3]);
        iDialogueId = int.Parse(strAry[4]);
    }

    /// <summary>
    /// Derives the level from the calendar's year and month in half-year steps (1 to 6, capped at 6
    /// after the chain), then raises it to at least 5 for tiers 2 and 3. For example, month 8 in
    /// the second year of the chain gives 4, and a tier 2 class lifts that to 5.
    /// </summary>
    int GetLevel(int unitClassId)
    {
        int level = 3;
        int inYear = 1810;
        int inMonth = 1;
        string date = string.Empty;

        // Expected as year/month/... separated by '/'; only the first two fields are used.
        date = _calendarManager.GetDate();

        string[] strAry = date.Split('/');
        // With an empty date, the defaults stand for the first year of the chain and month 1,
        // giving level 1; the initial 3 is always replaced.
        if (date != string.Empty)
        {

            for (int i = 0; i < strAry.Length; i++)
            {
                switch (i)
                {                    
                    case 0:
                        inYear = int.Parse(strAry[i]);
                        break;
                    case 1:
                        inMonth = int.Parse(strAry[i]);
                        break;
                }
            }
        }

        // Months 1 to 6 give the lower level of each year pair and later months the higher one;
        // any year outside the chain falls through to level 6.
        if (inYear == 1810)
        {
            if (inMonth < 7)
                level = 1;
            else
                level = 2;
        }
        else if (inYear == 1811)
        {
            if (inMonth < 7)
                level = 3;
            else
                level = 4;
        }
        else if (inYear == 1812)
        {
            if (inMonth < 7)
                level = 5;
            else
                level = 6;
        }
        else
        {
            level = 6;
        }
       
        // Stores the tier in the iTier field as a side effect, which GetSalary reads for the same
        // candidate.
        iTier = GetTier(unitClassId);

        // Tier 2 and tier 3 classes never start below level 5, whatever the date.
        if (iTier > 1)
        {
            if (level < 5)
                level = 5;
        }
        return level;
    }

    /// <summary>
    /// The initial "Knight" is always overwritten by the generator's class type; only BattleMage is
    /// then forced to the Knight type name.
    /// </summary>
    string GetClass(int id)
    {
        string sName = "Knight";
        sName = _unitGenerator.GetClassType(id).ToString();
        if (id == (int)UnitEnum.BattleMage)
        {
            sName = ClassType.Knight.ToString();
        }
        return sName;
    }

    /// <summary>
    /// Passes through the generator's sorting id; the result goes into the Unit and the parallel
    /// unitSortingId list.
    /// </summary>
    int GetSortingId(int id)
    {
        int iId = 0;
        iId = _unitGenerator.GetSortingId(id);
        return iId;
    }

    /// <summary>
    /// Sums one base roll with a budget of 20 and one roll per level with budget
    /// rarityBaseSP[iRarity] + level step. For rarity 2 (base 13) at level 3, the calls use 20, 14,
    /// 15 and 16, and the four results are added per stat.
    /// </summary>
    ArrayList GetStats(int iLevel, int unitClassId)
    {
        int iBonusStats = 20;
        ArrayList tmpStatsList = new ArrayList();
        int[] statsAry = new int[4];
        int iStrength = 0;
        int iStamina = 0;
        int iIntelligence = 0;
        int iAgility = 0;
        int counter = 1;
        int iRarStats = 0;

        // The generator is expected to return four values in the order strength, stamina,
        // intelligence, agility.
        statsAry = _unitGenerator.GenerateStatsOnly(unitClassId, iBonusStats);
        iStrength = iStrength + statsAry[0];
        iStamina = iStamina + statsAry[1];
        iIntelligence = iIntelligence + statsAry[2];
        iAgility = iAgility + statsAry[3];

            for (; counter <= iLevel; counter++)
            {
                // Reads the iRarity field, so UnitDataRetrieve must have run for this candidate
                // first; a rarity outside 0 to 3 throws here.
                iRarStats = rarityBaseSP[iRarity] + counter;
                statsAry = _unitGenerator.GenerateStatsOnly(unitClassId, iRarStats);
                iStrength = iStrength + statsAry[0];
                iStamina = iStamina + statsAry[1];
                iIntelligence = iIntelligence + statsAry[2];
                iAgility = iAgility + statsAry[3];
            }

        // The order matches what Initialization reads back as statsList[0] to statsList[3].
        tmpStatsList.Add(iStrength);
        tmpStatsList.Add(iStamina);
        tmpStatsList.Add(iIntelligence);
        tmpStatsList.Add(iAgility);
        return tmpStatsList;

    }

    /// <summary>
    /// Computes level squared times 100, plus tier times 1000, plus rarity times level times 100,
    /// plus 100 to 300 at random. The tier and rarity come from the iTier and iRarity fields.
    /// </summary>
    int GetSalary(int iLvl, int iRty)
    {
        int salary = 0;
        // Random.Range with int arguments excludes the upper bound, so it yields 1 to 3. For level
        // 5, tier 2 and rarity 1: 2500 + 2000 + 500 + 100..300 gives 5100 to 5300.
        salary = (iLvl * iLvl) * 100 + (iTier * 1000) + (iRarity * iLvl) * 100 + Random.Range(1, 4) * 100;
        return salary;
    }    
    
    /// <summary>
    /// Maps class ids to tier 1, 2 or 3. Ids not listed stay at tier 1, which keeps GetLevel's
    /// floor off and adds 1000 to the salary.
    /// </summary>
    int GetTier(int unitClassId)
    {
        int iTr = 1;
        switch (unitClassId)
        {
            case (int)UnitEnum.Knight:
            case (int)UnitEnum.Warrior:
            case (int)UnitEnum.Archer:
            case (int)UnitEnum.Magician:
                iTr = 1;
                break;
            case (int)UnitEnum.Royal_Knight:
            case (int)UnitEnum.Lancer:
            case (int)UnitEnum.Spearman:
            case (int)UnitEnum.Thief:
            case (int)UnitEnum.Hunter:
            case (int)UnitEnum.Ranger:
            case (int)UnitEnum.Wizard:
            case (int)UnitEnum.Cleric:
            case (int)UnitEnum.TempGuardian:
            case (int)UnitEnum.ULancer:
            case (int)UnitEnum.USpearman:
            case (int)UnitEnum.UThief:
            case (int)UnitEnum.UHunter:
            case (int)UnitEnum.URanger:
            case (int)UnitEnum.UEnchantress:
            case (int)UnitEnum.UPriest:
                iTr = 2;
                break;
            case (int)UnitEnum.Crusader:
            case (int)UnitEnum.Barbarian:
            case (int)UnitEnum.Berserker:
            case (int)UnitEnum.Serf:
            case (int)UnitEnum.Scout:
            case (int)UnitEnum.Gunner:
            case (int)UnitEnum.Sorcerer:
            case (int)UnitEnum.Enchanter:
            case (int)UnitEnum.TempCrusader:
            case (int)UnitEnum.TempBarbarian:
            case (int)UnitEnum.Samurai:
            case (int)UnitEnum.Shinigami:
            case (int)UnitEnum.JapaneseArcher:
            case (int)UnitEnum.Sniper:
            case (int)UnitEnum.Cardinal:
            case (int)UnitEnum.ClericT3:
            case (int)UnitEnum.BattleMage:
            case (int)UnitEnum.Champion:
            case (int)UnitEnum.Javelineer:
            case (int)UnitEnum.Phantom:
            case (int)UnitEnum.RoyalGuard:
            case (int)UnitEnum.Ninja:
            case (int)UnitEnum.TempSorcerer:
            case (int)UnitEnum.TempSamurai:
            case (int)UnitEnum.TempNinja:
            case (int)UnitEnum.Pureblood:
            case (int)UnitEnum.AndroidGuy:
                iTr = 3;
                break;
        }
        return iTr;
    }

    /// <summary>
    /// Plays the click sound on press and acts on release, so a click whose press and release land
    /// on different colliders sounds for one and acts on the other.
    /// </summary>
    void MouseSelection()
    {
        if (Input.GetMouseButtonDown(0))
        {
            SoundControl();
        }

        if (Input.GetMouseButtonUp(0))
        {
            CheckTouchPost(Input.mousePosition);
        }
    }

    private Ray ray;
    /// <summary>
    /// Ray-casts from the main camera through the current mouse position and dispatches on the hit
    /// object's name: slot names select a candidate, Recruit hires the selected one, and Exit and
    /// Back close the panel.
    /// </summary>
    void CheckTouchPost(Vector3 touchPost)
    {        
        // Needs a camera tagged as main; the ray is built from Input.mousePosition.
        ray = Camera.main.ScreenPointToRay(Input.mousePosition);
        if (Physics.Raycast(ray))
        {
            RaycastHit hit;
            // Only colliders within 1500 units along the ray count as hits.
            if (Physics.Raycast(ray, out hit, 1500f))
            {
                // Selecting a slot number at or past unitList.Count would make UpdateProfie index
                // past the list, so this relies on hidden slots not receiving hits.
                if (hit.transform.name == "Unit1")
                {
                    selectedUnit = 0;
                    UpdateProfie(selectedUnit);
                }
                else if (hit.transform.name == "Unit2")
                {
                    selectedUnit = 1;
                    UpdateProfie(selectedUnit);
                }
                else if (hit.transform.name == "Unit3")
                {
                    selectedUnit = 2;
                    UpdateProfie(selectedUnit);
                }
                else if (hit.transform.name == "Unit4")
                {
                    selectedUnit = 3;
                    UpdateProfie(selectedUnit);
                }
                else if (hit.transform.name == "Unit5")
                {
                    selectedUnit = 4;
                    UpdateProfie(selectedUnit);
                }
                else if (hit.transform.name == "Recruit")//For Recruiting
                {
                    // Hires whichever slot was selected last, which is slot 0 after Initialization
                    // and after each hire.
                    Recruit(selectedUnit);
                }
                else if (hit.transform.name == "Exit")
                {
                    CloseWindow();
                }
                else if (hit.transform.name == "Back")
                {
                    // The flag must be set before CloseWindow, which reads and clears it.
                    isBack = true;
                    CloseWindow();
                }
            }
        }
  
    }

    /// <summary>
    /// Plays feedback on mouse press. Slot, Exit and Back hits play the click sound, and a Recruit
    /// hit plays a click or a locked sound depending on affordability.
    /// </summary>
    void SoundControl()
    {      
        ray = Camera.main.ScreenPointToRay(Input.mousePosition);
        if (Physics.Raycast(ray))
        {
            RaycastHit hit;
            if (Physics.Raycast(ray, out hit, 1500f))
            {
                if (hit.transform.name == "Unit1" ||
                    hit.transform.name == "Unit2" ||
                    hit.transform.name == "Unit3" ||
                    hit.transform.name == "Unit4" ||
                    hit.transform.name == "Unit5" ||
                    hit.transform.name == "Exit" ||
                    hit.transform.name == "Back")
                {
                    _soundManager.PlayClicked();
                }
                else if (hit.transform.name == "Recruit")//For Recruiting
                {
                    // Uses the same gold comparison as Recruit, so the sound matches whether the
                    // hire will go ahead.
                    RecruitSoundControl(selectedUnit);
                }
            }
        }
    }

    /// <summary>
    /// Hires candidate iUnit if gold covers the salary. It unlocks the class, counts achievements,
    /// deducts gold, registers the unit and fills the first free lobby slot. Outside the tutorial
    /// it then removes and records the name record. Finally it drops the candidate and refreshes
    /// the slots and the profile.
    /// </summary>
    void Recruit(int iUnit)
    {
		// When gold is below the salary nothing changes; only the locked sound from SoundControl
		// signals the refusal.
		if(GoldManager.Gold >= unitList[iUnit].Salary)
		{
			// Class Database
			BaseManager<ClassDatabaseManager>.Instance.UnlockClassDB((UnitEnum)unitList[iUnit].Id);

            // Achievements: Recruit characters
            BaseManager<AchievementManager>.Instance.AddAchievementCount("R1", 1);
            // Every hire increments the R1 to R3 counters; the name checks below add counters for
            // specific hidden units.
            BaseManager<AchievementManager>.Instance.AddAchievementCount("R2", 1);
            BaseManager<AchievementManager>.Instance.AddAchievementCount("R3", 1);

            // Achievements: Recruit Quins
            if (unitList[iUnit].UnitName.ToString().ToLower() == "quins")
            {
                // The stored names are upper case, so each check lower-cases the name before
                // comparing it with the lower-case literal.
                BaseManager<AchievementManager>.Instance.AddAchievementCount("R4", 1);
                // Achievements: Mission 11 Forest Lancer
                RecruitmentControl.isLancerRecruited = true;
            }

            // Achievements: Recruit Tybolt
            if (unitList[iUnit].UnitName.ToString().ToLower() == "tybolt")
            {
                BaseManager<AchievementManager>.Instance.AddAchievementCount("R5", 1);
                // Achievements: Mission 11 Forest Spearman
                RecruitmentControl.isSpearmanRecruited = true;
            }

            // Achievements: Recruit Adela
            if (unitList[iUnit].UnitName.ToString().ToLower() == "adela")
            {
                BaseManager<AchievementManager>.Instance.AddAchievementCount("R6", 1);
            }      
      
            // Achievements: Recruit Corthello
            if (unitList[iUnit].UnitName.ToString().ToLower() == "corthello")
            {
                BaseManager<AchievementManager>.Instance.AddAchievementCount("R7", 1);
            }

            // Achievements: Recruit Irvine
            if (unitList[iUnit].UnitName.ToString().ToLower() == "irvine")
            {
                BaseManager<AchievementManager>.Instance.AddAchievementCount("R8", 1);
            }

            // Achievements: Recruit Haerick
            if (unitList[iUnit].UnitName.ToString().ToLower() == "haerick")
            {
                BaseManager<AchievementManager>.Instance.AddAchievementCount("R17", 1);
            }

            // Achievements: Recruit Christabel
            if (unitList[iUnit].UnitName.ToString().ToLower() == "christabel")
            {
                BaseManager<AchievementManager>.Instance.AddAchievementCount("R9", 1);
            }

            // Achievements: Recruit Gustav
            if (unitList[iUnit].UnitName.ToString().ToLower() == "gustav")
            {
                BaseManager<AchievementManager>.Instance.AddAchievementCount("R10", 1);
            }
            
            // Achievements: Recruit Jeanne
            if (unitList[iUnit].UnitName.ToString().ToLower() == "jeanne")
            {
                BaseManager<AchievementManager>.Instance.AddAchievementCount("R11", 1);
            }

            // Achievements: Recruit Katrine
            if (unitList[iUnit].UnitName.ToString().ToLower() == "katrine")
            {
                BaseManager<AchievementManager>.Instance.AddAchievementCount("R12", 1);
            }

            // Achievements: Recruit Veizer
            if (unitList[iUnit].UnitName.ToString().ToLower() == "veizer")
            {
                BaseManager<AchievementManager>.Instance.AddAchievementCount("R14", 1);
            }      
                
            // Achievements: Recruit Malzahra
            if (unitList[iUnit].UnitName.ToString().ToLower() == "malzahra")
            {
                BaseManager<AchievementManager>.Instance.AddAchievementCount("R13", 1);
            }

            // Achievement: unique
            if (unitList[iUnit].Rarity == 3)
            {
                // Any rarity-3 hire also counts toward R15 and R16, in addition to a possible
                // name-specific counter.
                BaseManager<AchievementManager>.Instance.AddAchievementCount("R15", 1);
                BaseManager<AchievementManager>.Instance.AddAchievementCount("R16", 1);
            }
            

			// Gold is deducted before the unit is stored, and only after the affordability check
			// above.
			GoldManager.instance.DeductGold(unitList[iUnit].Salary);
			// The new unit's id is one more than PlayerManager's total recruited count, read just
			// before AddUnit.
			pkId = BaseManager<PlayerManager>.Instance.iTotalRecruitedUnits + 1;
            
            unitList[iUnit].PkId = pkId;
			
			BaseManager<PlayerManager>.Instance.AddUnit(unitList[iUnit]);
			
			int counter = 0;
			// Scans the lobby slots in order and gives the unit to the first slot that is unlocked
			// and empty, adding it to the battle units as well. When every slot is locked or full,
			// the unit is only stored in PlayerManager.
			foreach(GameObject go in lobbyUnits)
			{
				bool isLock = true;
				isLock = go.GetComponent<LobbyUnitManager>().isLock;
				if(isLock == false)
				{
					bool isEmpty = true;
					isEmpty = go.GetComponent<LobbyUnitManager>().isEmpty;					
					if(isEmpty)
					{
                        unitBattle.GetComponent<PlayerManager>().AddBattleUnit(unitList[iUnit]);
                        go.transform.parent.GetComponent<LobbyCharControl>().CharacterInitialization(true, false);
						break;
					}
					else
						counter++;
				}
			}

            // Name bookkeeping applies only outside the tutorial, since tutorial records come from
            // unitNameTutorial, which is never trimmed.
            if (!isGenTutorialUnits)
            {
                isRecruitUnitRemoved = true;
                int iUnitDetails = -1;
                string strName = string.Empty;
                int iCntDetails = 0;

                int arrUnitDetails = -1;
                string arrName = string.Empty;

                int iType = 0;

                //Get stored info
                iUnitDetails = (int)unitList[iUnit].UnitDetails;
                // Field 0 is the source list name and field 2 the record's original position,
                // which is what gets saved. The stored index is read from the Unit separately.
                string[] strAry = unitList[iUnit].UnitDetailsAry.Split('/');
                strName = strAry[0];
                iType = int.Parse(strAry[2]);

                // Counts earlier hires from the same list whose index was lower. Each of those
                // removed a record in front of this one, so this record now sits that many places
                // earlier.
                foreach (string strList in tempUnitDetAry)
                {
                    strAry = strList.Split('/');
                    arrName = strAry[0];
                    arrUnitDetails = int.Parse(strAry[1]);

                    if (arrName == strName)
                    {
                        // For example, with warriors at indices 0 and 1 of one list: hiring index
                        // 0 first leaves one earlier entry when index 1 is hired, so it is removed
                        // at 0. Hiring index 1 first counts nothing, so both removals use their
                        // own index.
                        if (arrUnitDetails < iUnitDetails)
                        {
                            iCntDetails++;
                        }
                    }
                }

                // Index 0 is never shifted, since no record can sit before it.
                if (iUnitDetails != 0)
                {
                    iUnitDetails -= iCntDetails;
                }

                // Removes the record from the live list and appends its original position to the
                // matching recorded list, which SaveTempData persists. Hidden-unit list names
                // match no case, so nothing is removed or recorded for them.
                switch (strName)
                {
                    case "unitNameKnightVillage":
                        //Add Parameter for Tmp Data
                        tempUnitDetAry.Add((string)unitList[iUnit].UnitDetailsAry);
                        //Remove unit name from list
                        unitNameKnightVillage.RemoveAt(iUnitDetails);
                        arrKnightVillRecruited.Add(iType);
                        break;
                    case "unitNameKnightForest":
                        //Add Parameter for Tmp Data
                        tempUnitDetAry.Add((string)unitList[iUnit].UnitDetailsAry);
                        //Remove unit name from list
                        unitNameKnightForest.RemoveAt(iUnitDetails);
                        arrKnightForrRecruited.Add(iType);
                        break;
                    case "unitNameKnightMountain":
                        //Add Parameter for Tmp Data
                        tempUnitDetAry.Add((string)unitList[iUnit].UnitDetailsAry);
                        //Remove unit name from list
                        unitNameKnightMountain.RemoveAt(iUnitDetails);
                        arrKnightMounRecruited.Add(iType);
                        break;
                    case "unitNameKnightCity":
                        //Add Parameter for Tmp Data
                        tempUnitDetAry.Add((string)unitList[iUnit].UnitDetailsAry);
                        //Remove unit name from list
                        unitNameKnightCity.RemoveAt(iUnitDetails);
                        arrKnightCityRecruited.Add(iType);
                        break;
//===============

                    case "unitNameWarriorVillage":
                        //Add Parameter for Tmp Data
                        tempUnitDetAry.Add((string)unitList[iUnit].UnitDetailsAry);
                        //Remove unit name from list
                        unitNameWarriorVillage.RemoveAt(iUnitDetails);
                        arrWarriorVillRecruited.Add(iType);
                        break;
                    case "unitNameWarriorForest":
                        //Add Parameter for Tmp Data
                        tempUnitDetAry.Add((string)unitList[iUnit].UnitDetailsAry);
                        //Remove unit name from list
                        unitNameWarriorForest.RemoveAt(iUnitDetails);
                        arrWarriorForrRecruited.Add(iType);
                        break;
                    case "unitNameWarriorMountain":
                        //Add Parameter for Tmp Data
                        tempUnitDetAry.Add((string)unitList[iUnit].UnitDetailsAry);
                        //Remove unit name from list
                        unitNameWarriorMountain.RemoveAt(iUnitDetails);
                        arrWarriorMounRecruited.Add(iType);
                        break;
                    case "unitNameWarriorCity":
                        //Add Parameter for Tmp Data
                        tempUnitDetAry.Add((string)unitList[iUnit].UnitDetailsAry);
                        //Remove unit name from list
                        unitNameWarriorCity.RemoveAt(iUnitDetails);
                        arrWarriorCityRecruited.Add(iType);
                        break;
//===============

                    case "unitNameThiefVillage":
                        //Add Parameter for Tmp Data
                        tempUnitDetAry.Add((string)unitList[iUnit].UnitDetailsAry);
                        //Remove unit name from list
                        unitNameThiefVillage.RemoveAt(iUnitDetails);
                        arrThiefVillRecruited.Add(iType);
                        break;
                    case "unitNameThiefForest":
                        //Add Parameter for Tmp Data
                        tempUnitDetAry.Add((string)unitList[iUnit].UnitDetailsAry);
                        //Remove unit name from list
                        unitNameThiefForest.RemoveAt(iUnitDetails);
                        arrThiefForrRecruited.Add(iType);
                        break;
                    case "unitNameThiefMountain":
                        //Add Parameter for Tmp Data
                        tempUnitDetAry.Add((string)unitList[iUnit].UnitDetailsAry);
                        //Remove unit name from list
                        unitNameThiefMountain.RemoveAt(iUnitDetails);
                        arrThiefMounRecruited.Add(iType);
                        break;
                    case "unitNameThiefCity":
                        //Add Parameter for Tmp Data
                        tempUnitDetAry.Add((string)unitList[iUnit].UnitDetailsAry);
                        //Remove unit name from list
                        unitNameThiefCity.RemoveAt(iUnitDetails);
                        arrThiefCityRecruited.Add(iType);
                        break;
//===============

                    case "unitNameArcherVillage":
                        //Add Parameter for Tmp Data
                        tempUnitDetAry.Add((string)unitList[iUnit].UnitDetailsAry);
                        //Remove unit name from list
                        unitNameArcherVillage.RemoveAt(iUnitDetails);
                        arrArcherVillRecruited.Add(iType);
                        break;
                    case "unitNameArcherForest":
                        //Add Parameter for Tmp Data
                        tempUnitDetAry.Add((string)unitList[iUnit].UnitDetailsAry);
                        //Remove unit name from list
                        unitNameArcherForest.RemoveAt(iUnitDetails);
                        arrArcherForrRecruited.Add(iType);
                        break;
                    case "unitNameArcherMountain":
                        //Add Parameter for Tmp Data
                        tempUnitDetAry.Add((string)unitList[iUnit].UnitDetailsAry);
                        //Remove unit name from list
                        unitNameArcherMountain.RemoveAt(iUnitDetails);
                        arrArcherMounRecruited.Add(iType);
                        break;
                    case "unitNameArcherCity":
                        //Add Parameter for Tmp Data
                        tempUnitDetAry.Add((string)unitList[iUnit].UnitDetailsAry);
                        //Remove unit name from list
                        unitNameArcherCity.RemoveAt(iUnitDetails);
                        arrArcherCityRecruited.Add(iType);
                        break;
//===============

                    case "unitNameMageVillage":
                        //Add Parameter for Tmp Data
                        tempUnitDetAry.Add((string)unitList[iUnit].UnitDetailsAry);
                        //Remove unit name from list
                        unitNameMageVillage.RemoveAt(iUnitDetails);
                        arrMageVillRecruited.Add(iType);
                        break;
                    case "unitNameMageForest":
                        //Add Parameter for Tmp Data
                        tempUnitDetAry.Add((string)unitList[iUnit].UnitDetailsAry);
                        //Remove unit name from list
                        unitNameMageForest.RemoveAt(iUnitDetails);
                        arrMageForrRecruited.Add(iType);
                        break;
                    case "unitNameMageMountain":
                        //Add Parameter for Tmp Data
                        tempUnitDetAry.Add((string)unitList[iUnit].UnitDetailsAry);
                        //Remove unit name from list
                        unitNameMageMountain.RemoveAt(iUnitDetails);
                        arrMageMounRecruited.Add(iType);
                        break;
                    case "unitNameMageCity":
                        //Add Parameter for Tmp Data
                        tempUnitDetAry.Add((string)unitList[iUnit].UnitDetailsAry);
                        //Remove unit name from list
                        unitNameMageCity.RemoveAt(iUnitDetails);
                        arrMageCityRecruited.Add(iType);
                        break;
                }

                // for unique C/Most
                int iUnitID = 0;
                iUnitID = unitList[iUnit].Id;
                // For rarity-3 hires the unique-found flag is cleared and EventUniqueCharManager
                // is told which class id was taken.
                if (unitList[iUnit].Rarity == 3)
                {
                    isUniCharacterFound = false;
                    EventUniqueCharManager.instance.DisableRecruitedUniCha(iUnitID);
                }
                // for unique end

                // for Remove unit
                unitList.RemoveAt(iUnit);
                // unitsFound, unitList and unitDialogue are trimmed at the same index so slot i
                // keeps matching across all three.
                unitsFound.RemoveAt(iUnit);
                unitDialogue.RemoveAt(iUnit);

                //Remove Recruit Unit
                recruitSearch.GetComponent<RecruitmentControl>().RemoveUnit(recruitmentPlace, iUnitID);
            }
            else
            {
                // Tutorial hires only drop the candidate; no name list or recorded position
                // changes.
                unitList.RemoveAt(iUnit);
                unitsFound.RemoveAt(iUnit);
                unitDialogue.RemoveAt(iUnit);
            }


			// Relabels the remaining candidates into the first slots in order and hides the rest;
			// slots still in use were already active.
			for (int i = 0; i < 5; i++)
			{
				if (i < unitList.Count)
				{
					_labelNameBar = units[i].transform.Find("Name").GetComponent<UILabel>();
					_labelNameBar.text = unitList[i].UnitName;

                    _spriteSymbolBar = units[i].transform.Find("Symbol").GetComponent<UISprite>();
                    _spriteSymbolBar.spriteName = _trainingSpriteEnum.ClassIcon[unitList[i].Id];
                    _spriteSymbolBar.MakePixelPerfect();
				}
				else
					units[i].SetActive(false);
			}
			// After the last hire the empty state is shown and Reset clears the batch, so the next
			// search starts from scratch.
			if(unitList.Count>0)
			{
				UpdateProfie(0);
				unitsParent.SetActive(true);
				unitProfile.SetActive(true);
				noUnits.SetActive(false);
			}
			else
			{
				unitsParent.SetActive(false);
				unitProfile.SetActive(false);
				noUnits.SetActive(true);
				Reset();
			}
			
	        // Selection goes back to slot 0, matching UpdateProfie(0) above.
	        selectedUnit = 0;
            pkId++;
        }

        
    }

    /// <summary>
    /// Plays the click sound if gold covers the candidate's salary and the locked sound otherwise.
    /// iUnit must be a valid index into unitList.
    /// </summary>
    void RecruitSoundControl(int iUnit)
    {
        if (GoldManager.Gold >= unitList[iUnit].Salary)
        {
            _soundManager.PlayClicked();
        }
        else
        {
            _soundManager.PlayLocked();
        }
    }

    /// <summary>
    /// Freezes scaled time while the panel is open; CloseWindow restores it unless the player goes
    /// back to the recruitment panel.
    /// </summary>
    void PauseTime()
    {
        Time.timeScale = 0;
    }

	/// <summary>
	/// Closes the panel. It moves the panel to a fixed position, restores input and the calendar
	/// popup flag, and either queues the recruitment panel (Back) or releases the tracked textures
	/// and resumes time. Either way the removals and candidates are saved before the object is
	/// deactivated.
	/// </summary>
	void CloseWindow()
	{
        // InitPosition on this object gets isDelay set alongside the move.
        base.transform.localPosition = new Vector3(-1500, -1500, 0);
        base.GetComponent<InitPosition>().isDelay = true;
        BaseManager<BlockInputControllerV2>.Instance.BackToNormal();
        _calendarManager.isPopUpExist = false;
        selectedUnit = 0;

        // Back keeps time paused and the atlas textures loaded, since the recruitment panel is
        // shown next.
        if (isBack)
        {
            BaseManager<PanelManager>.Instance.AddToPanelQueue(recruitment, BlockLayer.First);
            isBack = false;
        }
        else
        {
            // Dropping mainTexture on each tracked material lets the textures go; OnEnable assigns
            // them again on the next open.
            if (loadedMaterials != null)
            {
                foreach (Material mat in loadedMaterials)
                {
                    mat.mainTexture = null;
                }
                loadedMaterials.Clear();
            }
            // Time resumes only on a full exit, not when going back to the recruitment panel.
            Time.timeScale = 1;
        }
        // Runs on both paths, so the temp keys always hold the current positions and candidates
        // after the panel closes.
        SaveTempData(); 
        base.gameObject.SetActive(false); 
	}
	
	/// <summary>
	/// Clears the current batch: name counters, the hired-details list, days, selection, both
	/// availability flags, unitList, unitsFound and every parallel list. The next Initialization
	/// then generates from scratch.
	/// </summary>
	public void Reset()
	{
        iDialogueId = 0;
        iKnight = 0;
        iArcher = 0;
        iWarrior = 0;
        iMage = 0;
        iThief = 0;
        isUniCharacterFound = false;

        // Earlier hires no longer shift indices once the batch is gone, because the next batch
        // draws fresh indices from the trimmed lists.
        tempUnitDetAry.Clear();

		daysLeft = 0;
		selectedUnit = 0;
		// With both flags false, the next enable takes the generation path in Initialization.
		isAvailable = false;
        isRecruitmentAvail = false;

        unitList.Clear();
		unitsFound.Clear();
        unitSortingId.Clear();
		unitId.Clear();
		unitName.Clear();
		unitLevel.Clear();
		unitClass.Clear();
		unitStrength.Clear();
		unitStamine.Clear();
		unitIntelligence.Clear();
		unitAgility.Clear();
		unitSalary.Clear();
		unitDialogue.Clear();

        // On this single tutorial date, the tutorial flag is kept until the tutorial's list has been
        // shown (with its results step), so tutorial units can still be generated.
        if (!BaseManager<CalendarManager>.Instance.GetDateWithoutDays().Equals("1810 1 2") || TutorialDataManager.GetInstance().isTutorialRectResultShown)
        {
            isGenTutorialUnits = RecruitmentControl.isGenTutorialUnits = false;
        }
	}

    /// <summary>
    /// Writes each recorded-position list to its temp key as a slash-joined string, then the days,
    /// place, availability, found class ids and unique flag. LoadDataFromPrefs reads the position
    /// keys back when temp data exists.
    /// </summary>
    void SaveTempData()
    {
        string saveStr = string.Empty;
         
        // kinght ==============
        saveStr = string.Empty;
        // Joins the values with a trailing '/' that is trimmed below, so [5, 2] is stored as
        // "5/2".
        for (int i = 0; i < arrKnightVillRecruited.Count; i++)
        {
            saveStr = saveStr + arrKnightVillRecruited[i] + "/";
        }

        // An empty list writes nothing, so the key keeps whatever value it already held.
        if (saveStr != string.Empty)
        {
            saveStr = saveStr.Remove(saveStr.Length - 1);
            PreviewLabs.PlayerPrefs.SetString(_prefsName.TempRecNumKnightVill(), saveStr);
        }

        saveStr = string.Empty;
        for (int i = 0; i < arrKnightForrRecruited.Count; i++)
        {
            saveStr = saveStr + arrKnightForrRecruited[i] + "/";
        }

        if (saveStr != string.Empty)
        {
            saveStr = saveStr.Remove(saveStr.Length - 1);
            PreviewLabs.PlayerPrefs.SetString(_prefsName.TempRecNumKnightForr(), saveStr);
        }

        saveStr = string.Empty;
        for (int i = 0; i < arrKnightMounRecruited.Count; i++)
        {
            saveStr = saveStr + arrKnightMounRecruited[i] + "/";
        }

        if (saveStr != string.Empty)
        {
            saveStr = saveStr.Remove(saveStr.Length - 1);
            PreviewLabs.PlayerPrefs.SetString(_prefsName.TempRecNumKnightMoun(), saveStr);
        }

        saveStr = string.Empty;
        for (int i = 0; i < arrKnightCityRecruited.Count; i++)
        {
            saveStr = saveStr + arrKnightCityRecruited[i] + "/";
        }

        if (saveStr != string.Empty)
        {
            saveStr = saveStr.Remove(saveStr.Length - 1);
            PreviewLabs.PlayerPrefs.SetString(_prefsName.TempRecNumKnightCity(), saveStr);
        }

        // archer ==============
        saveStr = string.Empty;
        for (int i = 0; i < arrArcherVillRecruited.Count; i++)
        {
            saveStr = saveStr + arrArcherVillRecruited[i] + "/";
        }

        if (saveStr != string.Empty)
        {
            saveStr = saveStr.Remove(saveStr.Length - 1);
            PreviewLabs.PlayerPrefs.SetString(_prefsName.TempRecNumArcherVill(), saveStr);
        }

        saveStr = string.Empty;
        for (int i = 0; i < arrArcherForrRecruited.Count; i++)
        {
            saveStr = saveStr + arrArcherForrRecruited[i] + "/";
        }

        if (saveStr != string.Empty)
        {
            saveStr = saveStr.Remove(saveStr.Length - 1);
            PreviewLabs.PlayerPrefs.SetString(_prefsName.TempRecNumArcherForr(), saveStr);
        }

        saveStr = string.Empty;
        for (int i = 0; i < arrArcherMounRecruited.Count; i++)
        {
            saveStr = saveStr + arrArcherMounRecruited[i] + "/";
        }

        if (saveStr != string.Empty)
        {
            saveStr = saveStr.Remove(saveStr.Length - 1);
            PreviewLabs.PlayerPrefs.SetString(_prefsName.TempRecNumArcherMoun(), saveStr);
        }

        saveStr = string.Empty;
        for (int i = 0; i < arrArcherCityRecruited.Count; i++)
        {
            saveStr = saveStr + arrArcherCityRecruited[i] + "/";
        }

        if (saveStr != string.Empty)
        {
            saveStr = saveStr.Remove(saveStr.Length - 1);
            PreviewLabs.PlayerPrefs.SetString(_prefsName.TempRecNumArcherCity(), saveStr);
        }

        // warrior ==============
        saveStr = string.Empty;
        for (int i = 0; i < arrWarriorVillRecruited.Count; i++)
        {
            saveStr = saveStr + arrWarriorVillRecruited[i] + "/";
        }

        if (saveStr != string.Empty)
        {
            saveStr = saveStr.Remove(saveStr.Length - 1);
            PreviewLabs.PlayerPrefs.SetString(_prefsName.TempRecNumWarriorVill(), saveStr);
        }

        saveStr = string.Empty;
        for (int i = 0; i < arrWarriorForrRecruited.Count; i++)
        {
            saveStr = saveStr + arrWarriorForrRecruited[i] + "/";
        }

        if (saveStr != string.Empty)
        {
            saveStr = saveStr.Remove(saveStr.Length - 1);
            PreviewLabs.PlayerPrefs.SetString(_prefsName.TempRecNumWarriorForr(), saveStr);
        }

        saveStr = string.Empty;
        for (int i = 0; i < arrWarriorMounRecruited.Count; i++)
        {
            saveStr = saveStr + arrWarriorMounRecruited[i] + "/";
        }

        if (saveStr != string.Empty)
        {
            saveStr = saveStr.Remove(saveStr.Length - 1);
            PreviewLabs.PlayerPrefs.SetString(_prefsName.TempRecNumWarriorMoun(), saveStr);
        }

        saveStr = string.Empty;
        for (int i = 0; i < arrWarriorCityRecruited.Count; i++)
        {
            saveStr = saveStr + arrWarriorCityRecruited[i] + "/";
        }

        if (saveStr != string.Empty)
        {
            saveStr = saveStr.Remove(saveStr.Length - 1);
            PreviewLabs.PlayerPrefs.SetString(_prefsName.TempRecNumWarriorCity(), saveStr);
        }

        // Mage ==============
        saveStr = string.Empty;
        for (int i = 0; i < arrMageVillRecruited.Count; i++)
        {
            saveStr = saveStr + arrMageVillRecruited[i] + "/";
        }

        if (saveStr != string.Empty)
        {
            saveStr = saveStr.Remove(saveStr.Length - 1);
            PreviewLabs.PlayerPrefs.SetString(_prefsName.TempRecNumMageVill(), saveStr);
        }

        saveStr = string.Empty;
        for (int i = 0; i < arrMageForrRecruited.Count; i++)
        {
            saveStr = saveStr + arrMageForrRecruited[i] + "/";
        }

        if (saveStr != string.Empty)
        {
            saveStr = saveStr.Remove(saveStr.Length - 1);
            PreviewLabs.PlayerPrefs.SetString(_prefsName.TempRecNumMageForr(), saveStr);
        }

        saveStr = string.Empty;
        for (int i = 0; i < arrMageMounRecruited.Count; i++)
        {
            saveStr = saveStr + arrMageMounRecruited[i] + "/";
        }

        if (saveStr != string.Empty)
        {
            saveStr = saveStr.Remove(saveStr.Length - 1);
            PreviewLabs.PlayerPrefs.SetString(_prefsName.TempRecNumMageMoun(), saveStr);
        }

        saveStr = string.Empty;
        for (int i = 0; i < arrMageCityRecruited.Count; i++)
        {
            saveStr = saveStr + arrMageCityRecruited[i] + "/";
        }

        if (saveStr != string.Empty)
        {
            saveStr = saveStr.Remove(saveStr.Length - 1);
            PreviewLabs.PlayerPrefs.SetString(_prefsName.TempRecNumMageCity(), saveStr);
        }

        // Thief ==============
        saveStr = string.Empty;
        for (int i = 0; i < arrThiefVillRecruited.Count; i++)
        {
            saveStr = saveStr + arrThiefVillRecruited[i] + "/";
        }

        if (saveStr != string.Empty)
        {
            saveStr = saveStr.Remove(saveStr.Length - 1);
            PreviewLabs.PlayerPrefs.SetString(_prefsName.TempRecNumThiefVill(), saveStr);
        }

        saveStr = string.Empty;
        for (int i = 0; i < arrThiefForrRecruited.Count; i++)
        {
            saveStr = saveStr + arrThiefForrRecruited[i] + "/";
        }

        if (saveStr != string.Empty)
        {
            saveStr = saveStr.Remove(saveStr.Length - 1);
            PreviewLabs.PlayerPrefs.SetString(_prefsName.TempRecNumThiefForr(), saveStr);
        }

        saveStr = string.Empty;
        for (int i = 0; i < arrThiefMounRecruited.Count; i++)
        {
            saveStr = saveStr + arrThiefMounRecruited[i] + "/";
        }

        if (saveStr != string.Empty)
        {
            saveStr = saveStr.Remove(saveStr.Length - 1);
            PreviewLabs.PlayerPrefs.SetString(_prefsName.TempRecNumThiefMoun(), saveStr);
        }

        saveStr = string.Empty;
        for (int i = 0; i < arrThiefCityRecruited.Count; i++)
        {
            saveStr = saveStr + arrThiefCityRecruited[i] + "/";
        }

        if (saveStr != string.Empty)
        {
            saveStr = saveStr.Remove(saveStr.Length - 1);
            PreviewLabs.PlayerPrefs.SetString(_prefsName.TempRecNumThiefCity(), saveStr);
        }

        // Output
        PreviewLabs.PlayerPrefs.SetInt(_prefsName.TempRecDaysLeftRLC(), daysLeft);
        // Stores the place index, so a reload can restore which list and background apply.
        PreviewLabs.PlayerPrefs.SetInt(_prefsName.TempRecRecruitmentPlaceRLC(), recruitmentPlace);
        // Booleans are stored as 1 for true and 0 for false.
        PreviewLabs.PlayerPrefs.SetInt(_prefsName.TempRecIsAvailableRLC(), isAvailable ? 1 : 0);

        saveStr = string.Empty;

        // Saved in slot order. Unlike the position keys, this one is written even when empty, as
        // an empty string.
        for (int i = 0; i < unitsFound.Count; i++)
        {
            saveStr = saveStr + unitsFound[i] + "/";
        }

        if (saveStr != string.Empty)
        {
            saveStr = saveStr.Remove(saveStr.Length - 1);
        }

        PreviewLabs.PlayerPrefs.SetString(_prefsName.TempRecUnitsFoundRLC(), saveStr);
        // Stored as 1 or 0 alongside the found list, so the unique-character state is restored
        // together with the candidates.
        PreviewLabs.PlayerPrefs.SetInt(_prefsName.TempRecUniCharacterFound(), isUniCharacterFound ? 1 : 0);
    }
}
