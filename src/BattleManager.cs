using UnityEngine;
using System.Collections.Generic;

/// <summary>
/// Controller of the battle scene, on the object "BattleScreen". Start puts the player's party on
/// the left and the queued enemies on the right as UnitBattleManager units, then tells the loading
/// curtain to open. The units fight on their own; every surviving unit reports the end through
/// BattleEnd, which records the result once under the keys the lobby reads and loads the lobby.
/// </summary>
public class BattleManager : BaseManager<BattleManager>
{
	public delegate void OnFinishGenUnitsEvent(GameObject go);

	/// <summary>
	/// Raised once every unit of both sides is on the field.
	/// </summary>
	public event OnFinishGenUnitsEvent OnFinishGenUnits;

	/// <summary>
	/// The camera the unit sprites render with.
	/// </summary>
	public GameObject battleCamera;
	public UIRoot uiRoot;
	/// <summary>
	/// Copied once per unit. It carries the unit's sprite and collider; its position gives the
	/// battle line's y and z.
	/// </summary>
	public GameObject unitTemplate;
	/// <summary>
	/// Projectile and effect prefab named "GlobalObj", so that its copies are "GlobalObj(Clone)",
	/// the name the units skip when they look for targets.
	/// </summary>
	public Transform prefabGlobalObject;
	/// <summary>
	/// No knockback carries a unit past these x values.
	/// </summary>
	public float maxKnockBackLeft = -400;
	public float maxKnockBackRight = 400;
	/// <summary>
	/// Distance from the centre to the first unit of each side, and between units of one side.
	/// The party is sorted front to back (melee classes first), so index 0 stands at the front. A
	/// second battalion of five stands on the first one's places, inside the knockback limits.
	/// </summary>
	public float frontLinePosX = 150;
	public float unitSpacing = 60;

	// One flag per opponent slot in UnitBattleManager, so battle ids run 1..5.
	private const int battalionSize = 5;

	private const string playerTag = "Player";
	private const string enemyTag = "Enemy";

	// Battle result flags that their readers consume and set back to -1.
	private const string PLAYER_CAPTURED_BUILDING = "PlayerCapturedBuilding";
	private const string PLAYER_EXPLORE_DUNGEON = "PlayerExploreDungeon";
	private const string BACK_FROM_BATTLETHON = "BackFromBattlethon";

	/// <summary>
	/// BackFromBattle values: every reader takes any value above 0 as a return from battle;
	/// SaveLoadManager commits the gold only above 1, after a won league match.
	/// </summary>
	private const int BACK_FROM_BATTLE_LOST = 1;
	private const int BACK_FROM_BATTLE_WON = 2;

	private bool isBattleEnd;
	private PrefsName _prefsName = PrefsName.GetInstance();
	private SoundManager _soundManager = SoundManager.GetInstance();

	void Awake()
	{
		_instance = this;
	}

	void Start()
	{
		GenerateUnits(PlayerManager.playerBattleUnits, true);
		GenerateUnits(EnemyManager.enemyBattleUnits, false);

		// The enemies are on the field, so the next battle starts with an empty queue.
		EnemyManager.ClearBattleUnit();

		if (OnFinishGenUnits != null)
		{
			OnFinishGenUnits(gameObject);
		}
	}

	void OnDestroy()
	{
		OnFinishGenUnits = null;
	}

	/// <summary>
	/// The player's side stands left of the centre and walks right (direction -1); the enemy side
	/// stands right of it, turned round, and walks left (direction 1).
	/// </summary>
	private void GenerateUnits(List<Unit> units, bool isPlayer)
	{
		int direction = isPlayer ? -1 : 1;
		Vector3 templatePosition = unitTemplate.transform.position;

		for (int i = 0; i < units.Count; i++)
		{
			Unit unit = units[i];
			int battleId = (i % battalionSize) + 1;
			float posX = (frontLinePosX + (unitSpacing * (i % battalionSize))) * direction;

			GameObject go = Instantiate(unitTemplate, new Vector3(posX, templatePosition.y, templatePosition.z), Quaternion.Euler(0, isPlayer ? 0 : 180, 0)) as GameObject;
			go.name = (isPlayer ? playerTag : enemyTag) + battleId.ToString();
			go.tag = isPlayer ? playerTag : enemyTag;

			UnitBattleManager unitBattleManager = go.AddComponent<UnitBattleManager>();
			unitBattleManager.Init(battleId, unit.Id, direction, battleCamera, prefabGlobalObject,
				maxKnockBackLeft, maxKnockBackRight, isPlayer, uiRoot,
				UnitGenerator.Instance.GetClassType(unit.Id),
				unit.Strength, unit.Stamina, unit.Intelligence, unit.Agility);

			// Init has run, so Start finds its stats when the unit becomes active.
			go.SetActive(true);
		}
	}

	/// <summary>
	/// Every unit of the winning side calls this when it has finished; only the first call counts.
	/// </summary>
	public void BattleEnd(bool isVictory)
	{
		if (isBattleEnd)
		{
			return;
		}
		isBattleEnd = true;

		if (isVictory)
		{
			_soundManager.PlayBattleWin();
		}
		else
		{
			_soundManager.PlayBattleLose();
		}

		SaveBattleResult(isVictory);

		LoadingController.GetInstance().SetState(LoadingController.State.Closing);
		LoadingController.GetInstance().OnClosingAnimationDone += OnClosingAnimationDone;
	}

	private void OnClosingAnimationDone(GameObject go)
	{
		Application.LoadLevel(TrainingSpriteEnum.GetInstance().isBuildForDevice ? "OptimizedLobby" : "Lobby");
	}

	/// <summary>
	/// LobbyControl saved the lobby under the temp keys before the battle, so the results go there
	/// too, and the lobby applies them when it loads that temp data.
	/// </summary>
	private void SaveBattleResult(bool isVictory)
	{
		_prefsName.GetGameSlot();

		int battleType = PreviewLabs.PlayerPrefs.GetInt(_prefsName.BattleType());

		PreviewLabs.PlayerPrefs.SetInt(_prefsName.BackFromBattle(), isVictory ? BACK_FROM_BATTLE_WON : BACK_FROM_BATTLE_LOST);

		// Losses in a row, read by EventUniqueCharManager; a win ends the run.
		string prefsTotalLostCon = _prefsName.TempTotalLostConsecutively();
		if (isVictory)
		{
			PreviewLabs.PlayerPrefs.SetInt(prefsTotalLostCon, 0);
		}
		else
		{
			PreviewLabs.PlayerPrefs.SetInt(prefsTotalLostCon, PreviewLabs.PlayerPrefs.GetInt(prefsTotalLostCon) + 1);
		}

		switch ((BattleType)battleType)
		{
			case BattleType.League:
				SaveLeagueMatchResult(isVictory);
				break;
			case BattleType.Quest:
				SaveQuestResult(isVictory);
				break;
			case BattleType.Siege:
				PreviewLabs.PlayerPrefs.SetInt(PLAYER_CAPTURED_BUILDING, isVictory ? 1 : 0);
				break;
			case BattleType.Lancer:
				if (isVictory)
				{
					PreviewLabs.PlayerPrefs.SetInt(_prefsName.TempEventLancerCompleted(), 1);
				}
				break;
			case BattleType.King:
				if (isVictory)
				{
					PreviewLabs.PlayerPrefs.SetInt(_prefsName.TempEventKingCompleted(), 1);
				}
				break;
			case BattleType.Dungeon:
				// DungeonManager pays the room and shows the dungeon panel again on the return.
				PreviewLabs.PlayerPrefs.SetInt(PLAYER_EXPLORE_DUNGEON, isVictory ? 1 : 0);
				break;
			case BattleType.Battlethon:
				PreviewLabs.PlayerPrefs.SetInt(BACK_FROM_BATTLETHON, isVictory ? 1 : 0);
				// A win lengthens the streak; a loss keeps it for the panel to pay out.
				if (isVictory)
				{
					BattlethonPanel.BattlethonBattleCount++;
				}
				break;
		}
	}

	/// <summary>
	/// QuestManager stored place/0/reputation/gold/kurestal/repPoints/index/reputationPoints/
	/// required/isEvent before the battle. CalendarManager reads type/result/reputation/gold/
	/// kurestal/repPoints/index/isEvent, pays when the result is above 0 and parses the numbers
	/// as whole numbers, so the rewards (raised by upgrades, e.g. 650 * 1.2) are rounded here.
	/// </summary>
	private void SaveQuestResult(bool isVictory)
	{
		string prefsQuestDetails = _prefsName.TempQuestDetails();
		string questDetails = PreviewLabs.PlayerPrefs.GetString(prefsQuestDetails);

		if (questDetails != string.Empty)
		{
			string[] strSplit = questDetails.Split('/');
			string result = strSplit[0] + "/"
				+ (isVictory ? 1 : 0).ToString() + "/"
				+ strSplit[2] + "/"
				+ ToWholeNumber(strSplit[3]) + "/"
				+ ToWholeNumber(strSplit[4]) + "/"
				+ ToWholeNumber(strSplit[5]) + "/"
				+ strSplit[6] + "/"
				+ strSplit[9];
			PreviewLabs.PlayerPrefs.SetString(prefsQuestDetails, result);
		}
	}

	private string ToWholeNumber(string value)
	{
		return ((int)System.Math.Round(float.Parse(value))).ToString();
	}

	/// <summary>
	/// The match just played is the first unplayed entry (0) of the league's record; it becomes 1
	/// for a win and -1 for a loss, the values AnnouncementManager and EventUniqueCharManager read.
	/// The record is also written under the temp league status key of the current league, as
	/// '/'-separated numbers.
	/// </summary>
	private void SaveLeagueMatchResult(bool isVictory)
	{
		int[] matchRecord = LeagueManager.matchRecord;

		if (matchRecord != null)
		{
			for (int i = 0; i < matchRecord.Length; i++)
			{
				if (matchRecord[i] == 0)
				{
					matchRecord[i] = isVictory ? 1 : -1;
					break;
				}
			}

			string leagueStatus = string.Empty;
			for (int i = 0; i < matchRecord.Length; i++)
			{
				if (i > 0)
				{
					leagueStatus += "/";
				}
				leagueStatus += matchRecord[i].ToString();
			}
			PreviewLabs.PlayerPrefs.SetString(_prefsName.TempLeagueStatus() + LeagueManager.leagueName, leagueStatus);
		}
	}
}
