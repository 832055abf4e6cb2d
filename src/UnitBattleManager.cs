/*
 * Runs one battle unit, on either the player or the enemy side, as a per-frame state machine. Init
 * must hand over the unit's ids, camera, knockback bounds and base attributes before Start runs.
 * Start then derives combat stats from Id, applies saved skill-tree bonuses to player-tagged units
 * or difficulty scaling to all others, and subscribes to pause and opening-animation events. Each
 * frame, Update picks the nearest opposing unit, checks whether the battle has ended and runs one
 * step of the current state; coroutines started by name, together with sprite callbacks, move the
 * unit to later states. Damage arrives through KnockBackPosition, which pushes the unit back by
 * tween and subtracts HP, while Release spawns projectiles that carry this unit's attack values.
 */
using UnityEngine;
using System.Collections;
using PlayerPrefs = PreviewLabs.PlayerPrefs;
using System.Collections.Generic;

/// <summary>
/// One instance sits on each unit GameObject, beside a PackedSprite and a BoxCollider fetched in
/// Start. Other units read and write its public fields directly, such as isDead, Max_Hp, currentHP,
/// P_Atk and isBeingBlast.
/// </summary>
public class UnitBattleManager : MonoBehaviour
{	
	/// <summary>
	/// Slot number that this unit passes as the attacker id when it hits. Values 1 to 5 index
	/// arrayEnemyId on the victim, and -1 skips the once-per-contact check.
	/// </summary>
	public int BattleId;
	public int Id;
	/// <summary>
	/// Sign of horizontal travel. Movement subtracts MovingSpeed*direction, so direction 1 walks
	/// toward negative x, while knockback adds knockBack for a positive direction and so pushes the
	/// unit the opposite way.
	/// </summary>
	public int direction = 1;
	/// <summary>
	/// Distance of the most recent knockback, recomputed on every hit in KnockBackPosition and
	/// never below 0 after the clamp there.
	/// </summary>
	public float knockBack = 15;
	private Transform _transform;
	/// <summary>
	/// These bounds clamp knockBackPost; Init overwrites both defaults.
	/// </summary>
	public float maxKnockBackLeft = -400;
	public float maxKnockBackRight = 400;
	/// <summary>
	/// Distance under which a ranged unit stops charging or holding and falls back to state 2,
	/// which then walks it into melee.
	/// </summary>
	private float changeToAttack = 160;
	/// <summary>
	/// Reused scratch array. Update and CompleteTweeningPosition fill it with the opposing side,
	/// while the heal and blast branches of state 6 fill it with this unit's own side.
	/// </summary>
	private GameObject[] goList;
	private GameObject[] goListPly;
	private GameObject[] goListEny;
	/// <summary>
	/// Coroutines, the sprite's animation-finish callback, KnockBackPosition and
	/// OnOpeningAnimationDone also change this value, not only Update.
	/// </summary>
	public int state;	// 0 - Idle, 1 - Attack , 2 - Move, 3 - Charge and Shoot(Archer, Magician), 6 - Special Support (Magician), 7 - ChargeLoop, 4 - KnockBack, 5 - Die
	/// <summary>
	/// Kept across frames and replaced only by a closer candidate or when the held unit is dead, so
	/// it can stay set after no opponents remain.
	/// </summary>
	private GameObject nearestOpponent;
	/// <summary>
	/// Refreshed only while the unit is in states 1, 2, 3 or 7; in states 1 and 2 it keeps its
	/// previous value when nearestOpponent is null.
	/// </summary>
	public float currentDistance;
	/// <summary>
	/// Set in Start; healers on the same side read it to compute HP percentages.
	/// </summary>
	public float Max_Hp; // Hp
	public float P_Atk; // Physical Attack
	public float P_Def; // Physical Defense
	private float M_Atk; // Magic Attack
	private float M_Def; // Magic Defense
	public float AtkRange; // Atk Range
	public float MovingSpeed; // Moving Speed
	/// <summary>
	/// Pushback strength passed to whoever this unit hits in melee and copied onto each projectile
	/// it fires.
	/// </summary>
	private float KnockBackPower; // Knock Back Power
	/// <summary>
	/// Subtracted from the incoming knockback power in KnockBackPosition; 0 for most ranged and
	/// magic Ids.
	/// </summary>
	private float KnockBackReduction; // Knock Back Reduction
	/// <summary>
	/// Tween duration in seconds for the current knockback. KnockBackPosition sets it, and
	/// WaitVictoryFinishKBAnim reuses it as a delay.
	/// </summary>
	private float KB_Speed;
	/// <summary>
	/// Percent chance, compared in GetCriticalRate against Random.Range(1, 100), which yields 1 to
	/// 99.
	/// </summary>
	private float CriticalRate;
	private float CriticalDmg;
	/// <summary>
	/// Frames between shots. Start converts it to holdTime at 0.0167 s per frame, so 90 gives about
	/// 1.5 s; a lower value means faster shooting.
	/// </summary>
	private float AttackSpeed; // Atk Sp/ Min;
	/// <summary>
	/// Delay used by WaitFinishHold. It normally equals holdTime, is set to 0.15 when a double shot
	/// triggers, and returns to holdTime on the next Release or whenever the shot is cancelled.
	/// </summary>
	public float currentHoldTime;
	public float holdTime = 3.0f;
	/// <summary>
	/// True while a WaitFinishHold coroutine is pending, so that state 3 starts it only once.
	/// </summary>
	private bool isHold;
	/// <summary>
	/// Set by WaitFinishHold so that the action block of state 6 runs once; that block clears it at
	/// its end.
	/// </summary>
	private bool isShoot;
	/// <summary>
	/// Result that WaitVictoryPopUp passes to BattleManager.BattleEnd.
	/// </summary>
	private bool isVictory;
	/// <summary>
	/// True from the start of a knockback until CompleteTweeningPosition or WaitFinishKnockbackAnim
	/// clears it. While set, OnAnimationFinish does not leave state 1, and state 4 only plays the
	/// animation.
	/// </summary>
	public bool isKnockBack;
	/// <summary>
	/// Public because healers, Blast targets and regen write it.
	/// </summary>
	public float currentHP;
	/// <summary>
	/// Makes the end-of-battle coroutine chain start only once per unit, even though the checks in
	/// Update run every frame.
	/// </summary>
	private bool isBattleEnd;
	/// <summary>
	/// One flag per attacker slot, five of them created in Start. A set flag blocks further damage
	/// from that slot until a completed knockback clears all of them.
	/// </summary>
	public List<bool> arrayEnemyId;
	public GameObject cam;
	public bool isPlayer;
	public float STR; // Str
	public float STA; // Sta
	public float INT; // Int
	public float AGI; // Agi
	/// <summary>
	/// Target x for the knockback tween, kept between maxKnockBackLeft and maxKnockBackRight.
	/// </summary>
	public float knockBackPost;
	public UIRoot uiRoot;
	/// <summary>
	/// Taken from UIRoot.manualHeight rather than Screen.height.
	/// </summary>
	private float screenHeight;
	private float screenWidth;
	/// <summary>
	/// Every state change must reset this to false so that the next state's one-shot animation or
	/// roll runs.
	/// </summary>
	private bool isPlaying; // Prevent animation repeating
	// For Healing Unit
	public float heelingPower = 10; 
	/// <summary>
	/// Heals cast over the whole battle. A heal is allowed while this is at most iHealCountCap, so
	/// counting from 0 a unit can cast up to eleven.
	/// </summary>
	public int iTotalHealCount;
	/// <summary>
	/// Heals in the current streak. After two, the next turn fires Release instead and resets the
	/// streak to 0.
	/// </summary>
	public int iHealCount;
	private int iHealCountCap = 10;
	/// <summary>
	/// Ally chosen by the most recent heal scan in state 6.
	/// </summary>
	private GameObject unitToBeHeal;
	// For Blast
	private float blastPerc = 1.2f; // 20% increase
	/// <summary>
	/// Set in Start for Ids 19 and 35, so that their first action is Blast rather than a heal; it
	/// also sends OnOpeningAnimationDone to state 6 instead of state 2.
	/// </summary>
	private bool isBlast;
	// Sprite element
	private PackedSprite sprite;
	private BoxCollider cldr; // Collider
	// Ratio for different screen
	private float iStdHeight = 768;
	private float iStdWidth = 1024;
	/// <summary>
	/// Scale factor of at least 1 for vertical effect offsets. It stays 1 when the UI height is at
	/// least 768; otherwise it is 768/height, so a height of 640 gives 1.2.
	/// </summary>
	private float iHeightRatio = 1;
	/// <summary>
	/// Scale for horizontal projectile offsets, applied when the screen width is at most 1024; a
	/// width of 800 gives 1.28.
	/// </summary>
	private float iWidthRatio = 1;
	/// <summary>
	/// Set on the receiving unit by Blast, so that one unit is boosted only once.
	/// </summary>
	public bool isBeingBlast;
	/// <summary>
	/// P_Atk as it stands at the end of Start. It is copied back into P_Atk whenever an attack or
	/// knockback ends, which removes the critical multiplier applied in state 1.
	/// </summary>
	private float basePhyAtk;
	/// <summary>
	/// Public so other code can see it. While true, the next Release skips the double-shot roll and
	/// restores the normal hold time.
	/// </summary>
	public bool isDoubleShot;
	public bool isDead;
	private bool isRangeAttack; // A flag to check whether current target is long range or not
	/// <summary>
	/// Compared with Random.Range(1, 100), so rolls 1 to 19 trigger: 19 chances out of 99.
	/// </summary>
	private int iDoubleShotProbablity = 20;
	/// <summary>
	/// Falls by 10 after each dodge, with a floor of 1, and rises by 5 after each hit taken, capped
	/// at iDodgeProbablityBase.
	/// </summary>
	public float iDodgeProbablity = 40; // Dodge Skill
	private float iDodgeProbablityBase = 40;
	// Dragoon regen
	private bool isRegenEnable;
	/// <summary>
	/// Frames between regen ticks, about one second at the 60 fps target set in Awake.
	/// </summary>
	private int iRegenFrameRate = 60;
	/// <summary>
	/// Shared by two regen paths: Id 43 uses 8% of Max_Hp per tick, and Id 41 uses an amount
	/// derived from each clash.
	/// </summary>
	private float fRegenHpValue;
	private int iRegenCount;
	/// <summary>
	/// Slash-separated upgrade choices read from PlayerPrefs; Start parses the first five entries
	/// of each.
	/// </summary>
	private string[] strSplitUpgradeKnight;
	private string[] strSplitUpgradeWarrior;
	private string[] strSplitUpgradeThief;
	private string[] strSplitUpgradeArcher;
	private string[] strSplitUpgradeMagician;
	/// <summary>
	/// One choice per tier: 1 or 2 selects one of two bonuses, and any other number selects none.
	/// </summary>
	private int[] iUpgradeKnight = new int[5];
	private int[] iUpgradeWarrior = new int[5];
	private int[] iUpgradeThief = new int[5];
	private int[] iUpgradeArcher = new int[5];
	private int[] iUpgradeMagician = new int[5];
	/// <summary>
	/// Bonus multipliers start at 1 and grow by addition, so two +0.1 picks give 1.2.
	/// </summary>
	private float Max_Hp_Bonus = 1;
	private float P_Atk_Bonus = 1;
	private float P_Def_Bonus = 1;
	private float M_Atk_Bonus = 1;
	private float M_Def_Bonus = 1;
	private float AtkRange_Bonus = 1;
	private float MovingSpeed_Bonus = 1;
	private float KnockBackPower_Bonus = 1;
	private float KnockBackReduction_Bonus = 1;
	private float CriticalRate_Bonus = 1;
	private float CriticalDmg_Bonus = 1;
	/// <summary>
	/// Unlike the other bonuses, this starts at 0 because it is applied as holdTime *= (1 - bonus);
	/// picks of 0.1 and 0.2 leave 0.7 of the hold time.
	/// </summary>
	private float AttackSpeed_Bonus;
	/// <summary>
	/// All five strings are filled from PlayerPrefs only for player-tagged units; for other units
	/// they stay empty and are never parsed.
	/// </summary>
	private string strUpgradeKnight = string.Empty;
	private string strUpgradeWarrior = string.Empty;
	private string strUpgradeThief = string.Empty;
	private string strUpgradeArcher = string.Empty;
	private string strUpgradeMagician = string.Empty;
	// Active skill flag
	private bool isSpecialAbilityEna;
	// High jump preset or Flying
	private const float fHighJumpHeight = 70f;
	// Knockback Tween Id (Which can be used to terminate the particular tween)
	private int iKnockBackId = -1;
	// Fade Out Tween Id (Which can be used to terminate the particular tween)
	public int iFadeOutId = -1;
	/// <summary>
	/// Distance that splits moving (state 2) from melee attack (state 1). Start raises it to 156
	/// for Id 63.
	/// </summary>
	private int iAtkStateRange = 150;
	
	/// <summary>
	/// Supplies the PlayerPrefs keys for the five upgrade strings.
	/// </summary>
	PrefsName _prefsName = new PrefsName();
	/// <summary>
	/// Resolved once, when the field is initialised; plays clash, hit, arrow and fireball sounds.
	/// </summary>
	SoundManager _soundManager = SoundManager.GetInstance();

	/* Class Tag */
	private string playerTag = "Player";
	/// <summary>
	/// Each side finds its opponents by the other side's tag. A dying unit is retagged Untagged,
	/// which drops it from every scan.
	/// </summary>
	private string enemyTag = "Enemy";
		
	/* Class Type */
	public ClassType classType;
	
	/// <summary>
	/// Set while ResetOnTriggerEnter is pending, so that state 1 schedules it only once.
	/// </summary>
	public bool isResetTriggerEnter;
	/// <summary>
	/// Opponent from the most recent trigger contact.
	/// </summary>
	private UnitBattleManager _nbm;
	/// <summary>
	/// When true, Update skips all logic; OnPauseGame never changes it for dead units.
	/// </summary>
	private bool isPauseGame;
	/// <summary>
	/// Template cloned for projectiles and effect sprites. Release gives projectile clones the
	/// shooter's tag, which is why tag scans also skip objects named GlobalObj(Clone).
	/// </summary>
	public Transform prefabGlobalObject;
	
	/// <summary>
	/// Runs before Init. Setting state 0 leaves the unit idling until OnOpeningAnimationDone moves
	/// it on.
	/// </summary>
	void Awake () 
	{
		// The 0.0167 s per frame used for holdTime and the 60-frame regen interval both match this
		// rate.
		Application.targetFrameRate = 60;
		_transform = transform;
		state = 0;
	}
	
	/// <summary>
	/// Must be called after instantiation and before the first frame, because Start reads uiRoot,
	/// cam, Id, classType and STR/STA/INT/AGI as set here.
	/// </summary>
	public void Init (int iBattleId, int iId, int iDirection, GameObject goCam, Transform trnsPrefGloObj, float fMaxKbLeft, float fMaxKbRight, bool isPly, UIRoot uiRt, ClassType cType, float fSTR, float fSTA, float fINT, float fAGI)
	{
		BattleId = iBattleId;
		Id = iId;
		direction = iDirection;
		cam = goCam;
		prefabGlobalObject = trnsPrefGloObj;
		maxKnockBackLeft = fMaxKbLeft;
		maxKnockBackRight = fMaxKbRight;
		isPlayer = isPly;
		uiRoot = uiRt;
		classType = cType;
		STR = fSTR;
		STA = fSTA;
		INT = fINT;
		AGI = fAGI;
	}
		
	/// <summary>
	/// Caches components and subscribes to events, then derives stats in three passes: per-Id base
	/// formulas, then skill-tree bonuses for player-tagged units or difficulty scaling for others,
	/// then derived values such as heal power, the critical-free base attack and starting HP.
	/// </summary>
	void Start () 
	{
		// Removed again in OnDestroy.
		BaseManager<PauseGameManager>.Instance.OnPauseGame += OnPauseGame;
		
		screenWidth = Screen.width;
		// Needs uiRoot from Init; a null uiRoot throws here before any stats are set.
		screenHeight = uiRoot.manualHeight;
		
		if (screenHeight < iStdHeight) {
			iHeightRatio = iStdHeight/screenHeight;
		}
		
		if (screenWidth <= iStdWidth) {
			iWidthRatio = iStdWidth/screenWidth;
		}
		
		sprite = GetComponent<PackedSprite>();
		// The sprite renders through the camera handed to Init.
		sprite.RenderCamera = cam.camera;
		// On resize, the sprite library calls ChangeSizeDelegate to refit the collider. When an
		// animation ends it calls OnAnimationFinish, which moves the unit out of attack and charge
		// states.
		sprite.SetSpriteResizedDelegate(ChangeSizeDelegate);
		sprite.SetAnimCompleteDelegate(OnAnimationFinish);
				
		cldr = GetComponent<BoxCollider>();
		
		arrayEnemyId = new List<bool>();
		for (int i = 0; i < 5; i++) { // 5 = Batallon Size
			// Indexes 0 to 4 correspond to attacker BattleIds 1 to 5.
			arrayEnemyId.Add(false);
		}
		
		// Register event
		if (Id != 19 || Id != 35) {
			// OnOpeningAnimationDone starts the unit walking, or sends blast units to state 6,
			// once the intro finishes.
			LoadingController.GetInstance().OnOpeningAnimationDone += OnOpeningAnimationDone;
		}

		// Special Init
		switch (Id) {
			case 0:
			case 59:
				// AtkRange 0 marks a melee unit: state 2 walks it until it is within
				// iAtkStateRange, then switches to state 1.
				AtkRange = 0;
		        MovingSpeed = 132;
		        // Example: STA 10 gives 4*10+20 = 60, and the +10% below raises it to 66.
		        Max_Hp = (STA * 4) + 20; // HP = Sta * 4 + 20
		        P_Atk = STR * 2; // Phy Atk = Str * 2
		        P_Def = AGI * 0.5f; // Phy Def = Agi * 0.5
				M_Def = INT * 0.2f; // Mag Def = Int * 0.2
		        KnockBackPower = 180;
		        // Example: AGI 20 gives a reduction of 60, so a 180-power hit pushes this unit
		        // about 120 units, plus or minus the random spread.
		        KnockBackReduction = AGI + 40;
				CriticalRate = 10;
				CriticalDmg = 1.5f;
				Max_Hp *= 1.1f; // Hp +10%
				break;
			case 1:
			case 20:
			case 57:
			case 61:
				AtkRange = 0;
		        MovingSpeed = 132;
		        Max_Hp = (STA * 4) + 20; // HP = Sta * 4 + 20
		        P_Atk = STR * 2; // Phy Atk = Str * 2
		        P_Def = AGI * 0.5f; // Phy Def = Agi * 0.5
				M_Def = INT * 0.5f; // Mag Def = Int * 0.5
		        KnockBackPower = 180;
		        KnockBackReduction = AGI + 40;
				CriticalRate = 10;
				CriticalDmg = 1.5f;
				Max_Hp *= 1.15f; // Hp +15%
				break;
			case 2:
			case 21:
			case 47: // Iron Bull
			case 48: // Lignum Golem
			case 49: // Lapis Golem
			case 50: // Odium Golem
			case 51: // Wall Gorilla
			case 52: // Furious Mantis
				AtkRange = 0;
		        MovingSpeed = 138;
		        Max_Hp = (STA * 4) + 20; // HP = Sta * 4 + 20
		        P_Atk = STR * 2; // Phy Atk = Str * 2
		        P_Def = AGI * 0.5f; // Phy Def = Agi * 0.5
				M_Def = INT * 0.5f; // Mag Def = Int * 0.5
		        KnockBackPower = 180;
		        KnockBackReduction = AGI + 40;
				CriticalRate = 10;
				CriticalDmg = 1.5f;
				Max_Hp *= 1.15f; // HP +15%
				P_Atk *= 1.1f; // Phy Atk +10%
				// Flat bonus added after the base speed, so 138 becomes 186.
				MovingSpeed += 48; // MovingSpeed + 48
				break;
			case 3:
			case 56:
			case 62:
				AtkRange = 0;
		        MovingSpeed = 147;
		        Max_Hp = (STA * 4) + 20; // HP = Sta * 4 + 20
		        P_Atk = STR * 2; // Phy Atk = Str * 2
		        P_Def = AGI * 0.8f; // Phy Def = Agi * 0.8
		        KnockBackPower = 180;
		        KnockBackReduction = AGI * 0.5f;
				CriticalRate = 10;
				CriticalDmg = 1.5f;
				P_Atk *=1.1f; // Phy Atk + 10%
				break;
			case 4:
			case 22:
				AtkRange = 0;
		        MovingSpeed = 147;
		        Max_Hp = (STA * 4) + 20; // HP = Sta * 4 + 20
		        P_Atk = STR * 2; // Phy Atk = Str * 2
		        P_Def = AGI * 0.8f; // Phy Def = Agi * 0.8
		        KnockBackPower = 180;
		        KnockBackReduction = AGI * 0.5f;
				CriticalRate = 10;
				CriticalDmg = 1.5f;				
				P_Atk *= 1.1f; // Phy Atk +10%
				P_Def *= 1.05f; // Phy Def +5%
				Max_Hp *= 1.05f; // HP +5%
				break;
			case 5:
			case 23:
				AtkRange = 0;
		        MovingSpeed = 147;
		        Max_Hp = (STA * 4) + 20; // HP = Sta * 4 + 20
		        P_Atk = STR * 2; // Phy Atk = Str * 2
		        P_Def = AGI * 0.8f; // Phy Def = Agi * 0.8
		        KnockBackPower = 180;
		        KnockBackReduction = AGI * 0.5f;
				CriticalRate = 10;
				CriticalDmg = 1.5f;
				P_Atk *= 1.15f; // Phy Atk +15%
				P_Def *= 1.1f; // Phy Def +10%
				Max_Hp *= 1.1f; // HP +10%
				MovingSpeed += 48; // MovingSpeed + 48
				break;
			case 6:
			case 24:
				AtkRange = 0;
		        MovingSpeed = 147;
		        Max_Hp = (STA * 4) + 20; // HP = Sta * 4 + 20
		        P_Atk = STR * 2; // Phy Atk = Str * 2
		        P_Def = AGI * 0.8f; // Phy Def = Agi * 0.8
		        KnockBackPower = 180;
		        KnockBackReduction = AGI * 0.5f;
				CriticalRate = 10;
				CriticalDmg = 1.5f;
				P_Atk *= 1.1f; // Phy Atk +10%
				CriticalRate += 10; // CritRate + 10%
				KnockBackPower *= 1.05f;
				break;
			case 7:
			case 25:
				AtkRange = 0;
		        MovingSpeed = 147;
		        Max_Hp = (STA * 4) + 20; // HP = Sta * 4 + 20
		        P_Atk = STR * 2; // Phy Atk = Str * 2
		        P_Def = AGI * 0.8f; // Phy Def = Agi * 0.8
		        KnockBackPower = 180;
		        KnockBackReduction = AGI * 0.5f;
				CriticalRate = 10;
				CriticalDmg = 1.5f;
				P_Atk *= 1.2f; // Phy Atk +20%
				CriticalRate += 20; // CritRate + 20%
				KnockBackPower *= 1.1f; // KB Power +10%
				MovingSpeed += 54; // MovingSpeed + 54
				break;
			case 8:
			case 26:
				AtkRange = 0;
		        MovingSpeed = 150;
		        Max_Hp = (STA * 4) + 20; // HP = Sta * 4 + 20
		        P_Atk = STR * 2; // Phy Atk = Str * 2
		        P_Def = AGI * 0.6f; // Phy Def = Agi * 0.6
		        KnockBackPower = 180;
		        KnockBackReduction = AGI * 0.25f;
				// Example: AGI 50 gives 10 + 1 = 11, and the +15 below makes it 26.
				CriticalRate = 10f + AGI * 0.02f; // CritRate = 10 + 0.02 x Agi
				CriticalDmg = 1.5f;
				P_Atk *= 1.2f; // Phy Atk +20%
				CriticalRate += 15; // CritRate + 15%
				CriticalDmg += 0.2F; // CritDmg + 0.2
				break;
			case 9:
			case 27:
				AtkRange = 0;
		        MovingSpeed = 153;
		        Max_Hp = (STA * 4) + 20; // HP = Sta * 4 + 20
		        P_Atk = STR * 2; // Phy Atk = Str * 2
		        P_Def = AGI * 0.6f; // Phy Def = Agi * 0.6
		        KnockBackPower = 180;
		        KnockBackReduction = AGI * 0.25f;
				CriticalRate = 10f + AGI * 0.02f; // CritRate = 10 + 0.02 x Agi
				CriticalDmg = 1.5f;
				P_Atk *= 1.4f; // Phy Atk +40%
				Max_Hp *= 1.1f; // HP +10%
				CriticalRate += 30; // CritRate + 30%
				CriticalDmg += 0.3F; // CritDmg + 0.3
				break;
			case 10:
			case 53:
			case 54:
				// A nonzero AtkRange sends this unit through the ranged branch of state 2, which
				// moves it to charging between changeToAttack and AtkRange.
				AtkRange = 390;
		        MovingSpeed = 162;
		        Max_Hp = (STA * 3) + 20; // HP = Sta * 3 + 20
		        P_Atk = STR + AGI; // Phy Atk = Str + Agi
		        P_Def = AGI * 0.4f; // Phy Def = Agi * 0.4
		        KnockBackPower = 90;
				CriticalRate = 10;
				CriticalDmg = 1.5f;
				// 90 frames becomes a hold time of about 1.5 s at the end of this switch.
				AttackSpeed = 90;
				break;
			case 11:
			case 28:
				AtkRange = 385;
		        MovingSpeed = 150;
		        Max_Hp = (STA * 3) + 20; // HP = Sta * 3 + 20
		        P_Atk = (STR * 0.8f) + (AGI * 1.2f); // Phy Atk = (Str * 0.8) + (Agi * 1.2)
		        P_Def = AGI * 0.5f; // Phy Def = Agi * 0.5
		        KnockBackPower = 90;
				CriticalRate = 10;
				CriticalDmg = 1.5f;
				AttackSpeed = 90;
				// 72 frames, a hold time of about 1.2 s.
				AttackSpeed *= 0.8f; // AtkSpeed = + 20%
				break;
			case 12:
			case 29:
				AtkRange = 392;
		        MovingSpeed = 150;
		        Max_Hp = (STA * 3) + 20; // HP = Sta * 3 + 20
		        P_Atk = (STR * 0.8f) + (AGI * 1.2f); // Phy Atk = (Str * 0.8) + (Agi * 1.2)
		        P_Def = AGI * 0.5f; // Phy Def = Agi * 0.5
		        KnockBackPower = 90;
				CriticalRate = 10;
				CriticalDmg = 1.5f;
				AttackSpeed = 90;
				// 392 * 1.2 = 470.4.
				AtkRange *= 1.2f; // AtkRange = 392 * 1.2f
				CriticalRate += 20; // CritRate + 20%
				KnockBackPower *= 1.1f; // KB Power +10%
				P_Atk *= 1.1f; // Phy Atk +10%
				break;
			case 13:
			case 30:
				AtkRange = 400;
		        MovingSpeed = 150;
		        Max_Hp = (STA * 3) + 20; // HP = Sta * 3 + 20
		        P_Atk = (STR * 0.8f) + (AGI * 1.2f); // Phy Atk = (Str * 0.8) + (Agi * 1.2)
		        P_Def = AGI * 0.5f; // Phy Def = Agi * 0.5
		        KnockBackPower = 90;
				CriticalRate = 10;
				CriticalDmg = 1.5f;
				AttackSpeed = 90;
				// 400 * 1.4 = 560.
				AtkRange *= 1.4f; // AtkRange = 400 * 1.4f
				CriticalRate += 30; // CritRate + 30%
				CriticalDmg += 0.3f; // CritDmg + 0.3
				KnockBackPower *= 1.2f; // KB Power +20%
				P_Atk *= 1.2f; // Phy Atk +20%
				break;
			case 14:
			case 31:
				AtkRange = 388;
			    MovingSpeed = 150;
			    Max_Hp = (STA * 3) + 20; // HP = Sta * 3 + 20
			    P_Atk = (STR * 0.8f) + (AGI * 1.2f); // Phy Atk = (Str * 0.8) + (Agi * 1.2)
			    P_Def = AGI * 0.5f; // Phy Def = Agi * 0.5
			    KnockBackPower = 90;
				CriticalRate = 10;
				CriticalDmg = 1.5f;
				AttackSpeed = 90;
				// 63 frames, a hold time of about 1.05 s.
				AttackSpeed *= 0.7f; // AtkSpeed = + 30%
				P_Atk *= 1.1f; // Phy Atk +10%
				break;
			case 15:
			case 55:
			case 60:
				AtkRange = 300;
		        MovingSpeed = 138;
		        Max_Hp = (STA * 3) + 20; // HP = Sta * 3 + 20
		        P_Atk = STR * 0.5f; // Phy Atk = Str * 0.5
		        P_Def = AGI * 0.5f; // Phy Def = Agi * 0.5
		        M_Atk = INT * 2; // Mag Atk = Int * 2
		        M_Def = INT * 0.6f; // Mag Def = Int * 0.6
		        KnockBackPower = 90;
		        // A zero reduction means incoming hits push this unit by the attacker's full
		        // knockback power, plus or minus the random spread.
		        KnockBackReduction = 0;
				CriticalRate = 10;
				CriticalDmg = 1.5f;
				AttackSpeed = 110;
				M_Atk *= 1.1f; // Mag Atk = Int * 2 * 1.1f
				break;
			case 16:
			case 32:
			case 58:
				AtkRange = 300;
		        MovingSpeed = 138;
		        Max_Hp = (STA * 3) + 20; // HP = Sta * 3 + 20
		        P_Atk = STR * 0.5f; // Phy Atk = Str * 0.5
		        P_Def = AGI * 0.5f; // Phy Def = Agi * 0.5
		        M_Atk = INT * 2; // Mag Atk = Int * 2
		        M_Def = INT * 0.6f; // Mag Def = Int * 0.6
		        KnockBackPower = 90;
		        KnockBackReduction = 0;
				CriticalRate = 10;
				CriticalDmg = 1.5f;
				AttackSpeed = 110;
				M_Atk *= 1.15f; // Mag Atk = Int * 2 * 1.15f
				AtkRange *= 1.1f; // Atk Range = 300 * 1.1f
				break;
			case 17:
			case 33:
				AtkRange = 420;
		        MovingSpeed = 138;
		        Max_Hp = (STA * 3) + 20; // HP = Sta * 3 + 20
		        P_Atk = STR * 0.5f; // Phy Atk = Str * 0.5
		        P_Def = AGI * 0.5f; // Phy Def = Agi * 0.5
		        M_Atk = INT; // Mag Atk = Int
		        M_Def = INT * 0.6f; // Mag Def = Int * 0.6
		        KnockBackPower = 90;
				CriticalRate = 10;
				CriticalDmg = 1.5f;
				AttackSpeed = 110;
				break;
			case 18:
			case 34:
				AtkRange = 420;
		        MovingSpeed = 138;
		        Max_Hp = (STA * 3) + 20; // HP = Sta * 3 + 20
		        P_Atk = STR * 0.5f; // Phy Atk = Str * 0.5
		        P_Def = AGI * 0.5f; // Phy Def = Agi * 0.5
		        M_Atk = INT * 2; // Mag Atk = Int * 2
		        M_Def = INT * 0.6f; // Mag Def = Int * 0.6
		        KnockBackPower = 90;
				CriticalRate = 10;
				CriticalDmg = 1.5f;
				AttackSpeed = 110;
				Max_Hp *= 1.2f; // HP +20%
				AtkRange *= 1.15f; // Atk Range = 420 * 1.15
				break;
			case 19:	// Cleric
			case 35:	// Archmage
				isBlast = true;
				isShoot = true; // To avoid Handle Attack Animation
				isPlaying = false;
				// For this Id, M_Atk also drives healing, because heelingPower = M_Atk * 2 at the
				// end of Start.
				AtkRange = 420;
			    MovingSpeed = 138;
			    Max_Hp = (STA * 3) + 20; // HP = Sta * 3 + 20
			    P_Atk = STR * 0.5f; // Phy Atk = Str * 0.5
			    P_Def = AGI * 0.5f; // Phy Def = Agi * 0.5
			    // Example: INT 20 gives M_Atk 24, which yields a heal of 48 per cast.
			    M_Atk = INT * 1.2f; // Mag Atk = Int * 1.2
			    M_Def = INT * 0.6f; // Mag Def = Int * 0.6
			    KnockBackPower = 90;
				CriticalRate = 10;
				CriticalDmg = 1.5f;
				AttackSpeed = 110;
				break;
			case 36:
				AtkRange = 0;
		        MovingSpeed = 138;
		        Max_Hp = (STA * 4) + 20; // HP = Sta * 4 + 20
		        P_Atk = (STR * 0.5f) + (INT * 1.8f); // Phy Atk = (Str * 0.5) + (Int * 1.8)
		        M_Atk = INT * 1.8f; // Mag Atk = Int * 1.8
		        P_Def = AGI * 0.8f; // Phy Def = Agi * 0.8
		        M_Def = INT * 0.6f; // Mag Def = Int * 0.6
		        KnockBackPower = 180;
		        KnockBackReduction = AGI * 0.5f;
				CriticalRate = 10;
				CriticalDmg = 1.5f;
				break;
			case 39:
				AtkRange = 0;
		        MovingSpeed = 138;
		        Max_Hp = (STA * 4) + 20; // HP = Sta * 4 + 20
		        P_Atk = STR * 2; // Phy Atk = Str * 2
		        P_Def = AGI * 0.6f; // Phy Def = Agi * 0.6
		        KnockBackPower = 180;
		        KnockBackReduction = AGI * 0.25f;
				CriticalRate = 10f + AGI * 0.02f; // CritRate = 10 + 0.02 x Agi
				CriticalDmg = 1.5f;
				P_Atk *= 1.4f; // Phy Atk +40%
				Max_Hp *= 1.1f; // HP +10%
				CriticalRate += 30; // CritRate + 30%
				CriticalDmg += 0.3F; // CritDmg + 0.3
				MovingSpeed += 12; // MovingSpeed + 12
				break;
			case 37:
				AtkRange = 0;
		        MovingSpeed = 138;
		        Max_Hp = (STA * 4) + 20; // HP = Sta * 4 + 20
		        P_Atk = STR * 2; // Phy Atk = Str * 2
		        P_Def = AGI * 1; // Phy Def = Agi * 1
		        KnockBackPower = 190;
		        KnockBackReduction = AGI;
				CriticalRate = 10;
				CriticalDmg = 1.5f;
				Max_Hp *= 1.1f; // HP +10%
				P_Atk *= 1.1f; // Phy Atk +10%
				break;
			case 40:
				AtkRange = 0;
		        MovingSpeed = 138;
		        Max_Hp = (STA * 4) + 20; // HP = Sta * 4 + 20
		        P_Atk = STR * 1; // Phy Atk = Str * 1
		        P_Def = AGI * 1.5f; // Phy Def = Agi * 1.5
				M_Def = INT * 1.5f; // Mag Def = Int * 1.5
		        KnockBackPower = 180;
		        KnockBackReduction = AGI + 40;
				CriticalRate = 10;
				CriticalDmg = 1.5f;
				Max_Hp *= 1.3f; // HP +30%
				break;
			case 38:
				AtkRange = 380;
			    MovingSpeed = 138;
			    Max_Hp = (STA * 3) + 20; // HP = Sta * 3 + 20
			    P_Atk = (STR * 0.8f) + (AGI * 1.2f); // Phy Atk = (Str * 0.8) + (Agi * 1.2)
			    P_Def = AGI * 0.5f; // Phy Def = Agi * 0.5
			    KnockBackPower = 90;
				CriticalRate = 10;
				CriticalDmg = 1.5f;
				AttackSpeed = 90;
				AttackSpeed *= 0.6f; // AtkSpeed = + 40%
				CriticalRate += 20; // CritRate + 20%
				CriticalDmg += 0.2f; // CritDmg + 0.2
				break;
			case 63:
				// Zero speed keeps the unit in place. With no speed, the knockback and death paths
				// skip the position tween, and KnockBackPosition gives this Id no knockback at
				// all.
				AtkRange = 1000;
		        MovingSpeed = 0;
		        Max_Hp = (STA * 5) + 20; // HP = Sta * 5 + 20
		        P_Atk = STR * 2; // Phy Atk = Str * 2
		        P_Def = AGI * 1; // Phy Def = Agi * 1
		        M_Atk = INT * 2; // Mag Atk = Int * 2
		        M_Def = INT * 1; // Mag Def = Int * 1
		        KnockBackPower = 300;
		        KnockBackReduction = 1000;
				CriticalRate = 10;
				CriticalDmg = 1.5f;
				AttackSpeed = 110;
				// A slightly wider melee switch distance than the default 150.
				iAtkStateRange = 156;
				break;	
			case 41:	// Obsidian Knight
				AtkRange = 0;
		        MovingSpeed = 132;
		        Max_Hp = (STA * 4) + 20; // HP = Sta * 4 + 20
		        P_Atk = STR * 2; // Phy Atk = Str * 2
		        P_Def = AGI * 0.5f; // Phy Def = Agi * 0.5
				M_Def = INT * 0.2f; // Mag Def = Int * 0.2
		        KnockBackPower = 180;
		        KnockBackReduction = AGI + 40;
				CriticalRate = 10;
				CriticalDmg = 1.5f;
				Max_Hp *= 1.1f; // Hp +10%
				M_Def *= 1.3f; // Mag Def +30%
				break;
			case 43:
				AtkRange = 0;
		        MovingSpeed = 147;
		        Max_Hp = (STA * 4) + 20; // HP = Sta * 4 + 20
		        P_Atk = STR * 2; // Phy Atk = Str * 2
		        P_Def = AGI * 0.8f; // Phy Def = Agi * 0.8
		        KnockBackPower = 180;
		        KnockBackReduction = AGI * 0.5f;
				CriticalRate = 10;
				CriticalDmg = 1.5f;
				P_Atk *= 1.3f; // Phy Atk = STR * 2 * 1.3
				P_Def *= 1.2f; // Phy Def = AGI * 0.8 * 1.2
				Max_Hp *= 1.3f; // HP = (STA * 4 + 20) * 1.3
				break;
			case 42:
				AtkRange = 300;
		        MovingSpeed = 138;
		        Max_Hp = (STA * 3) + 20; // HP = Sta * 3 + 20
		        P_Atk = STR * 0.5f; // Phy Atk = Str * 0.5
		        P_Def = AGI * 0.5f; // Phy Def = Agi * 0.5
		        M_Atk = INT * 2; // Mag Atk = Int * 2
		        M_Def = INT * 0.6f; // Mag Def = Int * 0.6
		        KnockBackPower = 90;
		        KnockBackReduction = 0;
				CriticalRate = 10;
				CriticalDmg = 1.5f;
				AttackSpeed = 110;
				M_Atk *= 1.3f; // Mag Atk = Int * 2 * 1.3f
				CriticalRate += 10; // CritRate + 10%
				break;
			case 45:
				AtkRange = 390;
		        MovingSpeed = 156;
		        Max_Hp = (STA * 3) + 20; // HP = Sta * 3 + 20
		        P_Atk = STR + AGI; // Phy Atk = Str + Agi
		        P_Def = AGI * 0.4f; // Phy Def = Agi * 0.4
		        KnockBackPower = 90;
				CriticalRate = 10;
				CriticalDmg = 1.5f;
				AttackSpeed = 90;
				// Two multipliers in a row: 90 * 1.1 * 0.8 = 79.2 frames, a hold time of about
				// 1.32 s.
				AttackSpeed *= 1.1f;
				AttackSpeed *= 0.8f;
				CriticalRate += 15; // CritRate + 15%
				break;
			case 44:
				AtkRange = 0;
		        MovingSpeed = 162;
		        Max_Hp = (STA * 4) + 20; // HP = Sta * 4 + 20
		        P_Atk = STR * 2; // Phy Atk = Str * 2
		        P_Def = AGI * 0.6f; // Phy Def = Agi * 0.6
		        KnockBackPower = 180;
		        KnockBackReduction = AGI * 0.25f;
				CriticalRate = 10f + AGI * 0.02f; // CritRate = 10 + 0.02 x Agi
				CriticalDmg = 1.5f;
				P_Atk *= 1.2f; // Phy Atk +20%
				CriticalRate += 15; // CritRate + 15%
				CriticalDmg += 0.25f; // CritDmg + 0.25
				// Only read by the Thief dodge path in KnockBackPosition; the base copy is the cap
				// that hits restore toward.
				iDodgeProbablity = 50;
				iDodgeProbablityBase = iDodgeProbablity;
				break;
			case 46:
				AtkRange = 0;
		        MovingSpeed = 138;
		        Max_Hp = (STA * 4) + 20; // HP = Sta * 4 + 20
		        P_Atk = STR * 2; // Phy Atk = Str * 2
		        P_Def = AGI * 0.5f; // Phy Def = Agi * 0.5
				M_Def = INT * 0.5f; // Mag Def = Int * 0.5
		        KnockBackPower = 180;
		        KnockBackReduction = AGI + 40;
				CriticalRate = 10;
				CriticalDmg = 1.5f;
				P_Atk *= 1.3f; // Phy Atk +30%
				P_Def *= 1.25f; // Phy Def +25%
				M_Def *= 1.25f; // Mag Def +25%
				Max_Hp *= 1.2f; // HP +20%
				break;
			default:
				break;
		}
		// Computed before the skill-tree pass, so a player's AttackSpeed_Bonus can still shorten
		// it.
		holdTime = AttackSpeed * 0.0167f;

		
		// Player skill tree calculation
		if (CompareTag(playerTag)) {
			// Fetch each class skill position
			strUpgradeKnight = PlayerPrefs.GetString(_prefsName.UpgradeKnight());
			strUpgradeWarrior = PlayerPrefs.GetString(_prefsName.UpgradeWarrior());
			strUpgradeThief = PlayerPrefs.GetString(_prefsName.UpgradeThief());
			strUpgradeArcher = PlayerPrefs.GetString(_prefsName.UpgradeArcher());
			strUpgradeMagician = PlayerPrefs.GetString(_prefsName.UpgradeMagician());
			
			// Convert string to string array
			strSplitUpgradeKnight = strUpgradeKnight.Split('/');
			strSplitUpgradeWarrior = strUpgradeWarrior.Split('/');
			strSplitUpgradeThief = strUpgradeThief.Split('/');
			strSplitUpgradeArcher = strUpgradeArcher.Split('/');
			strSplitUpgradeMagician = strUpgradeMagician.Split('/');
			
			// Convert string array to int array
			for(int j = 0;j<5;j++) {
				iUpgradeKnight[j] = int.Parse(strSplitUpgradeKnight[j]);
				iUpgradeWarrior[j] = int.Parse(strSplitUpgradeWarrior[j]);
				iUpgradeThief[j] = int.Parse(strSplitUpgradeThief[j]);
				iUpgradeArcher[j] = int.Parse(strSplitUpgradeArcher[j]);
				iUpgradeMagician[j] = int.Parse(strSplitUpgradeMagician[j]);
			}			
			
			// Each tier index picks one of two bonuses for this unit's class only. Bonuses only
			// accumulate here and are applied together after the class blocks.
			if (classType == ClassType.Knight) {
				if (iUpgradeKnight[0] == 1) {
					P_Atk_Bonus += 0.1f;
				} else if (iUpgradeKnight[0] == 2) {
					P_Def_Bonus += 0.1f;
				}
				
				if (iUpgradeKnight[1] == 1) {
					MovingSpeed_Bonus += 0.2f;
				} else if (iUpgradeKnight[1] == 2) {
					Max_Hp_Bonus += 0.1f;
				}
					
				if (iUpgradeKnight[2] == 1) {
					P_Def_Bonus += 0.2f;
				} else if (iUpgradeKnight[2] == 2) {
					M_Def_Bonus += 0.1f;
				}
		
				if (iUpgradeKnight[3] == 1) {
					KnockBackReduction_Bonus += 0.3f;
				} else if (iUpgradeKnight[3] == 2) {
					Max_Hp_Bonus += 0.2f;;
				}
				
				if (iUpgradeKnight[4] == 1) {
					KnockBackPower_Bonus += 0.2f;;
				} else if (iUpgradeKnight[4] == 2) {
					P_Def_Bonus += 0.1f;
					M_Def_Bonus += 0.1f;
				}
			} else if (classType == ClassType.Warrior) {
				if (iUpgradeWarrior[0] == 1) {
					P_Atk_Bonus += 0.1f;
				} else if (iUpgradeWarrior[0] == 2) {
					CriticalRate_Bonus += 0.1f;
				}
				
				if (iUpgradeWarrior[1] == 1) {
					P_Def_Bonus += 0.1f;
				} else if (iUpgradeWarrior[1] == 2) {
					Max_Hp_Bonus += 0.1f;
				}
				
				if (iUpgradeWarrior[2] == 1) {
					KnockBackReduction_Bonus += 0.1f;
				} else if (iUpgradeWarrior[2] == 2) {
					MovingSpeed_Bonus += 0.15f;
				}
		
				if (iUpgradeWarrior[3] == 1) {
					CriticalRate_Bonus += 0.2f;
				} else if (iUpgradeWarrior[3] == 2) {
					CriticalDmg_Bonus += 0.5f;
				}
				
				if (iUpgradeWarrior[4] == 1) {
					P_Def_Bonus += 0.2f;
					M_Def_Bonus += 0.2f;
				} else if (iUpgradeWarrior[4] == 2) {
					Max_Hp_Bonus += 0.2f;	
				}
			} else if (classType == ClassType.Thief) {
				if (iUpgradeThief[0] == 1) {
					P_Atk_Bonus += 0.1f;
				} else if (iUpgradeThief[0] == 2) {
					CriticalRate_Bonus += 0.1f;
				}
				
				if (iUpgradeThief[1] == 1) {
					CriticalDmg_Bonus += 0.5f;
				} else if (iUpgradeThief[1] == 2) {
					P_Atk_Bonus += 0.2f;
				}
				
				if (iUpgradeThief[2] == 1) {
					Max_Hp_Bonus += 0.2f;
				} else if (iUpgradeThief[2] == 2) {
					// Enables the raised dodge chance set after the bonuses are applied.
					isSpecialAbilityEna = true;
				}
		
				if (iUpgradeThief[3] == 1) {
					CriticalRate_Bonus += 0.05f;
					CriticalDmg_Bonus += 0.25f;
				} else if (iUpgradeThief[3] == 2) {
					KnockBackPower_Bonus += 0.2f;	
				}
				
				if (iUpgradeThief[4] == 1) {
					P_Def_Bonus += 0.2f;
					M_Def_Bonus += 0.2f;
				} else if (iUpgradeThief[4] == 2) {
					CriticalRate_Bonus += 0.2f;
				}
			} else if (classType == ClassType.Archer) {
				if (iUpgradeArcher[0] == 1) {
					P_Atk_Bonus += 0.1f;				
				} else if (iUpgradeArcher[0] == 2) {
					AtkRange_Bonus += 0.2f;
				}
				
				if (iUpgradeArcher[1] == 1) {
					CriticalRate_Bonus += 0.05f;
				} else if (iUpgradeArcher[1] == 2) {
					AttackSpeed_Bonus += 0.1f;
				}
				
				if (iUpgradeArcher[2] == 1) {
					CriticalDmg_Bonus += 0.5f;
				} else if (iUpgradeArcher[2] == 2) {
					P_Atk_Bonus += 0.2f;;
				}
		
				if (iUpgradeArcher[3] == 1) {
					AttackSpeed_Bonus += 0.2f;
				} else if (iUpgradeArcher[3] == 2) {
					AtkRange_Bonus += 0.2f;
				}
				
				if (iUpgradeArcher[4] == 1) {
					KnockBackPower_Bonus += 0.2f;;
				} else if (iUpgradeArcher[4] == 2) {
					// Enables the double-shot roll in Release.
					isSpecialAbilityEna = true;
				}
			} else if (classType == ClassType.Magician) {
				if (iUpgradeMagician[0] == 1) {
					M_Atk_Bonus += 0.1f;				
				} else if (iUpgradeMagician[0] == 2) {
					AttackSpeed_Bonus += 0.1f;
				}
				
				if (iUpgradeMagician[1] == 1) {
					// Multiplies CriticalRate by 1.5 rather than adding 0.5 percentage points.
					CriticalRate_Bonus += 0.5f;
				} else if (iUpgradeMagician[1] == 2) {
					AtkRange_Bonus += 0.1f;;
				}
				
				if (iUpgradeMagician[2] == 1) {
					CriticalRate_Bonus += 0.5f;
				} else if (iUpgradeMagician[2] == 2) {
					CriticalDmg_Bonus += 0.5f;;
				}
		
				if (iUpgradeMagician[3] == 1) {
					AttackSpeed_Bonus += 0.2f;
				} else if (iUpgradeMagician[3] == 2) {
					AtkRange_Bonus += 0.1f;
				}
				
				if (iUpgradeMagician[4] == 1) {
					M_Atk_Bonus += 0.2f;;
				} else if (iUpgradeMagician[4] == 2) {
					CriticalDmg_Bonus += 1f;
				}
			} 

			// The bonuses multiply values that already include the per-Id boosts. Example: a base
			// P_Atk of 40, times 1.1 for the Id, times a 1.3 bonus, gives 57.2.
			AtkRange *= AtkRange_Bonus;
			MovingSpeed *= MovingSpeed_Bonus;
			Max_Hp *= Max_Hp_Bonus;
			P_Atk *= P_Atk_Bonus;
			P_Def *= P_Def_Bonus;
			M_Atk *= M_Atk_Bonus;
			M_Def *= M_Def_Bonus;
			KnockBackPower *= KnockBackPower_Bonus;
			KnockBackReduction *= KnockBackReduction_Bonus;
			// Scales the rate relative to its value, so 20 with a 1.1 bonus becomes 22, not 30.
			CriticalRate *= CriticalRate_Bonus;
			CriticalDmg *= CriticalDmg_Bonus;
			holdTime *= (1-AttackSpeed_Bonus);
			
			// Thieves, archers and magicians with the special flag all get 60 here, but only Thief
			// units roll for dodges.
			if (isSpecialAbilityEna) {
				iDodgeProbablity = 60;
			}
			// Re-captured after the override, so the cap restored after hits matches the final
			// chance.
			iDodgeProbablityBase = iDodgeProbablity;
			
		} else {
			// Units that are not player-tagged are scaled by the global difficulty instead; any
			// other setting leaves them unchanged.
			DifficultySetting tempDifficultySetting = BaseManager<PlayerInfoManager>.Instance.Difficulty;
			switch(tempDifficultySetting) {
			// Multipliers come before the flat additions. Example: Max_Hp 60 becomes 72, then 87.
			case DifficultySetting.Hard:
				P_Atk *=1.1f; // P_Atk * 1.1
				P_Def *=1.2f; // P_Def * 1.2
				M_Def +=2; // M_Def + 2
				P_Def +=2; // P_Def + 2
				Max_Hp *=1.2f; // Max_Hp * 1.2
				Max_Hp +=15; // Max_Hp + 15				
				break;	
			case DifficultySetting.Insane:
				P_Atk *=1.2f; // P_Atk * 1.2
				P_Def *=1.2f; // P_Def * 1.2
				P_Def +=6; // P_Def + 6
				M_Def +=6; // M_Def + 6
				Max_Hp *=1.3f; // Max_Hp * 1.3
				Max_Hp +=30;// Max_Hp + 30				
				break;
			default:
				break;
			}
		}

		// Replaces the default of 10, so a unit with no M_Atk heals for 0.
		heelingPower = M_Atk * 2;
		// Captured after every bonus and difficulty change, so restoring it removes only the
		// effects applied during battle.
		basePhyAtk = P_Atk;
		currentHP = Max_Hp;
		// The first shot waits the full, unmodified hold time.
		currentHoldTime = holdTime;
	}
	
	/// <summary>
	/// While the game is not paused, each frame refreshes the opponent list and target, checks for
	/// battle end, runs one step of the current state and then ticks Id 43 regen.
	/// </summary>
	void Update () 
	{
		if (!isPauseGame) {
			// Dead units are retagged Untagged, so neither branch runs for them and goList keeps
			// its last contents.
			if (CompareTag(playerTag)) 
				goList = GameObject.FindGameObjectsWithTag(enemyTag);
			else if (CompareTag(enemyTag))
				goList = GameObject.FindGameObjectsWithTag(playerTag);
			
			if (goList.Length > 0 && !isDead) {
				foreach (GameObject go in goList) {
					if (go.name.Equals("GlobalObj(Clone)")) {
						continue;
					} else {
						// The first candidate is taken when there is no target yet or when only
						// one object is found. After that, a candidate replaces the target if it
						// is closer by squared distance, which needs no square root, or if the
						// current target is dead.
						if (nearestOpponent == null || goList.Length == 1) { 
							nearestOpponent = go;
						} else if (Vector3.SqrMagnitude(_transform.position - go.transform.position) < Vector3.SqrMagnitude(_transform.position - nearestOpponent.transform.position) ||
							nearestOpponent.GetComponent<UnitBattleManager>().isDead) {
							// found new nearest target
							nearestOpponent = go;
						}
					}
				}
			} else if (goList.Length == 0 && !isDead && Time.timeSinceLevelLoad > 2) { // Finish Attack Animation
				
				// Allert the opponent of losing game
				if (CompareTag(playerTag)) {
					// This branch runs when no opposing tags remain more than 2 s into the level.
					// A player-tagged unit records victory and any other unit records defeat.
					isVictory = true;
				} else {
					isVictory = false;
				}
				// Pending shot and hold coroutines are cancelled so they cannot move the unit back
				// into attack states during the end sequence.
				StopCoroutine("WaitFinishShootAnimMage");
				StopCoroutine("WaitFinishShootAnim");
				StopCoroutine("WaitFinishHold");
				// Starts the end chain once per unit. Regen stops here so HP no longer changes
				// after the result.
				if (!isBattleEnd) {
					isBattleEnd = true;					
					StartCoroutine("WaitVictoryFinishAttackAnim");
					isRegenEnable = false; // Battle end, no regen
				}

			} else if (isPlayer) {
				// This branch is reached when this unit is dead, or when the level is at most 2 s
				// old; if no tagged units remain on either side, a player unit schedules the
				// victory popup.
				goListEny = GameObject.FindGameObjectsWithTag(enemyTag);
				goListPly = GameObject.FindGameObjectsWithTag(playerTag);
				
				if (goListPly.Length == 0 && goListEny.Length == 0 && !isBattleEnd) { // Finish Attack Animation
					isBattleEnd = true; 
					isVictory = true;	
					StopCoroutine("WaitFinishShootAnimMage");
					StopCoroutine("WaitFinishShootAnim");
					StopCoroutine("WaitFinishHold");
					// Waits 0.1 s here, and WaitVictoryPopUp then waits another 2 s.
					StartCoroutine("WaitVictorySpecialCondition", 0.1f);
					isRegenEnable = false; // Battle end, no regen
				}
			}
			
			switch (state) {
				case 0:			
					sprite.DoAnim("Idle");
					break;
				case 1:		
					// The critical roll runs once per attack animation. P_Atk stays multiplied
					// until the attack ends and basePhyAtk is restored.
					if (!isPlaying) {
						sprite.PlayAnim("Attack");
						P_Atk = GetCriticalRate(P_Atk);
						isPlaying = true;
					}
					if(nearestOpponent != null) {
						currentDistance = Vector3.Distance(_transform.position, nearestOpponent.transform.position);
					}
					
					// The target has moved out beyond iAtkStateRange (150 by default), so the unit
					// goes back to walking.
					if(currentDistance >= iAtkStateRange)
					{
						state = 2;
						isPlaying = false;
						P_Atk = basePhyAtk;
					} 
					else if(currentDistance > 75) {
						// Between 75 and iAtkStateRange, the unit keeps closing in while its
						// attack plays.
						_transform.localPosition -= new Vector3(MovingSpeed*direction,0,0) * Time.deltaTime;	
					} else if (currentDistance < 70 && !isResetTriggerEnter) {
						// Under 70, the collider stops being a trigger for 0.15 s, after which
						// ResetOnTriggerEnter restores it so OnTriggerEnter can fire on the next
						// overlap.
						isResetTriggerEnter = true;
						collider.isTrigger = false;
						StartCoroutine("ResetOnTriggerEnter");
					}
					break;
				case 2:
					if(nearestOpponent != null) {
						currentDistance = Vector3.Distance(_transform.position, nearestOpponent.transform.position);
					}
					
					// Melee units walk until they are within iAtkStateRange, then attack. The HP
					// check stops a unit at 0 HP from moving.
					if (AtkRange == 0) {
						sprite.DoAnim("Walk");
						if (currentHP>0) {
							_transform.localPosition -= new Vector3(MovingSpeed*direction,0,0) * Time.deltaTime;	
						}
					
						if(currentDistance <= iAtkStateRange)
						{
							state = 1;
						}
							
					} else if(currentDistance > AtkRange) {
						// A ranged unit beyond AtkRange walks toward the target.
						sprite.DoAnim("Walk");
						_transform.localPosition -= new Vector3(MovingSpeed*direction,0,0) * Time.deltaTime;
						
					} else if (currentDistance <= changeToAttack) {
						// Within changeToAttack (160), a ranged unit keeps advancing, shown as
						// Idle if it cannot move, and switches to melee attack once inside
						// iAtkStateRange (150).
						if (MovingSpeed > 0) {
							sprite.DoAnim("Walk");
						} else {
							sprite.DoAnim("Idle");
						}
						_transform.localPosition -= new Vector3(MovingSpeed * direction, 0, 0) * Time.deltaTime;
						
						if(currentDistance <= iAtkStateRange)
						{
							state = 1;
						}
					}
			
					else if (Id != 36) {
						// Between changeToAttack and AtkRange, archers and magicians start
						// charging. Id 36 and other classes stay in state 2 without moving in this
						// band.
						if(classType == ClassType.Archer || classType == ClassType.Magician){
							state = 3;
						}
					}
					break;
					
				case 3:			
					// Ids 58, 38 and 63 skip the Charge animation and go straight to the charge
					// loop, but the checks below still run this frame.
					if(Id == 58 || Id == 38 || Id == 63) {
						sprite.DoAnim( "Idle");
						state = 7;
					} else {
						sprite.DoAnim("Charge");
					}
					
					// Read every frame in this state; it uses nearestOpponent without the null
					// check done in states 1 and 2.
					currentDistance = Vector3.Distance(_transform.position, nearestOpponent.transform.position);

					switch (Id) {
						case 17:
						case 19:
						case 33:
						case 35:
							// For healer Ids, distance is not checked while a heal is still
							// allowed (fewer than two in the streak and a total within the cap),
							// so they keep charging even when the target is outside AtkRange.
							if(iHealCount < 2 && iTotalHealCount <= iHealCountCap) { // Iterate 1 by 1
							}
							else if (currentDistance > AtkRange) {
								StopCoroutine("WaitFinishHold");
								state = 2;
								isHold = false;
							}
							break;
						default:
							if (currentDistance > AtkRange) {
								StopCoroutine("WaitFinishHold");
								state = 2;
								isHold = false;
							}
							break;
					}
					
					// Moving Attack
					if(currentDistance < changeToAttack) {
						// An opponent closer than changeToAttack cancels the charge and returns
						// the unit to state 2, which walks it into melee. A pending double shot is
						// dropped and the normal hold time restored.
						StopCoroutine("WaitFinishHold");
						state = 2;
						isHold = false;
						
						// Double shot cancel
						if (isDoubleShot) {
							isDoubleShot = false;
							currentHoldTime = holdTime;
						}
					} else if (!isHold) {
						// The hold timer starts once; after currentHoldTime, WaitFinishHold moves
						// the unit to state 6 and sets isShoot.
						StartCoroutine("WaitFinishHold");
						isHold = true;
					}
					
					break;
					
				// Loop charge animation
				case 7:
					// Keeps the loop animation running until either the hold timer fires or an
					// opponent comes within changeToAttack.
					if(Id == 58 || Id == 38 || Id == 63) {
						sprite.DoAnim("Idle");
					} else {
						sprite.DoAnim("ChargeLoop");
					}
					currentDistance = Vector3.Distance(_transform.position, nearestOpponent.transform.position);
					if(currentDistance < changeToAttack) {
						StopCoroutine("WaitFinishHold");
						state = 2;
						isHold = false;
						
						// Double shot cancel
						if (isDoubleShot) {
							isDoubleShot = false;
							currentHoldTime = holdTime;
						}
					}
					break;
				
				case 4:			
					// On the first frame of a knockback the position tween starts, or, for a unit
					// that cannot move, the knockback ends at once. Later frames only cancel
					// pending shot coroutines and play the Knockback animation once.
					if (!isKnockBack) {
						if(!isRangeAttack) {
							// If no Moving Speed, do not call Tween function, then it will jam at Phy_Attack animation state
							if(MovingSpeed > 0) {
								isKnockBack = true;
								CallKnockBackTweenFunction();
							} else {
								CompleteTweeningPosition();
							}
						} else { // Long distance attack
							// For ranged hits, isKnockBack is set even when no tween runs;
							// CompleteTweeningPosition clears it again if opponents remain.
							isKnockBack = true;
							if(MovingSpeed > 0) {
								CallKnockBackTweenFunction();
							} else {
								CompleteTweeningPosition();
							}
						}
					} else {
						StopCoroutine("WaitFinishShootAnimMage");
						StopCoroutine("WaitFinishShootAnim");
						StopCoroutine("WaitFinishHold");
						

						if (!isPlaying) {
							sprite.PlayAnim("Knockback");
							isPlaying = true;
						}
					}
					break;
					
				case 5:
					
					// Runs once. It plays Die, removes the tag so no scan targets or counts this
					// unit, and registers a 0.8 s fade to transparent that starts after 0.5 s
					// through UpdateAlphaFloat.
					if(!isPlaying) {
						sprite.PlayAnim("Die");
						isPlaying = true;
						
						tag = "Untagged";
						collider.isTrigger = false;
						// While the id is still -1 no fade exists, so the fade is created only
						// once; CompleteTweeningPosition resumes the fade by this id.
						if (iFadeOutId == -1) {
							iFadeOutId = LeanTween.value(gameObject, "UpdateAlphaFloat", _transform.renderer.material.color.a, 0, 0.8f, new System.Collections.Hashtable() {
									{"delay", 0.5f}, 
									{"useEstimatedTime", false}, 
									{"ease", LeanTweenType.easeOutQuad},
								});
						}
						
						StopCoroutine("WaitFinishShootAnimMage");
						StopCoroutine("WaitFinishShootAnim");
						StopCoroutine("WaitFinishHold");
						// Also stops the post-knockback reset so it cannot put the dead unit back
						// into state 2.
						StopCoroutine("WaitFinishKnockbackAnim");
					}
					break;
					
				case 6:		
					// The Release animation starts once. The action below runs only while isShoot
					// is true, which happens once for each WaitFinishHold.
					if (!isPlaying) {
						isPlaying = true;
						sprite.DoAnim("Release");
					}
						
					// Aware with multiple calling in state 3
					if (isShoot) {
						
						float maxHP = 0;
						float curHP = 0;
						float hpPerc = 0;
						float targetHp = 0; // Target to be heal
						// Chooses the action by Id: archers and most mages fire through Release,
						// Ids 58 and 63 fire after a delay, and healer Ids heal or fire.
						switch (Id) {
							case 10:
							case 11:
							case 12:
							case 13:
							case 14:
							case 28:
							case 29:
							case 30:
							case 31:
							case 45:
							case 53:
							case 54:
								Release();
								break;
							case 38:
								Release();
								break;
							case 15:
							case 16:
							case 18:
							case 32:
							case 34:
							case 42:
							case 55:
							case 60:
								Release ();
								break;
							case 58:
							case 63:
								// Fires after 0.1 s through WaitFinishChargingAnim instead of
								// immediately.
								StartCoroutine("WaitFinishChargingAnim", 0.1f);
								break;
							case 17:
							case 33:
								if (CompareTag(playerTag)) {
									// Healers scan their own side, not the opponents.
									goList = GameObject.FindGameObjectsWithTag(playerTag);
								} else if (CompareTag(enemyTag)) {
									goList = GameObject.FindGameObjectsWithTag(enemyTag);
								}
									
								foreach (GameObject go in goList) {
									if (go.name != "GlobalObj(Clone)") {
										// Picks the living ally with the lowest HP percentage
										// below 100, where targetHp 0 means none has been found
										// yet. Example: allies at 40% and 75% give the one at 40%.
										if (goList.Length == 1 && !go.GetComponent<UnitBattleManager>().isDead) {
											maxHP = go.GetComponent<UnitBattleManager>().Max_Hp;
											curHP = go.GetComponent<UnitBattleManager>().currentHP;
											hpPerc = curHP / maxHP * 100;
											if (hpPerc != 100) {
												targetHp = hpPerc;
												unitToBeHeal = go;
											}
										} else if (!go.GetComponent<UnitBattleManager>().isDead) { // Target not Dead
											maxHP = go.GetComponent<UnitBattleManager>().Max_Hp;
											curHP = go.GetComponent<UnitBattleManager>().currentHP;
											hpPerc = curHP / maxHP * 100;											
											if (hpPerc != 100) {
												if (targetHp > hpPerc || targetHp == 0) {
													targetHp = hpPerc;
													unitToBeHeal = go;
												}
											}
										}
									}
								}
								
								// When no ally is wounded, or the heal limits are reached, the
								// unit fires an attack instead and restarts its heal streak.
								if (targetHp != 0) {
			
									// At most two heals in a row, and a heal is allowed only while
									// the total is at most iHealCountCap.
									if(iHealCount < 2 && iTotalHealCount <= iHealCountCap) { // Iterate 1 by 1
										maxHP = unitToBeHeal.GetComponent<UnitBattleManager>().Max_Hp;
										curHP = unitToBeHeal.GetComponent<UnitBattleManager>().currentHP;
										Heal(unitToBeHeal, maxHP, curHP);
										targetHp = 0;
									} else {
										Release();
										iHealCount = 0;
									}
								} else {
									Release();
									iHealCount = 0;
								}	
								break;
					// Ids 19 and 35 buff every ally with Blast on their first turn in this state,
					// and on later turns heal or fire like Ids 17 and 33.
					case 19:
					case 35:
						if (CompareTag(playerTag)) {
							goList = GameObject.FindGameObjectsWithTag(playerTag);
						} else if (CompareTag(enemyTag)) {
							goList = GameObject.FindGameObjectsWithTag(enemyTag);
						}
					
						if (isBlast) {
							// isBlast is cleared only after a Blast has been cast.
							if (goList.Length > 0) {
								Blast(goList);
								isBlast = false;
							}
						} else {
							foreach (GameObject go in goList) {
								if (go.name != "GlobalObj(Clone)") {
									if (goList.Length == 1 && !go.GetComponent<UnitBattleManager>().isDead) {
										maxHP = go.GetComponent<UnitBattleManager>().Max_Hp;
										curHP = go.GetComponent<UnitBattleManager>().currentHP;
										hpPerc = curHP / maxHP * 100;
										if (hpPerc != 100) {
											targetHp = hpPerc;
											unitToBeHeal = go;
										}
									} else {
										UnitBattleManager _uBM = go.GetComponent<UnitBattleManager>();
										if (!_uBM.isDead) {
											maxHP = _uBM.Max_Hp;
											curHP = _uBM.currentHP;
											hpPerc = curHP / maxHP * 100;
											if (hpPerc != 100) {
												if (targetHp > hpPerc || targetHp == 0) {
													targetHp = hpPerc;
													unitToBeHeal = go;
												}
											}
										}
									}
								}
							}
							
							if (targetHp != 0) {
		
								if(iHealCount < 2 && iTotalHealCount <= iHealCountCap) { // Iterate 1 by 1
									UnitBattleManager _uBM = unitToBeHeal.GetComponent<UnitBattleManager>();
									maxHP = _uBM.Max_Hp;
									curHP = _uBM.currentHP;
									Heal(unitToBeHeal, maxHP, curHP);
									targetHp = 0;
								} else {
									Release();
									iHealCount = 0;
								}
							} else {
								Release();
								iHealCount = 0;
							}	
						}						
						break;
						
							default:
								break;	
						}
						// Clearing this makes the block above wait for the next WaitFinishHold.
						isShoot = false;
					}
					break;
					
				default:	
					break;
			}
			
			// Dragoon Regen
			if (isRegenEnable) {
				if (Id == 43 && !isDead) {
					// Counts frames, not seconds, so the tick interval follows the actual frame
					// rate.
					iRegenCount++;
					if(iRegenCount >= iRegenFrameRate) {
						// At 8% of Max_Hp, a unit with 200 HP regains 16 each tick, capped at
						// Max_Hp.
						Heal(fRegenHpValue);
						iRegenCount = 0;
					}
				}
			}
		} //End of if (!isPauseGame) {
	} // End of Update()
	
	// Additional tween for knockback fadeout
	private void UpdateAlphaFloat(float fAlpha) {
		// LeanTween passes the tweened alpha to this method during the death fade. Color is a
		// struct, so the copy must be assigned back to the material.
		Color color = _transform.renderer.material.color;
		color.a = fAlpha;
		_transform.renderer.material.color = color;
	}
	
	private void CallKnockBackTweenFunction() {
		// Tweens localPosition.x from its current value to knockBackPost over KB_Speed seconds
		// with an ease-out. UpdatePosition applies each value and CompleteTweeningPosition runs at
		// the end; the id is kept so the tween can be cancelled.
		iKnockBackId = LeanTween.value(gameObject, "UpdatePosition", _transform.localPosition.x, knockBackPost, KB_Speed, new System.Collections.Hashtable() {
				{"useEstimatedTime", false}, 
				{"ease", LeanTweenType.easeOutQuad},
				{"onComplete", "CompleteTweeningPosition"},
			});
	}
	
	private void UpdatePosition(float fPostX) {
			// Only x changes; y and z are kept from the current local position.
			Vector3 pos = new Vector3(fPostX, _transform.localPosition.y, _transform.localPosition.z);	
			_transform.localPosition = pos;
	}
	
	// To change state to idle after knockback
	private void CompleteTweeningPosition() {
		// Clears every attacker flag so that all slots can damage this unit again.
		for (int i = 0; i < arrayEnemyId.Count; i++) {
			arrayEnemyId[i] = false;
		}
		
		if (CompareTag(playerTag)) {
			goList = GameObject.FindGameObjectsWithTag(enemyTag);
		} else if (CompareTag(enemyTag)) {
			goList = GameObject.FindGameObjectsWithTag(playerTag);
		}
		// With opponents left, a living unit resumes moving and drops any critical multiplier;
		// with none left it idles. isKnockBack is cleared only in the first case.
		if (goList.Length > 0 && !isDead){	
			state = 2;
			isPlaying = false;
			P_Atk = basePhyAtk;
			isKnockBack = false;
		} else if (!isDead){
			state = 0; // Idle state
			isPlaying = false;
		}
		
		// Id 63 never gets a knockback tween, so nothing is cancelled or paused for it.
		if (Id != 63) {
			if (!isDead) {  // The killing unit will still fadeout
				LeanTween.cancel(gameObject, iKnockBackId);
			} else {
				// A dead unit pauses all its tweens and then resumes only the fade-out, so it
				// keeps fading.
				LeanTween.pause(gameObject);
				if (iFadeOutId != -1) {
					LeanTween.resume(gameObject, iFadeOutId);
				}

			}
		}
	}
	
	/// <summary>
	/// LoadingController raises this event when the opening animation ends; the GameObject argument
	/// is not used.
	/// </summary>
	private void OnOpeningAnimationDone(GameObject go) {
		if (!isBlast) {
			state = 2;
			isPlaying = false;
			if (Id == 43) {
				GetRegenHpValueForDragoon();
			}
		} else { // Archmage and Cleric
			state = 6;
		}
	}
	
	private void GetRegenHpValueForDragoon() {
		// Example: Max_Hp 250 gives 20 HP per regen tick.
		fRegenHpValue = Max_Hp * 0.08f; // 8% of Hp
		isRegenEnable = true;
	}
	
	/// <summary>
	/// Used when neither side has tagged units left; waits 0.1 s before the 2 s popup delay.
	/// </summary>
	IEnumerator WaitVictorySpecialCondition (float timeDelay) {
		yield return new WaitForSeconds(timeDelay);
		StartCoroutine("WaitVictoryPopUp", 2f);
	}
	
	/// <summary>
	/// Yields two frames before checking isKnockBack. A knocked-back unit idles only after KB_Speed
	/// more seconds, and the others idle at once.
	/// </summary>
	IEnumerator WaitVictoryFinishAttackAnim () {
		yield return null;
		yield return null;
		if (isKnockBack) {
			StartCoroutine("WaitVictoryFinishKBAnim", KB_Speed);
		} else {
			state = 0;	// Idle state
			isPlaying = false;
			StartCoroutine("WaitVictoryPopUp", 2f);
		}
	}
	
	IEnumerator WaitVictoryFinishKBAnim (float timeDelay) {
		yield return new WaitForSeconds (timeDelay);
		state = 0; // Idle state
		isPlaying = false;
		StartCoroutine("WaitVictoryPopUp", 2f);
	}
	
	/// <summary>
	/// Finds the BattleScreen object by name and reports the result, doing nothing if it is
	/// missing. Every surviving unit that reaches the end chain makes this call, so BattleEnd can
	/// be called more than once.
	/// </summary>
	IEnumerator WaitVictoryPopUp (float timeDelay) {
		yield return new WaitForSeconds(timeDelay);
		GameObject battleScene = GameObject.Find("BattleScreen");
		if (battleScene != null) {
			battleScene.GetComponent<BattleManager>().BattleEnd(isVictory);
		}
	}
	
	/// <summary>
	/// After 0.15 s a physical shooter goes back to charging (state 3), and clearing isHold lets
	/// the hold timer start again.
	/// </summary>
	IEnumerator WaitFinishShootAnim () {
		yield return new WaitForSeconds(0.15f);
		state = 3;
		isHold = false;
	}

	/// <summary>
	/// The 0.1 s variant, used after magic shots, heals and Blast.
	/// </summary>
	IEnumerator WaitFinishShootAnimMage () {
		yield return new WaitForSeconds(0.1f);
		state = 3;
		isHold = false;
	}
	
	/// <summary>
	/// After 0.1 s, performs the same reset as the living-unit path of CompleteTweeningPosition,
	/// without checking whether opponents remain.
	/// </summary>
	IEnumerator WaitFinishKnockbackAnim (){
		yield return new WaitForSeconds(0.1f);
		for (int i = 0; i < arrayEnemyId.Count; i++) {
			arrayEnemyId[i] = false;
		}	
		isKnockBack = false;
		state = 2;
		isPlaying = false;
		P_Atk = basePhyAtk;
		
	}
	
	IEnumerator WaitFinishHold() {
		// Reads currentHoldTime when the coroutine starts, so later changes do not affect a wait
		// already in progress.
		yield return new WaitForSeconds(currentHoldTime);
		state = 6;
		isShoot = true;
	}
	
	IEnumerator ResetOnTriggerEnter () {
		yield return new WaitForSeconds(0.15f);
		// Turning the trigger back on lets OnTriggerEnter detect the next overlap with an
		// opponent.
		collider.isTrigger = true;
		isResetTriggerEnter = false;
	}
	
	void ChangeSizeDelegate(float newWidth, float newHeight, SpriteRoot sprt)
	{
		if (Id != 63) {
			// The collider size is fixed whatever the sprite size; only its centre follows the
			// sprite, and Id 63 gets a wider box.
			cldr.size = new Vector3(80, 75, 20);
		} else {
			cldr.size = new Vector3(190, 75, 20);
		}
		cldr.center = sprt.GetCenterPoint();
	}
	
	void DestroyObject()
	{
		// Destroys the unit's GameObject; OnDestroy then removes the event handlers.
		Destroy(this.gameObject);
	}
	
	/* Function to decide how the unit moves 
	 * after receive attack along with damage calculation
	 */
	public void KnockBackPosition (float opptP_Atk, float opptKnockback_Power, int battleId, bool isMagicalAtk, bool isRangeAtk, int opptId) {
		
		// Id 63 never enters state 4 and takes no knockback, but it still takes damage below.
		if (Id != 63) {
			state = 4;
			// Knockback is the attacker's power minus this unit's reduction plus a random -40 to
			// 39. Example: 180 - 60 + 0 gives 120.
			knockBack = opptKnockback_Power - KnockBackReduction + UnityEngine.Random.Range(-40, 40);
		} else {
			knockBack = 0;
		}
		// Duration grows with distance: 120 gives 0.54 + 0.12 = 0.66 s, and 0 gives 0.36 s. It is
		// computed before the clamp below, so a negative knockBack yields a shorter time than 0.
		KB_Speed = knockBack * 0.0045f + (180 - knockBack) * 0.002f;
		if (knockBack < 0)	{
			knockBack = 0;
		}
		
		if (direction < 0) {	// Knockback direction depends on player formation and enemy gate
			// A negative direction pushes toward negative x; otherwise the push goes toward
			// positive x, away from the direction of travel.
			knockBackPost = _transform.position.x - knockBack;
		} else {
			knockBackPost = _transform.position.x + knockBack;	
		}
		
		
		if (knockBackPost < maxKnockBackLeft) {
			knockBackPost = maxKnockBackLeft;
		}
		
		if (knockBackPost > maxKnockBackRight) {
			knockBackPost = maxKnockBackRight;
		}
		
		// Cleared so that state 4 plays its animation. A hit also cancels a pending hold or double
		// shot.
		isPlaying = false;
		isRangeAttack = isRangeAtk;
		
		// Reset holdState for KB state
		isHold = false;
		if(isDoubleShot) {
			isDoubleShot = false;
			currentHoldTime = holdTime;
		}
		
		// Thief Dodge Skill
		if (classType == ClassType.Thief) { // Give weak thief a chance to dodge
			// Rolls 1 to 99, so a chance of 40 dodges on 1 to 39. Hits from Id 45 are never
			// dodged.
			int randomNumber = UnityEngine.Random.Range(1, 100);
			if (randomNumber < iDodgeProbablity && opptId != 45) {
				
				bool isDodgeChildFound = false;
				// The effect is spawned only when no child named Dodge exists, so the unit does
				// not get several at once.
				foreach (Transform child in transform) {
					if (child.gameObject.name.Equals("Dodge")) {
						isDodgeChildFound = true;
					}
				}
				
				if (!isDodgeChildFound) {
					float fDodgePosY = 0f;
					// Placed fHighJumpHeight above the unit, scaled for short screens: 70 * 1.2 =
					// 84 at a UI height of 640.
					fDodgePosY = _transform.position.y + (fHighJumpHeight * iHeightRatio);
					Transform prefabDodge = Instantiate(prefabGlobalObject, new Vector3(_transform.position.x,fDodgePosY,_transform.position.z-1), _transform.rotation) as Transform;
					prefabDodge.parent = _transform;
					prefabDodge.gameObject.SetActive(true);
					if (direction > 0) {
						prefabDodge.localRotation = Quaternion.Euler(0, 180, 0);
					}
					PackedSprite spriteDodge = prefabDodge.GetComponent<PackedSprite>();
					spriteDodge.PlayAnim("Dodge");
				}
					// Each dodge lowers the chance by 10: 40, 30, 20, 10, then 1 from then on.
					iDodgeProbablity -= 10;
					if (iDodgeProbablity <= 0)
					iDodgeProbablity = 1;
			} else {
				// Physical Attack
				if (!isMagicalAtk) {
					// A hit that lands is dealt as physical or magic damage, then the dodge chance
					// recovers by 5 up to its base.
					CalculateHP(opptP_Atk, battleId);
				} else { // Magical Attack
					CalculateHPMagic(opptP_Atk, battleId);
				}
				iDodgeProbablity += 5;
				if (iDodgeProbablity > iDodgeProbablityBase) {
					iDodgeProbablity = iDodgeProbablityBase;
				}
			}
		} else {
			// Physical Attack
			if (!isMagicalAtk) {
				// For non-Thief units, the sound depends on the attack kind: a shot sound for
				// ranged physical hits, none for melee clashes, and a fireball sound for magic.
				if (isRangeAtk) {
					_soundManager.PlayGotShot();
				}
				CalculateHP(opptP_Atk, battleId);
			} else { // Magical Attack
				_soundManager.PlayGotHitByFireball();
				CalculateHPMagic(opptP_Atk, battleId);
			}
		}
	}

	/// <summary>
	/// Damage is the attack minus P_Def, with a minimum of 1 when defence is equal or higher: 50
	/// against 20 gives 30, and 15 against 20 gives 1. Slot -1 always hits; slots 1 to 5 hit only
	/// while their flag is clear, and any other slot does nothing.
	/// </summary>
	public void CalculateHP (float opptP_Atk, int battleId) {
		switch(battleId){
			case -1: // Only once
				if (opptP_Atk - P_Def > 0) {
					currentHP = currentHP - (opptP_Atk - P_Def);
				} else {
					currentHP = currentHP - 1;
				}
				break;
			case 1:
				if(!arrayEnemyId[0]) {
					if (opptP_Atk - P_Def > 0) {
						currentHP = currentHP - (opptP_Atk - P_Def);
						// The flag is set only when the damage exceeds the minimum, so 1-point
						// hits from the same slot keep landing.
						arrayEnemyId[battleId-1] = true;
					} else {
						currentHP = currentHP - 1;
					}
				}
				break;
			case 2:
				if(!arrayEnemyId[1]) {
					if (opptP_Atk - P_Def > 0) {
						currentHP = currentHP - (opptP_Atk - P_Def);
						arrayEnemyId[battleId-1] = true;
					} else {
						currentHP = currentHP - 1;
					}
				}
				break;
			case 3:
				if(!arrayEnemyId[battleId-1]) {
					if (opptP_Atk - P_Def > 0) {
						currentHP = currentHP - (opptP_Atk - P_Def);
						arrayEnemyId[battleId-1] = true;
					} else {
						currentHP = currentHP - 1;
					}
				}
				break;
			case 4:
				if(!arrayEnemyId[battleId-1]) {
					if (opptP_Atk - P_Def > 0) {
						currentHP = currentHP - (opptP_Atk - P_Def);
						arrayEnemyId[battleId-1] = true;
					} else {
						currentHP = currentHP - 1;
					}
				}
				break;
			case 5:
				if(!arrayEnemyId[battleId-1]) {
					if (opptP_Atk - P_Def > 0) {
						currentHP = currentHP - (opptP_Atk - P_Def);
						arrayEnemyId[battleId-1] = true;
					} else {
						currentHP = currentHP - 1;
					}
				}
				break;
		}
		
		if (currentHP <= 0) {
			currentHP = 0;
			// A dying unit that can move is pushed to knockBackPost, which KnockBackPosition has
			// already set; the tween's completion then resumes the fade.
			if (MovingSpeed > 0) {
				CallKnockBackTweenFunction();
			}
			// Replaces the state 4 that KnockBackPosition set just before.
			state = 5;	// Die
			isDead = true;
			isPlaying = false;
		}
	}

	/** <summary>Damage from a magical attack.</summary>
	* <param name="opptM_Atk">Unit Opponent's Magical Attack</param>
	* <param name="battleId">Unit's battleId</param>
	*/
	public void CalculateHPMagic (float opptM_Atk, int battleId){
		// Works like CalculateHP but subtracts M_Def. It shares the arrayEnemyId flags, so a
		// physical hit from a slot also blocks a later magic hit from that slot.
		switch(battleId){
			case -1: // Only once
				if (opptM_Atk - M_Def > 0) {
					currentHP = currentHP - (opptM_Atk - M_Def);
				} else {
					currentHP = currentHP - 1;
				}
				break;
			case 1:
				if(!arrayEnemyId[0]) {
					if (opptM_Atk - M_Def > 0) {
						currentHP = currentHP - (opptM_Atk - M_Def);
						arrayEnemyId[battleId-1] = true;
					} else {
						currentHP = currentHP - 1;
					}
				}
				break;
			case 2:
				if(!arrayEnemyId[1]) {
					if (opptM_Atk - M_Def > 0) {
						currentHP = currentHP - (opptM_Atk - M_Def);
						arrayEnemyId[battleId-1] = true;
					} else {
						currentHP = currentHP - 1;
					}
				}
				break;
			case 3:
				if(!arrayEnemyId[battleId-1]) {
					if (opptM_Atk - M_Def > 0) {
						currentHP = currentHP - (opptM_Atk - M_Def);
						arrayEnemyId[battleId-1] = true;
					} else {
						currentHP = currentHP - 1;
					}
				}
				break;
			case 4:
				if(!arrayEnemyId[battleId-1]) {
					if (opptM_Atk - M_Def > 0) {
						currentHP = currentHP - (opptM_Atk - M_Def);
						arrayEnemyId[battleId-1] = true;
					} else {
						currentHP = currentHP - 1;
					}
				}
				break;
			case 5:
				if(!arrayEnemyId[battleId-1]) {
					if (opptM_Atk - M_Def > 0) {
						currentHP = currentHP - (opptM_Atk - M_Def);
						arrayEnemyId[battleId-1] = true;
					} else {
						currentHP = currentHP - 1;
					}
				}
				break;
		}
		
		
		if (currentHP <= 0) {
			currentHP = 0;
			if (MovingSpeed > 0) {
				CallKnockBackTweenFunction();
			}
			state = 5;	// Die
			isDead = true;
			isPlaying = false;
		}
	}
	
	// Archmage or Cleric support skill 
	private void Blast (GameObject[] golist) {
		// Iterates the goList field, which the caller has just filled with this unit's side. Each
		// ally not yet blasted has P_Atk and P_Def multiplied by blastPerc (50 becomes 60) and is
		// marked so it is boosted only once.
		foreach (GameObject go in goList) {
			if (go.name != "GlobalObj(Clone)" && !go.GetComponent<UnitBattleManager>().isBeingBlast) {
				float tempAtk = 0f;
				float tempDef = 0f;
				tempAtk = go.GetComponent<UnitBattleManager>().P_Atk;
				tempDef = go.GetComponent<UnitBattleManager>().P_Def;
				tempAtk *= blastPerc;
				tempDef *= blastPerc;
				
				go.GetComponent<UnitBattleManager>().P_Atk = tempAtk;
				go.GetComponent<UnitBattleManager>().P_Def = tempDef;
				go.GetComponent<UnitBattleManager>().isBeingBlast = true;
			
				Vector2 postEffectAjusment = PostEffectAjustment(go.GetComponent<UnitBattleManager>().Id);
				
				// The effect is cloned one unit closer in z than the target, then parented to it
				// so it follows the target.
				Transform prefabFlame = Instantiate(prefabGlobalObject, new Vector3(go.transform.position.x,go.transform.position.y,go.transform.position.z-1), go.transform.rotation) as Transform;
				prefabFlame.parent = go.transform;
				prefabFlame.gameObject.SetActive(true);
				// Local y is set to minus the table's posY, not added to the current value; x adds
				// the table offset.
				prefabFlame.localPosition = new Vector3(prefabFlame.localPosition.x + postEffectAjusment.x, -postEffectAjusment.y, prefabFlame.localPosition.z);
				// Flips the effect when this caster's direction is positive.
				if (direction > 0) {
					prefabFlame.localRotation = Quaternion.Euler(0, 180, 0);
				}
				PackedSprite spriteFlame = prefabFlame.GetComponent<PackedSprite>();
				spriteFlame.PlayAnim("Support");
			}
		}
		// Returns the caster to charging after 0.1 s.
		StartCoroutine("WaitFinishShootAnimMage");
	}
	
	// Cleric support skill
	private void Heal (GameObject unit, float maxHP, float curHP) {
		iTotalHealCount++;
		if (curHP + heelingPower > maxHP) {
			unit.GetComponent<UnitBattleManager>().currentHP = maxHP;
		} else {
			unit.GetComponent<UnitBattleManager>().currentHP += heelingPower;
		}
		
		Vector2 postEffectAjusment = PostEffectAjustment(unit.GetComponent<UnitBattleManager>().Id);
					
		Transform prefabFlame = Instantiate(prefabGlobalObject, new Vector3(unit.transform.position.x,unit.transform.position.y,unit.transform.position.z-1), unit.transform.rotation) as Transform;
		prefabFlame.parent = unit.transform;
		prefabFlame.gameObject.SetActive(true);
		prefabFlame.localPosition = new Vector3(prefabFlame.localPosition.x + postEffectAjusment.x, -postEffectAjusment.y, prefabFlame.localPosition.z);
		if (direction > 0) {
			prefabFlame.localRotation = Quaternion.Euler(0, 180, 0);
		}
		PackedSprite spriteFlame = prefabFlame.GetComponent<PackedSprite>();
		spriteFlame.PlayAnim("HealCleric");
		
		StartCoroutine("WaitFinishShootAnimMage");
		iHealCount++;
	}
	
	// Self regen
	private void Heal (float fHealValue) {
		// Callers pass fRegenHpValue, which is also the amount added; the result never exceeds
		// Max_Hp.
		if (currentHP + fHealValue > Max_Hp) {
			gameObject.GetComponent<UnitBattleManager>().currentHP = Max_Hp;
		} else {
			gameObject.GetComponent<UnitBattleManager>().currentHP += fRegenHpValue;			
		}
	}
	
	IEnumerator WaitFinishChargingAnim(float timeDelay) {
		// A fixed 0.1 s delay between the state 6 action and the shot for Ids 58 and 63.
		yield return new WaitForSeconds(timeDelay);
		Release();
	}	

	/// <summary>
	/// Spawns one projectile per call. The effect animation and spawn offset depend on Id; an
	/// ArrowManager is then added carrying direction, Id, the attack after a critical roll and the
	/// knockback power, and a coroutine returns the unit to charging.
	/// </summary>
	private void Release () {
		// Doubleshot Chance
		if (isDoubleShot) {
			// The second shot of a double shot uses up the flag and restores the normal hold time,
			// so double shots never chain.
			isDoubleShot = false;
			currentHoldTime = holdTime;	
		} else if (isSpecialAbilityEna) {
			if (classType == ClassType.Archer || classType == ClassType.Magician) {
				int randomNumber = UnityEngine.Random.Range(1, 100);
				if (randomNumber < iDoubleShotProbablity) {
					isDoubleShot = true;
					// The next hold lasts only 0.15 s, which produces the quick second shot.
					currentHoldTime = 0.15f;
					float fDoubleShotPosY = 0f;
					fDoubleShotPosY = _transform.position.y + (fHighJumpHeight * iHeightRatio);
					Transform prefabDoubleShot = Instantiate(prefabGlobalObject, new Vector3(_transform.position.x,fDoubleShotPosY,_transform.position.z-1), _transform.rotation) as Transform;
					prefabDoubleShot.parent = _transform;
					prefabDoubleShot.gameObject.SetActive(true);
					if (direction > 0) {
						prefabDoubleShot.localRotation = Quaternion.Euler(0, 180, 0);
					}
					PackedSprite spriteDubleShot = prefabDoubleShot.GetComponent<PackedSprite>();
					spriteDubleShot.PlayAnim("Doubleshot");
				}
			}
		}
		
		Transform prefab;
		if (Id == 10 || Id == 53) {
			_soundManager.PlayArrow();
			// Shifted against the direction of travel by 10 * iWidthRatio, which is 12.8 at a
			// width of 800.
			prefab = Instantiate(prefabGlobalObject, new Vector3(_transform.position.x - (10*iWidthRatio*direction),_transform.position.y - 19,_transform.position.z), _transform.rotation) as Transform;
			prefab.gameObject.SetActive(true);
			PackedSprite spritePrefab = prefab.GetComponent<PackedSprite>();
			spritePrefab.PlayAnim("Arrow");
		} else if (Id == 54) {
			_soundManager.PlayArrow();
			prefab = Instantiate(prefabGlobalObject, new Vector3(_transform.position.x - (10*iWidthRatio*direction),_transform.position.y - 18,_transform.position.z), _transform.rotation) as Transform;
			prefab.gameObject.SetActive(true);
			PackedSprite spritePrefab = prefab.GetComponent<PackedSprite>();
			spritePrefab.PlayAnim("ArrowBandit");
		} else if (Id == 11) {
			_soundManager.PlayArrow();
			prefab = Instantiate(prefabGlobalObject, new Vector3(_transform.position.x,_transform.position.y - 18,_transform.position.z), _transform.rotation) as Transform;
			prefab.gameObject.SetActive(true);
			PackedSprite spritePrefab = prefab.GetComponent<PackedSprite>();
			spritePrefab.PlayAnim("Arrow");
		} else if (Id == 28) {
			_soundManager.PlayArrow();
			prefab = Instantiate(prefabGlobalObject, new Vector3(_transform.position.x,_transform.position.y - 16,_transform.position.z), _transform.rotation) as Transform;
			prefab.gameObject.SetActive(true);
			PackedSprite spritePrefab = prefab.GetComponent<PackedSprite>();
			spritePrefab.PlayAnim("ArrowUHunter");
		} else if (Id == 12) {
			_soundManager.PlayArrow();
			prefab = Instantiate(prefabGlobalObject, new Vector3(_transform.position.x - (40*iWidthRatio*direction),_transform.position.y - 12,_transform.position.z), _transform.rotation) as Transform;
			prefab.gameObject.SetActive(true);
			PackedSprite spritePrefab = prefab.GetComponent<PackedSprite>();
			spritePrefab.PlayAnim("Arrow");
		} else if (Id == 29) {
			_soundManager.PlayArrow();
			prefab = Instantiate(prefabGlobalObject,  new Vector3(_transform.position.x - (40*iWidthRatio*direction),_transform.position.y - 12.5f,_transform.position.z), _transform.rotation) as Transform;
			prefab.gameObject.SetActive(true);
			PackedSprite spritePrefab = prefab.GetComponent<PackedSprite>();
			spritePrefab.PlayAnim("ArrowURanger");
		} else if (Id == 13) {
			_soundManager.PlayArrow();
			prefab = Instantiate(prefabGlobalObject, new Vector3(_transform.position.x - (50*iWidthRatio*direction),_transform.position.y - 11,_transform.position.z), _transform.rotation) as Transform;
			prefab.gameObject.SetActive(true);
			PackedSprite spritePrefab = prefab.GetComponent<PackedSprite>();
			spritePrefab.PlayAnim("Arrow");
		} else if (Id == 30) {
			_soundManager.PlayArrow();
			prefab = Instantiate(prefabGlobalObject, new Vector3(_transform.position.x - (50*iWidthRatio*direction),_transform.position.y - 12,_transform.position.z), _transform.rotation) as Transform;
			prefab.gameObject.SetActive(true);
			PackedSprite spritePrefab = prefab.GetComponent<PackedSprite>();
			spritePrefab.PlayAnim("ArrowURanger");
		} else if (Id == 14) {
			_soundManager.PlayArrow();
			prefab = Instantiate(prefabGlobalObject, new Vector3(_transform.position.x - (0*iWidthRatio*direction),_transform.position.y - 17,_transform.position.z), _transform.rotation) as Transform;
			prefab.gameObject.SetActive(true);
			PackedSprite spritePrefab = prefab.GetComponent<PackedSprite>();
			spritePrefab.PlayAnim("Arrow");
		} else if (Id == 31) {
			_soundManager.PlayArrow();
			prefab = Instantiate(prefabGlobalObject, new Vector3(_transform.position.x - (0*iWidthRatio*direction),_transform.position.y - 20.5f,_transform.position.z), _transform.rotation) as Transform;
			prefab.gameObject.SetActive(true);
			PackedSprite spritePrefab = prefab.GetComponent<PackedSprite>();
			spritePrefab.PlayAnim("ArrowUHunter");
		} else if (Id == 38) {
			_soundManager.PlayArrow();
			prefab = Instantiate(prefabGlobalObject, new Vector3(_transform.position.x,_transform.position.y-4,_transform.position.z), _transform.rotation) as Transform;
			prefab.gameObject.SetActive(true);
			PackedSprite spritePrefab = prefab.GetComponent<PackedSprite>();
			spritePrefab.PlayAnim("ArrowJavelineer");
		} else if (Id == 45) {
			_soundManager.PlayArrow();
			prefab = Instantiate(prefabGlobalObject, new Vector3(_transform.position.x - (10*iWidthRatio*direction),_transform.position.y - 17,_transform.position.z), _transform.rotation) as Transform;
			prefab.gameObject.SetActive(true);
			PackedSprite spritePrefab = prefab.GetComponent<PackedSprite>();
			spritePrefab.PlayAnim("ArrowWindwalker");
		} else if (Id == 15 || Id == 17 || Id == 33 || Id == 18 || Id == 19 || Id == 35) {
			_soundManager.PlayFireball();
			prefab = Instantiate(prefabGlobalObject, new Vector3(_transform.position.x,_transform.position.y-7,_transform.position.z), _transform.rotation) as Transform;
			prefab.gameObject.SetActive(true);
			PackedSprite spritePrefab = prefab.GetComponent<PackedSprite>();
			spritePrefab.PlayAnim("Flame");
		} else if (Id == 16) {
			_soundManager.PlayFireball();
			prefab = Instantiate(prefabGlobalObject, new Vector3(_transform.position.x,_transform.position.y-7,_transform.position.z), _transform.rotation) as Transform;
			prefab.gameObject.SetActive(true);
			PackedSprite spritePrefab = prefab.GetComponent<PackedSprite>();
			spritePrefab.PlayAnim("FlameWizard");
		} else if (Id == 32) {
			_soundManager.PlayFireball();
			prefab = Instantiate(prefabGlobalObject, new Vector3(_transform.position.x,_transform.position.y-7,_transform.position.z), _transform.rotation) as Transform;
			prefab.gameObject.SetActive(true);
			PackedSprite spritePrefab = prefab.GetComponent<PackedSprite>();
			spritePrefab.PlayAnim("FlameUEnchantress");
		}  else if (Id == 34) {
			_soundManager.PlayFireball();
			prefab = Instantiate(prefabGlobalObject, new Vector3(_transform.position.x,_transform.position.y-7,_transform.position.z), _transform.rotation) as Transform;
			prefab.gameObject.SetActive(true);
			PackedSprite spritePrefab = prefab.GetComponent<PackedSprite>();
			spritePrefab.PlayAnim("FlameUSage");
		} else if (Id == 55) {
			_soundManager.PlayFireball();
			prefab = Instantiate(prefabGlobalObject, new Vector3(_transform.position.x,_transform.position.y-7,_transform.position.z), _transform.rotation) as Transform;
			prefab.gameObject.SetActive(true);
			PackedSprite spritePrefab = prefab.GetComponent<PackedSprite>();
			spritePrefab.PlayAnim("FlameBanditMage");
		} else if (Id == 60) {
			_soundManager.PlayFireball();
			prefab = Instantiate(prefabGlobalObject, new Vector3(_transform.position.x,_transform.position.y-7,_transform.position.z), _transform.rotation) as Transform;
			prefab.gameObject.SetActive(true);
			PackedSprite spritePrefab = prefab.GetComponent<PackedSprite>();
			spritePrefab.PlayAnim("FlameBlackMage");
		} else if (Id == 58) {
			_soundManager.PlayFireball();
			prefab = Instantiate(prefabGlobalObject, new Vector3(_transform.position.x - (15*1f),_transform.position.y-3,_transform.position.z), _transform.rotation) as Transform;
			prefab.gameObject.SetActive(true);
			PackedSprite spritePrefab = prefab.GetComponent<PackedSprite>();
			spritePrefab.PlayAnim("FlameDrakeRed");
		} else if (Id == 63) {
			_soundManager.PlayFireball();
			prefab = Instantiate(prefabGlobalObject, new Vector3(_transform.position.x-(24f),_transform.position.y-7,_transform.position.z), _transform.rotation) as Transform;
			prefab.gameObject.SetActive(true);
			PackedSprite spritePrefab = prefab.GetComponent<PackedSprite>();
			spritePrefab.PlayAnim("FlameKuregon");
		}else if (Id == 42) {
			_soundManager.PlayFireball();
			prefab = Instantiate(prefabGlobalObject, new Vector3(_transform.position.x,_transform.position.y-7,_transform.position.z), _transform.rotation) as Transform;
			prefab.gameObject.SetActive(true);
			PackedSprite spritePrefab = prefab.GetComponent<PackedSprite>();
			spritePrefab.PlayAnim("FlameArchmage");
		} else { // Archer and Sniper
			_soundManager.PlayArrow();
			// Any Id not matched above fires a plain Arrow from the default offset.
			prefab = Instantiate(prefabGlobalObject, new Vector3(_transform.position.x,_transform.position.y-7,_transform.position.z), _transform.rotation) as Transform;
			prefab.gameObject.SetActive(true);
			PackedSprite spritePrefab = prefab.GetComponent<PackedSprite>();
			spritePrefab.PlayAnim("Arrow");
		}
		// Uses the string form of AddComponent; the component is then fetched again for each field
		// it receives.
		prefab.gameObject.AddComponent("ArrowManager");
		prefab.gameObject.GetComponent<ArrowManager>().direction = direction;
		prefab.gameObject.GetComponent<ArrowManager>().id = Id;
		if (classType == ClassType.Magician) {
			float tempAtk = M_Atk;
			// The critical roll happens per projectile, on a copy, so M_Atk itself stays
			// unchanged.
			tempAtk = GetCriticalRate(tempAtk);
			prefab.gameObject.GetComponent<ArrowManager>().M_Atk = tempAtk;
			prefab.gameObject.GetComponent<ArrowManager>().isMagicalAtk = true;
			prefab.gameObject.GetComponent<ArrowManager>().KnockBackPower = KnockBackPower;
			// The projectile takes this unit's tag so the opposing side treats it as an attacker,
			// while tag scans skip it by name.
			prefab.gameObject.tag = tag;
			StartCoroutine("WaitFinishShootAnimMage");
		} else {
			float tempAtk = P_Atk;
			tempAtk = GetCriticalRate(tempAtk);
			prefab.gameObject.GetComponent<ArrowManager>().P_Atk = tempAtk;
			prefab.gameObject.GetComponent<ArrowManager>().KnockBackPower = KnockBackPower;
			prefab.gameObject.tag = tag;
			// Physical shooters wait 0.15 s before charging again, magicians 0.1 s.
			StartCoroutine("WaitFinishShootAnim");
		}
	}
	
	void OnAnimationFinish(SpriteBase anim)
	{
			// A finished attack swing returns the unit to moving and removes the critical
			// multiplier. A finished Charge, at animation index 2, moves the unit into the charge
			// loop.
			if(state == 1 && !isKnockBack && !isDead) {
				state = 2; // Change to MOVE, no Attack 
				isPlaying = false;
				P_Atk = basePhyAtk;
			} else if(state == 3 && !isDead && anim.CurAnimIndex == 2) { // Charge
				state = 7; // Change to Charging Loop
				isPlaying = false;
			}			
	}
	
	void OnTriggerEnter(Collider other) 
	{
		// Ignores same-side objects, projectile clones and contacts while dead; the other object
		// must carry a UnitBattleManager.
		if( !CompareTag(other.tag)	&& other.name != "GlobalObj(Clone)" && !isDead) {
			_nbm = other.transform.gameObject.GetComponent<UnitBattleManager>()	;
			if (!_nbm.isDead) {
				// Only the player-tagged side resolves a clash, applying damage in both
				// directions, so each contact is handled once even though both colliders fire.
				if (CompareTag(playerTag)) {
					 _soundManager.PlayClash();
					// Each hit passes the attacker's BattleId as its slot, so repeated overlaps
					// from the same attacker are ignored until a knockback clears the flags.
					_nbm.KnockBackPosition(P_Atk, KnockBackPower, BattleId, false, false, Id);
					KnockBackPosition(_nbm.P_Atk, _nbm.KnockBackPower, _nbm.BattleId, false, false, _nbm.Id);
				}
							
				// Obsidian Knight
				if (Id == 41 && !isDead) {
					// Id 41 heals from each contact, on either side.
					GetRegenHpValueForObsKnight(_nbm.P_Def);
								
				}
			}
		}
	}

	private void GetRegenHpValueForObsKnight(float opptPhy_Def) {
		// Example: P_Atk 60 against a defence of 20 gives 12 HP, applied after 0.5 s if the unit
		// is still alive.
		fRegenHpValue = (P_Atk - opptPhy_Def) * 0.3f; // 30% of (Attack - Def)
		if (fRegenHpValue < 0) {
			fRegenHpValue = 0;
		}
		StartCoroutine("RegenHealthObsKnight");
	}

	IEnumerator RegenHealthObsKnight() {
		yield return new WaitForSeconds (0.5f);
		if (!isDead) {
			Heal(fRegenHpValue);	
		}
	}
	
	private float GetCriticalRate (float tempAtk) {
		// Rolls 1 to 99, so a CriticalRate of 20 succeeds on 19 of 99 rolls and a rate of 100 or
		// more always does. Example: 40 * 1.5 = 60.
		int randomNumber = UnityEngine.Random.Range(1, 100);
		if(randomNumber < CriticalRate) {
			tempAtk *= CriticalDmg;
			
			float fCritPosy = 0f;
			// Unlike the dodge and double-shot effects, the height here is not scaled by
			// iHeightRatio.
			fCritPosy = _transform.position.y + (fHighJumpHeight);
			Transform prefabCrit = Instantiate(prefabGlobalObject, new Vector3(_transform.position.x,fCritPosy,_transform.position.z-1), _transform.rotation) as Transform;
			prefabCrit.parent = _transform;
			prefabCrit.gameObject.SetActive(true);
			if (direction > 0) {
				prefabCrit.localRotation = Quaternion.Euler(0, 180, 0);
			}
			PackedSprite prefabCritSprite = prefabCrit.GetComponent<PackedSprite>();
			prefabCritSprite.PlayAnim("Critical");
		}
		return tempAtk;
	}
	
	/* Adjustment for the position of effect applied to the index unit position*/
	private Vector2 PostEffectAjustment (int id) {
		// Offsets for effects attached to a unit of the given Id. Ids with no case get (0, 0), and
		// callers use posY negated.
		Vector2 pos;
		float posX = 0f;
		float posY = 0f;
		switch (id) { // HealCleric
			case 0:
				posX = 3f;
			break;
			case 1:
				posX = 3f;
			break;
			case 2:
				posX = 4.5f;
				posY = 17f;
			break;
			case 21:
				posX = 5f;
				posY = 17f;
			break;
			case 51:	// Wall Gorilla
				posX = -18f;
				posY = 17f;
			break;
			case 47: // Iron Bull
			case 52: // Furious Mantis
				posY = 17f;
			break;
			case 3:
				posX = 3f;
			break;
			case 4:
				posX = -8.5f;
			break;
			case 22:
				posX = -10f;
			break;
			case 5:
				posX = 4.8f;
				posY = 16f;
			break;
			case 23:
				posX = -14f;
				posY = 16f;
			break;
			case 6:
				posX = -7.8f;
			break;
			case 24:
				posX = -9f;
			break;
			case 7:
				posX = 5.5f;
				posY = 18f;
			break;
			case 25:
				posX = -18f;
				posY = 18f;
			break;
			case 41: // Obsidian Knight
				posX = -4f;
				posY = 18f;
			break;
			case 8:
				posX = -1.8f;
			break;
			case 26:
				posX = -1.8f;
			break;
			case 9:
				posX = -1f;
			break;
			case 27:
				posX = -1f;
			break;
			case 10:
				posX = -1.5f;
			break;
			case 11:
				posX = -1.5f;
			break;
			case 28:
				posX = -3f;
			break;
			case 13:
				posX = 0f;
			break;
			case 14:
				posX = -1f;
			break;
			case 31:
				posX = -3f;
			break;
			case 15:
				posX = -6f;
			break;
			case 16:
				posX = -6f;
			break;
			case 32:
				posX = -3f;
			break;
			case 33:
				posX = -3f;
			break;
			case 17:
				posX = -3f;
			break;
			case 18:
				posX = -3f;
			break;
			case 34:
				posX = -5f;
			break;
			case 19:
				posX = -3f;
			break;
			case 35:
				posX = -3f;
			break;
			case 36:
				posX = 5f;
			break;
			case 37:
				posX = 1f;
			break;
			case 38:
				posX = -1f;
			break;
			case 39:
				posX = -4f;
			break;
			case 40:
				posX = 5.5f;
			break;
			case 42:
				posX = -1f;
			break;
			case 57:
				posX = 8f;
				posY = -4f;
			break;
			case 58:
				posX = 8f;
				posY = -4f;
			break;
			case 43:
				posX = 2.5f;
				posY = 21f;
			break;
			case 44:
				posX = 5f;
			break;
			case 45:
				posX = -2f;
			break;
			case 63: // Kuregon
				posY = 20f;
			break;
			case 20:
				posX = 5f;
			break;
			case 48: //Lignum
				posX = 4f;
			break;
			case 49: //Lapis
				posX = 5f;
			break;
			case 50: // Odium 
				posX = -9f;
			break;
			case 54:
				posX = -1f;
			break;
			case 55:
				posX = -3.5f;
			break;
			case 56:
				posX = 3f;
			break;
			case 59:
				posX = 3f;
			break;
			case 60:
				posX = -6f;
			break;
			case 61:
				posX = 2f;
			break;
			case 62:
				posX = 3f;
			break;
		}
		pos = new Vector2(posX, posY);
		return pos;
	}
	
	// Pause game
	void OnPauseGame (bool pauseGame) {
		// Dead units ignore pause, so they keep animating their death and fade. Unpausing also
		// forces Time.timeScale back to 1.
		if(!isDead){ 
		isPauseGame = pauseGame;
		if (pauseGame) {
			sprite.PauseAnim();
		} else {
			Time.timeScale = 1;
			sprite.UnpauseAnim();
			}	
		}
	}

	void OnDestroy () {
		// Removes both handlers; the null checks skip managers that no longer exist.
		if (BaseManager<PauseGameManager>.Instance != null) {
			BaseManager<PauseGameManager>.Instance.OnPauseGame -= OnPauseGame;
		}
		if (Id != 19 || Id != 35) { // Cleric and Archmage
			if (LoadingController.GetInstance() != null) {
				LoadingController.GetInstance().OnOpeningAnimationDone -= OnOpeningAnimationDone;
			}
		}
	}
}
