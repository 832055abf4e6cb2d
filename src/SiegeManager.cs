/*
 * Builds two fixed catalogues of siege battle setups. Once activated, it counts in-game days and,
 * every siegeInterval days, puts a randomly picked idle siege building into the SIEGE state. Awake
 * fills both catalogues and caches the scene's TklEvent objects. LoadData restores the day counter
 * and then calls Init, which subscribes OnDayPassed to the calendar only when the Gladery event
 * has left IDLE or forceActivate is set. Each time the counter reaches the interval, ApplySiege
 * picks a target and raises OnSiege. GetSiegeDataPrototype looks up a setup by event name in the
 * catalogue chosen by Type, and SaveData persists the counter under a temporary or a regular key.
 */
using UnityEngine;
using System.Collections.Generic;
using System;

public class SiegeManager : BaseManager<SiegeManager> {
	/// <summary>
	/// When true, lets UpdateSiegeManager subscribe to the calendar regardless of the Gladery event
	/// state.
	/// </summary>
	private bool forceActivate;
	/// <summary>
	/// Days counted since the last siege. OnDayPassed compares it with siegeInterval, and it is the
	/// only value SaveData persists.
	/// </summary>
	private int currentInterval;
	public delegate void OnSiegeEvent(TklEvent tklEvent);
	/// <summary>
	/// Raised by ApplySiege with the event that was just put under siege. OnDestroy removes all
	/// handlers.
	/// </summary>
	public event OnSiegeEvent OnSiege;
	/// <summary>
	/// Selects the catalogue GetSiegeDataPrototype searches: DefaultSiege uses the normal list and
	/// EnemySiege the enemy list.
	/// </summary>
	public enum Type{
		DefaultSiege,
		EnemySiege,
	}

	/// <summary>
	/// Days between sieges; as a public field on a component it can be changed in the Inspector.
	/// LoadData also returns it when no counter was saved. In that case the counter starts at 84,
	/// so the first OnDayPassed after activation triggers a siege.
	/// </summary>
	public int siegeInterval=84;

	/// <summary>
	/// Built in Awake and rebuilt on every lookup. It holds the 13 settlement entries followed by
	/// the dungeon rooms.
	/// </summary>
	private List<SiegeDataPrototype>normalSiegeDataList;
	private List<SiegeDataPrototype>enemySiegeDataList;

	/// <summary>
	/// Set once the calendar subscription has been made. OnDayPassed ignores days until it is true.
	/// </summary>
	private bool isActivated;

	/// <summary>
	/// TklEvent objects from the scene. Awake fills it with all of them; after ApplySiege it holds
	/// only the siege candidates.
	/// </summary>
	private TklEvent[]tklEvents;

	private void OnDestroy() {
		// Removes every OnSiege subscriber when the manager is destroyed.
		OnSiege=null;
	}
	private void Awake(){
		// FindObjectsOfType returns only active objects, so inactive TklEvents are not cached
		// here.
		tklEvents=FindObjectsOfType(typeof(TklEvent))as TklEvent[];

		// Both catalogues are built eagerly here, although every lookup rebuilds them again.
		normalSiegeDataList = GetNormalSiegeDataList();
		enemySiegeDataList=GetEnemySiegeDataList();
	}

	/// <summary>
	/// Whatever the list held, it is replaced by a freshly built one from InsertEnemySiegeData.
	/// Each caller therefore receives new prototype objects with isSieged false, and changes made
	/// to earlier results are gone.
	/// </summary>
	private List<SiegeDataPrototype> GetEnemySiegeDataList()
	{
		if(enemySiegeDataList==null)
		{
			enemySiegeDataList=new List<SiegeDataPrototype>();
		}

		enemySiegeDataList=InsertEnemySiegeData();
		return enemySiegeDataList;
	}

	/// <summary>
	/// Same rebuild pattern as the enemy list: every call replaces the list with new entries from
	/// InsertNormalSiegeData.
	/// </summary>
	private List<SiegeDataPrototype> GetNormalSiegeDataList()
	{
		if(normalSiegeDataList==null)
		{
			normalSiegeDataList=new List<SiegeDataPrototype>();
		}

		normalSiegeDataList=InsertNormalSiegeData();
		return normalSiegeDataList;
	}

	/// <summary>
	/// Creates the 13 enemy setups in three tiers. Six easy entries pay 500 gold, four normal
	/// entries pay 1000 gold and 5 kurestal, and three hard entries pay 2000 gold and 10 kurestal.
	/// The titles match the first 13 normal entries; only Aldor differs, with 125 total stats here
	/// against 120 there.
	/// </summary>
	private List<SiegeDataPrototype> InsertEnemySiegeData()
	{
		enemySiegeDataList=new List<SiegeDataPrototype>();
		//easy
		enemySiegeDataList.Add(InitSiegeDataPrototype("Hilltown Hamlet",1,3,25,FormationData.Formation.Attacker_2,0,3,500,0,0,false));
		enemySiegeDataList.Add(InitSiegeDataPrototype("Luogh Village",2,3,30,FormationData.Formation.Defender_1,0,3,500,0,0,false));
		enemySiegeDataList.Add(InitSiegeDataPrototype("Jainesmire",3,5,40,FormationData.Formation.Defender_2,0,3,500,0,0,false));
		enemySiegeDataList.Add(InitSiegeDataPrototype("Tevmont",3,5,45,FormationData.Formation.Defender_2,0,3,500,0,0,false));
		enemySiegeDataList.Add(InitSiegeDataPrototype("Kettsford Village",4,5,59,FormationData.Formation.Attacker_2,0,3,500,0,0,false));
		enemySiegeDataList.Add(InitSiegeDataPrototype("Bartarium",4,5,70,FormationData.Formation.Attacker_1,0,3,500,0,0,false));

		//normal
		enemySiegeDataList.Add(InitSiegeDataPrototype("Hollorim",3,4,40,FormationData.Formation.Defender_2,0,3,1000,5,0,false));
		enemySiegeDataList.Add(InitSiegeDataPrototype("Drogus",4,5,59,FormationData.Formation.Defender_1,0,3,1000,5,0,false));
		enemySiegeDataList.Add(InitSiegeDataPrototype("Gladery",5,5,90,FormationData.Formation.Defender_2,0,3,1000,5,0,false));
		enemySiegeDataList.Add(InitSiegeDataPrototype("Cheviot",5,5,110,FormationData.Formation.Attacker_1,0,3,1000,5,0,false));
		//hard
		enemySiegeDataList.Add(InitSiegeDataPrototype("Lundene",5,5,100,FormationData.Formation.Balancer_1,0,3,2000,10,0,false));
		enemySiegeDataList.Add(InitSiegeDataPrototype("Jemsworth",5,5,115,FormationData.Formation.Balancer_1,0,3,2000,10,0,false));
		enemySiegeDataList.Add(InitSiegeDataPrototype("Aldor",5,5,125,FormationData.Formation.Attacker_2,0,3,2000,10,0,false));
		return enemySiegeDataList;
	}

	/// <summary>
	/// Builds a setup whose enemy force is described only by a unit count, a stat total and a
	/// preset formation. For "Hilltown Hamlet",1,3,25,Attacker_2,0,3,500,0,0,false the result has
	/// difficulty 1, 3 units with 25 total stats, siege cost 0, time required 3, and a reward of
	/// 500 gold, 0 kurestal and 0 training points.
	/// </summary>
	private SiegeDataPrototype InitSiegeDataPrototype(string siegeTitle,int difficulty,int siegeUnitSize,int siegeUnitTotalStats,FormationData.Formation formation,
	                                        int siegeCost,int timeRequired,int gold,int kurestal,int trainingPoint,bool isSieged)
	{
		SiegeDataPrototype siegeDataPrototype=new SiegeDataPrototype();
		Reward reward=new Reward();
		BattleUnitsData battleUnitsData=new BattleUnitsData();
		FormationData formationData=new FormationData();
		
		siegeDataPrototype.siegeTitle=siegeTitle;
		siegeDataPrototype.isSieged=isSieged;
		siegeDataPrototype.difficulty=difficulty;
		siegeDataPrototype.siegeCost=siegeCost;
		siegeDataPrototype.timeRequired=timeRequired;
		siegeDataPrototype.battleUnitsData=battleUnitsData;
		
		// The battle data object was attached just above, so these writes through the prototype
		// fill the same instance.
		siegeDataPrototype.battleUnitsData.siegeUnitSize=siegeUnitSize;
		siegeDataPrototype.battleUnitsData.siegeUnitTotalStats=siegeUnitTotalStats;
		siegeDataPrototype.battleUnitsData.formationData=formationData;
		
		formationData.formation=formation;
		// The formation is assigned before Init, so Init runs with the chosen formation already in
		// place.
		formationData.Init();
		
		// The reward is attached before its fields are set; both names refer to the same object,
		// so the later writes still land in the prototype.
		siegeDataPrototype.reward=reward;
		reward.gold=gold;
		reward.kurestal=kurestal;
		reward.trainingPoint=trainingPoint;
		return siegeDataPrototype;
	}

	/// <summary>
	/// Builds a setup from an explicit unit roster instead of a size and stat total. Unit size and
	/// total stats stay 0 and the formation is fixed to Customize. The units array reference is
	/// stored as passed in.
	/// </summary>
	private SiegeDataPrototype InitSiegeDataPrototype(string siegeTitle,int difficulty,int siegeCost,int timeRequired,
	                                        int gold,int kurestal,int trainingPoint,bool isSieged,Unit[] units)
	{
		SiegeDataPrototype siegeDataPrototype=new SiegeDataPrototype();
		Reward reward=new Reward();
		BattleUnitsData battleUnitsData=new BattleUnitsData();
		FormationData formationData=new FormationData();
		
		siegeDataPrototype.siegeTitle=siegeTitle;
		siegeDataPrototype.isSieged=isSieged;
		siegeDataPrototype.difficulty=difficulty;
		siegeDataPrototype.siegeCost=siegeCost;
		siegeDataPrototype.timeRequired=timeRequired;
		siegeDataPrototype.battleUnitsData=battleUnitsData;
		
		siegeDataPrototype.battleUnitsData.siegeUnitSize=0;
		siegeDataPrototype.battleUnitsData.units=units;
		siegeDataPrototype.battleUnitsData.siegeUnitTotalStats=0;
		siegeDataPrototype.battleUnitsData.formationData=formationData;
		
		formationData.formation=FormationData.Formation.Customize;
		formationData.Init();
		
		siegeDataPrototype.reward=reward;
		reward.gold=gold;
		reward.kurestal=kurestal;
		reward.trainingPoint=trainingPoint;
		return siegeDataPrototype;

	}

	/// <summary>
	/// Creates the DefaultSiege catalogue: the 13 settlement entries, then 32 dungeon rooms, 45
	/// entries in all. The rooms are 3 for Dungeon1, 4 each for Dungeon2 and Dungeon3, 5 each for
	/// Dungeon4 to Dungeon6, and 6 for Dungeon7. Lookups match on these title strings, so a title
	/// must equal the TklEvent name the caller passes in.
	/// </summary>
	private List<SiegeDataPrototype> InsertNormalSiegeData()
	{
		normalSiegeDataList=new List<SiegeDataPrototype>();

		//easy
		normalSiegeDataList.Add(InitSiegeDataPrototype("Hilltown Hamlet",1,3,25,FormationData.Formation.Attacker_2,0,3,500,0,0,false));
		normalSiegeDataList.Add(InitSiegeDataPrototype("Luogh Village",2,3,30,FormationData.Formation.Defender_1,0,3,500,0,0,false));
		normalSiegeDataList.Add(InitSiegeDataPrototype("Jainesmire",3,5,40,FormationData.Formation.Defender_2,0,3,500,0,0,false));
		normalSiegeDataList.Add(InitSiegeDataPrototype("Tevmont",3,5,45,FormationData.Formation.Defender_2,0,3,500,0,0,false));
		normalSiegeDataList.Add(InitSiegeDataPrototype("Kettsford Village",4,5,59,FormationData.Formation.Attacker_2,0,3,500,0,0,false));
		normalSiegeDataList.Add(InitSiegeDataPrototype("Bartarium",4,5,70,FormationData.Formation.Attacker_1,0,3,500,0,0,false));

		//normal
		normalSiegeDataList.Add(InitSiegeDataPrototype("Hollorim",3,4,40,FormationData.Formation.Defender_2,0,3,1000,5,0,false));
		normalSiegeDataList.Add(InitSiegeDataPrototype("Drogus",4,5,59,FormationData.Formation.Defender_1,0,3,1000,5,0,false));
		normalSiegeDataList.Add(InitSiegeDataPrototype("Gladery",5,5,90,FormationData.Formation.Defender_2,0,3,1000,5,0,false));
		normalSiegeDataList.Add(InitSiegeDataPrototype("Cheviot",5,5,110,FormationData.Formation.Attacker_1,0,3,1000,5,0,false));
		//hard
		normalSiegeDataList.Add(InitSiegeDataPrototype("Lundene",5,5,100,FormationData.Formation.Balancer_1,0,3,2000,10,0,false));
		normalSiegeDataList.Add(InitSiegeDataPrototype("Jemsworth",5,5,115,FormationData.Formation.Balancer_1,0,3,2000,10,0,false));
		normalSiegeDataList.Add(InitSiegeDataPrototype("Aldor",5,5,120,FormationData.Formation.Attacker_2,0,3,2000,10,0,false));

		//event
		//a
		Unit[]units;
		units=new Unit[3];
		units[0]=Unit.Init(UnitEnum.BanditWarrior,"haha",30,30,5,15);
		units[1]=Unit.Init(UnitEnum.BanditWarrior,"haha1",25,35,5,15);
		units[2]=Unit.Init(UnitEnum.BanditArcher,"haha4",25,20,10,25);
		// Dungeon rooms pass difficulty 0, siege cost 0 and time required 3. This first room
		// rewards 1000 gold and 5 kurestal.
		normalSiegeDataList.Add(InitSiegeDataPrototype("Dungeon1 Room1",0,0,3,1000,5,0,false,units));

		//b
		units=new Unit[4];
		units[0]=Unit.Init(UnitEnum.BanditWarrior,"haha",30,35,5,15);
		units[1]=Unit.Init(UnitEnum.BanditWarrior,"haha1",25,40,5,15);
		units[2]=Unit.Init(UnitEnum.BanditMage,"haha3",25,10,20,30);
		units[3]=Unit.Init(UnitEnum.BanditArcher,"haha4",25,20,10,30);
		normalSiegeDataList.Add(InitSiegeDataPrototype("Dungeon1 Room2",0,0,3,1200,8,0,false,units));

		//c
		units=new Unit[5];
		units[0]=Unit.Init(UnitEnum.BattleMage,"haha",30,100,20,5);
		units[1]=Unit.Init(UnitEnum.BanditWarrior,"haha1",25,45,5,15);
		units[2]=Unit.Init(UnitEnum.BanditWarrior,"haha2",25,45,5,15);
		units[3]=Unit.Init(UnitEnum.BanditMage,"haha3",25,10,20,35);
		units[4]=Unit.Init(UnitEnum.BanditArcher,"haha4",25,20,10,35);
		normalSiegeDataList.Add(InitSiegeDataPrototype("Dungeon1 Room3",0,0,3,1500,10,0,false,units));

		//a
		units=new Unit[4];
		units[0]=Unit.Init(UnitEnum.BanditWarrior,"haha",30,30,5,15);
		units[1]=Unit.Init(UnitEnum.BanditWarrior,"haha1",25,35,5,15);
		units[2]=Unit.Init(UnitEnum.BanditWarrior,"haha2",25,35,5,15);
		units[3]=Unit.Init(UnitEnum.BanditArcher,"haha4",25,20,10,25);
		normalSiegeDataList.Add(InitSiegeDataPrototype("Dungeon2 Room1",0,0,3,1200,6,0,false,units));

		//b
		units=new Unit[4];
		units[0]=Unit.Init(UnitEnum.BanditWarrior,"haha",15,30,5,35);
		units[1]=Unit.Init(UnitEnum.BanditMage,"haha2",25,5,40,15);
		units[2]=Unit.Init(UnitEnum.BanditArcher,"haha3",25,20,10,30);
		units[3]=Unit.Init(UnitEnum.BanditArcher,"haha4",25,20,10,30);
		normalSiegeDataList.Add(InitSiegeDataPrototype("Dungeon2 Room2",0,0,3,1500,8,0,false,units));

		//c
		units=new Unit[4];
		units[0]=Unit.Init(UnitEnum.BanditWarrior,"haha",15,30,5,40);
		units[1]=Unit.Init(UnitEnum.BanditMage,"haha2",25,5,45,15);
		units[2]=Unit.Init(UnitEnum.BanditMage,"haha3",25,10,20,35);
		units[3]=Unit.Init(UnitEnum.BanditArcher,"haha4",25,20,10,35);
		normalSiegeDataList.Add(InitSiegeDataPrototype("Dungeon2 Room3",0,0,3,1800,10,0,false,units));

		//e
		units=new Unit[5];
		units[0]=Unit.Init(UnitEnum.Phantom,"haha",35,80,5,20);
		units[1]=Unit.Init(UnitEnum.BanditWarrior,"haha1",30,45,5,15);
		units[2]=Unit.Init(UnitEnum.BanditMage,"haha2",30,45,5,15);
		units[3]=Unit.Init(UnitEnum.BanditMage,"haha3",30,20,10,35);
		units[4]=Unit.Init(UnitEnum.BanditArcher,"haha4",30,20,10,35);
		normalSiegeDataList.Add(InitSiegeDataPrototype("Dungeon2 Room4",0,0,3,2000,12,0,false,units));

		//a
		units=new Unit[4];
		units[0]=Unit.Init(UnitEnum.BlackKnight,"haha",40,40,5,15);
		units[1]=Unit.Init(UnitEnum.BlackWarrior,"haha1",30,50,5,15);
		units[2]=Unit.Init(UnitEnum.BlackWarrior,"haha2",30,50,5,15);
		units[3]=Unit.Init(UnitEnum.BlackArcher,"haha4",30,20,10,40);
		normalSiegeDataList.Add(InitSiegeDataPrototype("Dungeon3 Room1",0,0,3,1200,6,0,false,units));

		//b
		units=new Unit[4];
		units[0]=Unit.Init(UnitEnum.BlackKnight,"haha",40,45,5,15);
		units[1]=Unit.Init(UnitEnum.BlackWarrior,"haha1",30,55,5,15);
		units[2]=Unit.Init(UnitEnum.BlackMage,"haha3",30,25,10,40);
		units[3]=Unit.Init(UnitEnum.BlackArcher,"haha4",30,25,10,40);
		normalSiegeDataList.Add(InitSiegeDataPrototype("Dungeon3 Room2",0,0,3,1500,8,0,false,units));

		//c
		units=new Unit[5];
		units[0]=Unit.Init(UnitEnum.BlackWarrior,"haha",40,50,5,15);
		units[1]=Unit.Init(UnitEnum.BlackWarrior,"haha1",30,60,5,15);
		units[2]=Unit.Init(UnitEnum.BlackWarrior,"haha2",30,60,5,15);
		units[3]=Unit.Init(UnitEnum.BlackArcher,"haha3",30,30,10,40);
		units[4]=Unit.Init(UnitEnum.BlackArcher,"haha4",30,30,10,40);
		normalSiegeDataList.Add(InitSiegeDataPrototype("Dungeon3 Room3",0,0,3,1800,10,0,false,units));

		//d
		units=new Unit[5];
		units[0]=Unit.Init(UnitEnum.Javelineer,"haha",20,95,5,35);
		units[1]=Unit.Init(UnitEnum.BlackKnight,"haha1",30,65,5,15);
		units[2]=Unit.Init(UnitEnum.BlackKnight,"haha2",30,65,5,15);
		units[3]=Unit.Init(UnitEnum.BlackWarrior,"haha3",30,35,10,40);
		units[4]=Unit.Init(UnitEnum.BlackMage,"haha4",30,10,40,35);
		normalSiegeDataList.Add(InitSiegeDataPrototype("Dungeon3 Room4",0,0,3,2000,12,0,false,units));

		//a
		units=new Unit[4];
		units[0]=Unit.Init(UnitEnum.BlackKnight,"haha",50,60,5,15);
		units[1]=Unit.Init(UnitEnum.BlackKnight,"haha1",40,70,5,15);
		units[2]=Unit.Init(UnitEnum.BlackWarrior,"haha2",40,70,5,15);
		units[3]=Unit.Init(UnitEnum.BlackArcher,"haha3",40,40,10,40);
		normalSiegeDataList.Add(InitSiegeDataPrototype("Dungeon4 Room1",0,0,3,2000,12,0,false,units));

		//b
		units=new Unit[5];
		units[0]=Unit.Init(UnitEnum.BlackKnight,"haha",50,65,5,15);
		units[1]=Unit.Init(UnitEnum.BlackWarrior,"haha1",40,75,5,15);
		units[2]=Unit.Init(UnitEnum.BlackWarrior,"haha2",40,75,5,15);
		units[3]=Unit.Init(UnitEnum.BlackWarrior,"haha3",40,75,5,15);
		units[4]=Unit.Init(UnitEnum.BlackArcher,"haha4",40,45,10,40);
		normalSiegeDataList.Add(InitSiegeDataPrototype("Dungeon4 Room2",0,0,3,2200,15,0,false,units));

		//c
		units=new Unit[5];
		units[0]=Unit.Init(UnitEnum.BlackKnight,"haha",50,70,5,15);
		units[1]=Unit.Init(UnitEnum.BlackWarrior,"haha1",40,80,5,15);
		units[2]=Unit.Init(UnitEnum.BlackWarrior,"haha2",40,80,5,15);
		units[3]=Unit.Init(UnitEnum.BlackMage,"haha3",40,10,50,40);
		units[4]=Unit.Init(UnitEnum.BlackArcher,"haha4",40,50,10,40);
		normalSiegeDataList.Add(InitSiegeDataPrototype("Dungeon4 Room3",0,0,3,2500,15,0,false,units));

		//d
		units=new Unit[5];
		units[0]=Unit.Init(UnitEnum.BlackKnight,"haha",50,75,5,15);
		units[1]=Unit.Init(UnitEnum.BlackWarrior,"haha1",40,85,5,15);
		units[2]=Unit.Init(UnitEnum.BlackMage,"haha2",40,10,55,40);
		units[3]=Unit.Init(UnitEnum.BlackArcher,"haha3",40,55,10,40);
		units[4]=Unit.Init(UnitEnum.BlackArcher,"haha4",40,55,10,40);
		normalSiegeDataList.Add(InitSiegeDataPrototype("Dungeon4 Room4",0,0,3,2600,18,0,false,units));

		//e
		units=new Unit[5];
		units[0]=Unit.Init(UnitEnum.Champion,"haha",50,120,5,20);
		units[1]=Unit.Init(UnitEnum.BlackKnight,"haha1",40,90,5,15);
		units[2]=Unit.Init(UnitEnum.BlackWarrior,"haha2",40,90,5,15);
		units[3]=Unit.Init(UnitEnum.BlackMage,"haha3",40,10,60,40);
		units[4]=Unit.Init(UnitEnum.BlackArcher,"haha4",40,60,10,40);
		normalSiegeDataList.Add(InitSiegeDataPrototype("Dungeon4 Room5",0,0,3,3000,20,0,false,units));

		//a
		units=new Unit[4];
		units[0]=Unit.Init(UnitEnum.BlackKnight,"haha",50,60,5,15);
		units[1]=Unit.Init(UnitEnum.BlackWarrior,"haha1",40,70,5,15);
		units[2]=Unit.Init(UnitEnum.BlackWarrior,"haha2",40,70,5,15);
		units[3]=Unit.Init(UnitEnum.BlackArcher,"haha3",40,40,10,40);
		normalSiegeDataList.Add(InitSiegeDataPrototype("Dungeon5 Room1",0,0,3,2200,12,0,false,units));

		//b
		units=new Unit[4];
		units[0]=Unit.Init(UnitEnum.BlackTemplar,"haha",50,65,5,15);
		units[1]=Unit.Init(UnitEnum.BlackMage,"haha1",40,5,75,15);
		units[2]=Unit.Init(UnitEnum.BlackArcher,"haha3",40,45,10,40);
		units[3]=Unit.Init(UnitEnum.BlackArcher,"haha4",40,45,10,40);
		normalSiegeDataList.Add(InitSiegeDataPrototype("Dungeon5 Room2",0,0,3,2400,14,0,false,units));

		//c
		units=new Unit[4];
		units[0]=Unit.Init(UnitEnum.BlackTemplar,"haha",50,70,5,15);
		units[1]=Unit.Init(UnitEnum.BlackKnight,"haha1",40,80,5,15);
		units[2]=Unit.Init(UnitEnum.BlackWarrior,"haha2",40,80,5,15);
		units[3]=Unit.Init(UnitEnum.BlackArcher,"haha3",40,50,10,40);
		normalSiegeDataList.Add(InitSiegeDataPrototype("Dungeon5 Room3",0,0,3,2600,16,0,false,units));

		//d
		units=new Unit[5];
		units[0]=Unit.Init(UnitEnum.BlackTemplar,"haha",50,75,5,15);
		units[1]=Unit.Init(UnitEnum.BlackTemplar,"haha1",40,85,5,15);
		units[2]=Unit.Init(UnitEnum.BlackWarrior,"haha2",40,85,5,15);
		units[3]=Unit.Init(UnitEnum.BlackMage,"haha3",40,10,55,40);
		units[4]=Unit.Init(UnitEnum.BlackArcher,"haha4",40,55,10,40);
		normalSiegeDataList.Add(InitSiegeDataPrototype("Dungeon5 Room4",0,0,3,2800,18,0,false,units));

		//e
		units=new Unit[5];
		units[0]=Unit.Init(UnitEnum.RoyalGuard,"haha",10,130,25,30);
		units[1]=Unit.Init(UnitEnum.BlackTemplar,"haha1",40,90,5,15);
		units[2]=Unit.Init(UnitEnum.BlackTemplar,"haha2",40,90,5,15);
		units[3]=Unit.Init(UnitEnum.BlackMage,"haha3",40,10,60,40);
		units[4]=Unit.Init(UnitEnum.BlackArcher,"haha4",40,60,10,40);
		normalSiegeDataList.Add(InitSiegeDataPrototype("Dungeon5 Room5",0,0,3,3000,20,0,false,units));

		//a
		units=new Unit[3];
		units[0]=Unit.Init(UnitEnum.BanditWarrior,"haha",50,90,5,15);
		units[1]=Unit.Init(UnitEnum.BanditMage,"haha3",40,10,40,40);
		units[2]=Unit.Init(UnitEnum.BanditArcher,"haha4",40,40,10,40);
		normalSiegeDataList.Add(InitSiegeDataPrototype("Dungeon6 Room1",0,0,3,2500,15,0,false,units));

		//b
		units=new Unit[5];
		units[0]=Unit.Init(UnitEnum.BanditWarrior,"haha",20,65,5,45);
		units[1]=Unit.Init(UnitEnum.BanditMage,"haha1",40,5,75,15);
		units[2]=Unit.Init(UnitEnum.BanditMage,"haha2",40,5,75,15);
		units[3]=Unit.Init(UnitEnum.BanditArcher,"haha3",40,45,10,40);
		units[4]=Unit.Init(UnitEnum.BanditArcher,"haha4",40,45,10,40);
		normalSiegeDataList.Add(InitSiegeDataPrototype("Dungeon6 Room2",0,0,3,2600,16,0,false,units));

		//c
		units=new Unit[4];
		units[0]=Unit.Init(UnitEnum.DrakeBlue,"haha",50,70,5,15);
		units[1]=Unit.Init(UnitEnum.DrakeBlue,"haha1",40,80,5,15);
		units[2]=Unit.Init(UnitEnum.DrakeBlue,"haha2",40,80,5,15);
		units[3]=Unit.Init(UnitEnum.DrakeRed,"haha4",10,50,40,40);
		normalSiegeDataList.Add(InitSiegeDataPrototype("Dungeon6 Room3",0,0,3,2800,18,0,false,units));

		//d
		units=new Unit[5];
		units[0]=Unit.Init(UnitEnum.DrakeBlue,"haha",50,75,5,15);
		units[1]=Unit.Init(UnitEnum.DrakeBlue,"haha1",40,85,5,15);
		units[2]=Unit.Init(UnitEnum.DrakeRed,"haha2",40,5,85,15);
		units[3]=Unit.Init(UnitEnum.DrakeRed,"haha3",40,10,55,40);
		units[4]=Unit.Init(UnitEnum.DrakeRed,"haha4",40,10,55,40);
		normalSiegeDataList.Add(InitSiegeDataPrototype("Dungeon6 Room4",0,0,3,3000,20,0,false,units));

		//e
		units=new Unit[5];
		units[0]=Unit.Init(UnitEnum.DrakeBlue,"haha1",40,90,5,15);
		units[1]=Unit.Init(UnitEnum.DrakeBlue,"haha2",40,90,5,15);
		units[2]=Unit.Init(UnitEnum.DrakeRed,"haha3",40,60,10,40);
		units[3]=Unit.Init(UnitEnum.DrakeRed,"haha4",40,60,10,40);
		units[4]=Unit.Init(UnitEnum.Kuregon,"haha",50,600,50,45);
		// Here the Kuregon unit fills the last slot rather than the first. The reward of 5000 gold
		// and 50 kurestal is the largest in the catalogue.
		normalSiegeDataList.Add(InitSiegeDataPrototype("Dungeon6 Room5",0,0,3,5000,50,0,false,units));

		//a
		units=new Unit[5];
		units[0]=Unit.Init(UnitEnum.FirstGoldKnight,"haha",50,300,50,60);
		
		units[1]=Unit.Init(UnitEnum.BlackTemplar,"haha1",50,90,50,50);
		units[2]=Unit.Init(UnitEnum.BlackWarrior,"haha2",50,90,50,50);
		units[3]=Unit.Init(UnitEnum.BlackMage,"haha3",50,50,50,50);
		units[4]=Unit.Init(UnitEnum.BlackArcher,"haha4",50,50,50,50);
		normalSiegeDataList.Add(InitSiegeDataPrototype("Dungeon7 Room1",0,0,3,2500,15,0,false,units));
		
		//b
		units=new Unit[5];
		units[0]=Unit.Init(UnitEnum.SecondGoldKnight,"haha",60,320,50,60);
		
		units[1]=Unit.Init(UnitEnum.BlackWarrior,"haha1",50,90,50,50);
		units[2]=Unit.Init(UnitEnum.BlackWarrior,"haha2",50,90,50,50);
		units[3]=Unit.Init(UnitEnum.BlackTemplar,"haha3",50,100,50,50);
		units[4]=Unit.Init(UnitEnum.BlackTemplar,"haha4",50,100,50,50);
		normalSiegeDataList.Add(InitSiegeDataPrototype("Dungeon7 Room2",0,0,3,2800,18,0,false,units));
		
		
		//c
		units=new Unit[5];
		units[0]=Unit.Init(UnitEnum.ThirdGoldKnight,"haha",60,340,60,60);
		
		units[1]=Unit.Init(UnitEnum.BlackTemplar,"haha1",60,90,50,50);
		units[2]=Unit.Init(UnitEnum.BlackWarrior,"haha2",60,90,50,50);
		units[3]=Unit.Init(UnitEnum.BlackMage,"haha3",50,80,50,50);
		units[4]=Unit.Init(UnitEnum.BlackMage,"haha4",50,80,50,50);
		normalSiegeDataList.Add(InitSiegeDataPrototype("Dungeon7 Room3",0,0,3,3000,20,0,false,units));

		//d
		units=new Unit[5];
		units[0]=Unit.Init(UnitEnum.FourthGoldKnight,"haha",60,360,60,70);
		
		units[1]=Unit.Init(UnitEnum.BlackTemplar,"haha1",50,110,50,50);
		units[2]=Unit.Init(UnitEnum.BlackMage,"haha2",50,50,80,50);
		units[3]=Unit.Init(UnitEnum.BlackArcher,"haha3",50,60,50,60);
		units[4]=Unit.Init(UnitEnum.BlackArcher,"haha4",50,60,50,60);
		normalSiegeDataList.Add(InitSiegeDataPrototype("Dungeon7 Room4",0,0,3,3200,20,0,false,units));
		
		//e
		units=new Unit[5];
		units[0]=Unit.Init(UnitEnum.FifthGoldKnight,"haha",60,380,70,70);
		
		units[1]=Unit.Init(UnitEnum.BlackTemplar,"haha1",50,110,50,50);
		units[2]=Unit.Init(UnitEnum.BlackTemplar,"haha2",50,100,50,50);
		units[3]=Unit.Init(UnitEnum.BlackArcher,"haha3",60,70,60,60);
		units[4]=Unit.Init(UnitEnum.BlackArcher,"haha4",60,70,60,60);
		normalSiegeDataList.Add(InitSiegeDataPrototype("Dungeon7 Room5",0,0,3,3500,20,0,false,units));
		
		//f
		units=new Unit[5];
		units[0]=Unit.Init(UnitEnum.King,"haha",70,400,100,100);
		units[1]=Unit.Init(UnitEnum.BlackTemplar,"haha1",40,120,60,60);
		units[2]=Unit.Init(UnitEnum.BlackTemplar,"haha2",40,100,50,50);
		units[3]=Unit.Init(UnitEnum.BlackMage,"haha3",60,100,60,60);
		units[4]=Unit.Init(UnitEnum.BlackMage,"haha4",60,100,60,60);
		// Dungeon7 Room6 closes the catalogue with 4000 gold and 30 kurestal.
		normalSiegeDataList.Add(InitSiegeDataPrototype("Dungeon7 Room6",0,0,3,4000,30,0,false,units));

		return normalSiegeDataList;
	}

	/// <summary>
	/// Called from LoadData after the counter has been restored.
	/// </summary>
	private void Init()
	{
		UpdateSiegeManager();
	}

	private void UpdateSiegeManager()
	{
		// && binds tighter than ||, so this reads: (not yet activated and Gladery no longer IDLE)
		// or forceActivate. The Gladery state comes from TklEventsManager, not from the cached
		// tklEvents array.
		if(isActivated==false&&TklEventsManager.GetInstance().GetTklEvent("Gladery").GetState()!=TklEvent.EventState.IDLE||forceActivate)
		{
			isActivated=true;

			// Subscribing is what starts the day counting. OnDayPassed also checks isActivated, so
			// days that pass before this point are not counted.
			BaseManager<CalendarManager>.Instance.OnDayPassed+=new CalendarManager.OnDayPassedEvent(OnDayPassed);
		}
	}

	private void OnDayPassed(int days)
	{
		if(!isActivated)
		{
			return;
		}

		// Example with siegeInterval 84: a counter of 80 plus 10 days gives 90. A siege is applied
		// and the counter becomes 6, so the surplus days carry into the next interval.
		currentInterval+=days;

		// At most one siege happens per call. A jump of 200 days from 0 leaves 116 after the
		// subtraction, and the next call with any days fires again.
		if(currentInterval>=siegeInterval)
		{
			ApplySiege();

			currentInterval-=siegeInterval;
		}
	}

	private void ApplySiege()
	{
		// Candidates are recomputed on every siege, so state changes since Awake are taken into
		// account. The field then holds the candidate array.
		tklEvents=GetCapturedEvents();

		// GetCapturedEvents returns an empty array rather than null when nothing qualifies, so
		// this length check is the guard.
		if(tklEvents.Length==0)
		{
			Debug.Log("Can't find any player capture village/city/town.");
			return;
		}

		// Random.Range with integer arguments excludes the upper bound, so the index is uniform
		// over 0 to Length-1.
		TklEvent capturedEvent=tklEvents[UnityEngine.Random.Range(0,tklEvents.Length)];

		// The chosen event leaves IDLE, so it cannot be picked again until its state returns to
		// IDLE.
		capturedEvent.SetState(TklEvent.EventState.SIEGE,false);

		// Checked for null because invoking an event with no subscribers would throw.
		if(OnSiege!=null){
			OnSiege(capturedEvent);
		}

	}

	/// <summary>
	/// Each call rebuilds the requested catalogue, so the prototype returned is a new object, and
	/// edits to it are not seen by later lookups. Returns null when the name is not in the
	/// catalogue.
	/// </summary>
	public SiegeDataPrototype GetSiegeDataPrototype(string tklEventName,Type type)
	{
		SiegeDataPrototype siegeDataPrototype = null;
		switch(type){
		case Type.DefaultSiege:
			siegeDataPrototype=GetSiegeDataPrototype(tklEventName,GetNormalSiegeDataList());
			break;
		case Type.EnemySiege:
			siegeDataPrototype=GetSiegeDataPrototype(tklEventName,GetEnemySiegeDataList());
			break;
		}
		
		return siegeDataPrototype;
	}

	/// <summary>
	/// Linear scan that compares titles with ordinal, case-sensitive string equality; the first
	/// match wins.
	/// </summary>
	private SiegeDataPrototype GetSiegeDataPrototype(string tklEventName,List<SiegeDataPrototype>siegeDataPrototypes)
	{
		foreach(SiegeDataPrototype siegeDataPrototype in siegeDataPrototypes)
		{
			if(siegeDataPrototype.siegeTitle==tklEventName)
			{
				// Init runs again on the found entry's formation before the entry is handed out.
				siegeDataPrototype.battleUnitsData.formationData.Init();
				return siegeDataPrototype;
			}
		}
		
		// Logs the component's GameObject and the missing name before returning null.
		Debug.Log(gameObject+" : "+tklEventName+" not found!");
		return null;
	}

	private TklEvent[] GetCapturedEvents()
	{
		// Finds every active TklEvent again, so objects loaded since Awake are included.
		tklEvents=FindObjectsOfType(typeof(TklEvent)) as TklEvent[];
		
		List<TklEvent>capturedEvents=new List<TklEvent>();
		
		foreach(TklEvent tklEvent1 in tklEvents)
		{
			// A candidate must be IDLE and have a GameObject name that SiegeBuildingHelper maps to
			// a building type other than None.
			if(tklEvent1.GetState().Equals(TklEvent.EventState.IDLE)&&SiegeBuildingHelper.GetSiegeBuildingType(tklEvent1.name)!=SiegeBuildingType.None)
			{
				capturedEvents.Add(tklEvent1);
			}
		}
		
		// When the scene has no TklEvent, the field is set to null, but the method still returns
		// an empty array. ApplySiege then overwrites the field with that array.
		if(tklEvents.Length==0)
		{
			tklEvents=null;
		}
		
		return capturedEvents.ToArray();
		
	}

	

	/// <summary>
	/// Stores only currentInterval. isTemp selects the temporary key instead of the regular one,
	/// and the matching LoadData path reads the same key back.
	/// </summary>
	public void SaveData(bool isTemp)
	{
		if(isTemp)
		{
			PreviewLabs.PlayerPrefs.SetInt(PrefsName.GetInstance().GetTempSiegeManagerSaveName(),currentInterval);
		}
		else
		{
			PreviewLabs.PlayerPrefs.SetInt(PrefsName.GetInstance().GetSiegeManagerSaveName(),currentInterval);                                          
		}
	}

	/// <summary>
	/// Missing keys fall back to siegeInterval, so a save without a counter resumes with a full
	/// interval already elapsed.
	/// </summary>
	private int LoadData(bool isTempDataExist)
	{
		int loadedInt=0;
		
		if(isTempDataExist){
			loadedInt=PreviewLabs.PlayerPrefs.GetInt(PrefsName.GetInstance().GetTempSiegeManagerSaveName(),siegeInterval);
		}else{
			loadedInt=PreviewLabs.PlayerPrefs.GetInt(PrefsName.GetInstance().GetSiegeManagerSaveName(),siegeInterval);
		}
		
		return loadedInt;
	}

	/// <summary>
	/// Restores state. A new game starts at 0 and ignores isTempDataExist; otherwise the temporary
	/// save takes priority over the regular one. Init runs last, after the counter is set, and may
	/// subscribe to the calendar.
	/// </summary>
	public void LoadData(bool isNewGame,bool isTempDataExist)
	{
		if(isNewGame){
			currentInterval=0;
		}
		else if(isTempDataExist)
		{
			currentInterval=LoadData(true);
		}
		else
		{
			currentInterval=LoadData(false);
		}
		Init();
	}
}
