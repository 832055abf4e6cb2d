/*
 * Shows the next-opponent panel of a league: the league name and logo, the player's and the enemy
 * general's rank and rating, and a row of match tabs. OnEnable reads league state from
 * LeagueManager and finds both entries in the ranking list. UpdateGUI then fills the labels and
 * rebuilds the tabs through InstantiateMatch. Each frame Update polls the mouse: a press over OK
 * or ExitAnnouncement plays a click, and the release either starts the battle (when isToBattle) or
 * closes the panel. LeagueAnnouncementManager sets isFromNextLeague when it shows this panel as
 * one of its pages, which hides the panel's own bars.
 */
using UnityEngine;
using System.Collections.Generic;

public class AnnouncementManager : MonoBehaviour
{
	public string leagueName = string.Empty;
	public string enemyGeneral = string.Empty;
	
	public int currentMatch;
	public int totalMatch;
	/// <summary>
	/// Per-match outcome read by InstantiateMatch: 0 is unplayed, 1 is a win and any other value a
	/// loss. It needs at least totalMatch entries.
	/// </summary>
	public int[] matchRecord;
	/// <summary>
	/// These are 1-based positions in the ranking list. They are not reset on each enable, so a
	/// name that is not found keeps the previous value (1 before any match).
	/// </summary>
	private int playerRanking = 1;
	private int enemyRanking = 1;
	
	/// <summary>
	/// Horizontal spacing between match tabs, and also the unit for the connector length.
	/// </summary>
	public float matchWidth = 90;
	public float pageIndicatorPostZ = -10f;
	private List<Ranking> rankList = new List<Ranking>();
	
	public GameObject cam;
	public GameObject childMatch;
	private LeagueManager _leagueManager;
	
	private int iFullTitleWidth = 960;
	private string defectSpriteName = "ui_league_nextopponent_record_losetab";
	private string victorySpriteName = "ui_league_nextopponent_record_wintab";
	/// <summary>
	/// Indexed by match position for an unplayed tab, so an unplayed match at index 10 or above has
	/// no entry.
	/// </summary>
	private string[] matchSprite = new string[]{"ui_league_nextopponent_record_match01",
			"ui_league_nextopponent_record_match02",
			"ui_league_nextopponent_record_match03",
			"ui_league_nextopponent_record_match04",
			"ui_league_nextopponent_record_match05",
			"ui_league_nextopponent_record_match06",
			"ui_league_nextopponent_record_match07",
			"ui_league_nextopponent_record_match08",
			"ui_league_nextopponent_record_match09",
			"ui_league_nextopponent_record_match10",};
	/// <summary>
	/// Indexed directly by the league id, so ids must be 0 to 3.
	/// </summary>
	private string[] leagueLogoNameSprite = new string[]{"ui_league_icon_medium_village", 
			"ui_league_icon_medium_city",
			"ui_league_icon_medium_nation",
			"ui_league_icon_medium_king"};
	
	public Transform prefabCurrMatch;
	public Transform prefabMatchResult;
	public GameObject lobbyMenu;
	public GameObject childLeague;
	public GameObject childPlayer;
	public GameObject childEnemy;
	public GameObject exit;
	public GameObject titleBar;
	public GameObject ok;
	public GameObject leagueLogo;
	public GameObject bottomBar;
	public GameObject connector;

	public bool isToBattle;
	public bool isFromNextLeague;
	public bool isTutorialConTrngShown;
	
	
	public BlockLayer blockLayer;
	
	private UILabel _labelLeague;
	private UILabel _labelGeneral;
	private UILabel _labelRank;
	private UILabel _labelRanking;
	private UILabel _labelPlayerName;
	private UILabel _labelPlayerRank;
	private UILabel _labelPlayerRanking;
	private UISprite _sprite;
	private UISprite _spriteCurrentMatch;
	private UISprite _spriteLeagueLogo;
	private UISprite _spritePlayerFlagIcon;
	
	private GameObject tutorialManager;
	private int leagueId;
	public int leagueRepeat;
	
	private Transform _transform;
	private TrainingSpriteEnum _trainingSpriteEnum =  TrainingSpriteEnum.GetInstance();
	private SoundManager _soundManager = SoundManager.GetInstance();
	
	private bool isSetPointer = false;
	private int playerRankingPoints = 0;
	private int enemyRankingPoints = 0;

	private Ray ray;
	
	/// <summary>
	/// Caches labels and sprites found by fixed child names. If a child such as General, Rank,
	/// Ranking or FlagIcon is missing, Find returns null and the GetComponent call throws.
	/// </summary>
	void Awake()
	{
		_transform = transform;
		_labelLeague = childLeague.GetComponent<UILabel>();
		_labelGeneral = childEnemy.transform.Find("General").GetComponent<UILabel>();
		_labelRank = childEnemy.transform.Find("Rank").GetComponent<UILabel>();
		_labelRanking = childEnemy.transform.Find("Ranking").GetComponent<UILabel>();
		_labelPlayerName = childPlayer.transform.Find("General").GetComponent<UILabel>();
		_labelPlayerRank = childPlayer.transform.Find("Rank").GetComponent<UILabel>();
		_labelPlayerRanking = childPlayer.transform.Find("Ranking").GetComponent<UILabel>();
		_spritePlayerFlagIcon = childPlayer.transform.Find("FlagIcon").GetComponent<UISprite>();
		_spriteLeagueLogo = leagueLogo.GetComponent<UISprite>();
        
	}
	
	void OnEnable()
	{	
		// Locks the time scale through the loading controller while the panel is up; CloseWindow
		// sets Time.timeScale back to 1.
		LoadingController.GetInstance().lockTimeScale = true;
		
		// Battle mode widens the title bar to the full 960 width, hides the exit button and
		// relabels OK, whose release then calls StartBattle.
		if (isToBattle)
		{
			titleBar.transform.Find("TitleBar").localScale = new Vector3(iFullTitleWidth, 79, 1);
			exit.SetActiveRecursively (false);
			UILabel okUILabel = ok.transform.Find("OK").GetComponent<UILabel>();
			okUILabel.text = "TO BATTLE";
		}
		
		
		_leagueManager = LeagueManager.Instance;
		leagueId = _leagueManager.league;
		leagueName = LeagueManager.leagueName;
		enemyGeneral = LeagueManager.generalName;

		currentMatch = _leagueManager.currentMatch;
		leagueRepeat = _leagueManager.leagueRepeat;
		
		// The ranking is compiled here only for the first match of league 0 on its first run;
		// otherwise the existing ranking display is used as is.
		if ((leagueId == 0) && (currentMatch == 0) && (leagueRepeat == 0))
		{
			_leagueManager.CompileRanking();
		}
		
		rankList = _leagueManager.rankingDisplay;
		// At the start of a league the list is sorted by rating before the player's index is read,
		// so rank reflects that order.
		if (currentMatch == 0)
		{
			SetPlayerRankingToLast();
		}

		// Finds the player by the name YOU and the enemy by the current general's name. Rank is
		// index plus one, so the first entry is rank 1.
		for (int i = 0; i < rankList.Count; i++)
		{
			
			if (rankList[i].Name == "YOU")
			{
				playerRanking = i + 1;
				
				if (currentMatch == 0)
				{
					// The player's shown rating is one less than the stored one in both branches,
					// e.g. 1500 shows as 1499. The enemy's rating is shown unchanged.
					playerRankingPoints = rankList[i].Rating - 1;
				}
				else
				{
					playerRankingPoints = rankList[i].Rating - 1;
				}

			}
			else if (rankList[i].Name == enemyGeneral)
			{
				enemyRanking = i + 1;
				enemyRankingPoints = rankList[i].Rating;
				
			}
		}
		
		totalMatch = LeagueManager.totalMatch;
		// The array built here is replaced at once by LeagueManager's record array.
		matchRecord = new int[totalMatch];
		matchRecord = LeagueManager.matchRecord;
		
		UpdateGUI ();
	}
	
	void Update()
	{
		// Keeps the exit button hidden on every frame while in battle mode.
		if(isToBattle)
			exit.SetActiveRecursively (false);
		
		MouseSelection ();
		
	}

	/// <summary>
	/// Depends on the fields OnEnable filled; it writes all texts, then rebuilds the match row and
	/// sets the bar visibility.
	/// </summary>
	private void UpdateGUI()
	{
		_labelLeague.text = leagueName.ToUpper () + " LEAGUE";
		_labelGeneral.text = enemyGeneral.ToUpper();
		_labelRank.text = "RANK: " + enemyRanking.ToString();
		_labelRanking.text = "RATING: " + enemyRankingPoints.ToString ();
		
	    	_labelPlayerName.text = BaseManager<PlayerInfoManager>.Instance.PlayerName.ToUpper();
		_labelPlayerRank.text = "RANK: " + playerRanking.ToString();
		_labelPlayerRanking.text = "RATING: " + playerRankingPoints.ToString ();
		// FlagName is parsed as a 1-based number into PlayerFlagIcon, e.g. "3" picks index 2. A
		// non-numeric name makes int.Parse throw.
		_spritePlayerFlagIcon.spriteName = _trainingSpriteEnum.PlayerFlagIcon[(int.Parse(BaseManager<PlayerInfoManager>.Instance.FlagName)-1)];
		_spritePlayerFlagIcon.MakePixelPerfect();
		_spriteLeagueLogo.spriteName = leagueLogoNameSprite[leagueId];

		InstantiateMatch ();
		UpdateGUILeagueInfo ();
	}
	
	/// <summary>
	/// Rebuilds the match tabs under childMatch from matchRecord, offset by 480 in local x, and
	/// moves the MatchPointer to the first unplayed match.
	/// </summary>
	private void InstantiateMatch()
	{
		// Removes tabs left from the previous enable. Unity names instantiated copies with a
		// (Clone) suffix, which is what this check matches.
		foreach(Transform go in childMatch.transform)
		{
			if (go.gameObject.name == prefabCurrMatch.name + "(Clone)" || go.gameObject.name == prefabMatchResult.name + "(Clone)")
			{
				Destroy (go.gameObject);
			}
		}
		isSetPointer = false;
		float leftPost = 0;
		if (totalMatch > 1){
		float mid = 0;
		// This is integer division. With 5 matches and a width of 90, mid is 2 and leftPost starts
		// at -180, giving tabs at -180, -90, 0, 90 and 180 before the 480 offset. With 4 matches
		// the start is also -180, so the last tab sits at 90.
		mid = totalMatch / 2;
		leftPost = -matchWidth * mid;
		}
		for(int i = 0; i < totalMatch; i++)
		{
			if (matchRecord[i] == 0)
			{
				Transform transformCurrMatch = (Transform)Instantiate(prefabCurrMatch, new Vector3(leftPost, 0, pageIndicatorPostZ), _transform.rotation);
				_spriteCurrentMatch = transformCurrMatch.Find("Background").GetComponent<UISprite>();
		    	_spriteCurrentMatch.spriteName = matchSprite[i];
				_spriteCurrentMatch.MakePixelPerfect();
                // Only the first unplayed match moves the pointer and sets its label; later
                // unplayed matches just get a tab.
                if (!isSetPointer)
				{
					Transform matchPointer = childMatch.transform.Find("MatchPointer");	
					matchPointer.localPosition = new Vector3(leftPost + 480, matchPointer.localPosition.y, matchPointer.localPosition.z);
					UILabel matchLabel = matchPointer.Find("MatchPointer").GetComponent<UILabel>();
					string battle = "";
					
					// Index 0 to 6 gives 1ST to 7TH; any later index falls back to 1ST.
					switch (i)
					{
					case 0:
						battle = "1ST";
						break;
					case 1:
						battle = "2ND";
						break;
					case 2:
						battle = "3RD";
						break;
					case 3:
						battle = "4TH";
						break;
					case 4:
						battle = "5TH";
						break;
					case 5:
						battle = "6TH";
						break;
					case 6:
						battle = "7TH";
						break;
					default:
						battle = "1ST";
						break;
							
					}
					
					matchLabel.text = battle + " BATTLE";	
					isSetPointer = true;
				}
                transformCurrMatch.parent = childMatch.transform;
				// Setting localPosition after parenting overrides the world position passed to
				// Instantiate, putting the tab at y -315.
				transformCurrMatch.localPosition = new Vector3(leftPost + 480, -315, pageIndicatorPostZ);
				transformCurrMatch.localScale = new Vector3(1, 1, 1);
				
			}
			else if (matchRecord[i] == 1)
			{
				// A win uses the result prefab with the win tab sprite, scaled to 60 by 66 after
				// MakePixelPerfect.
				Transform transformCurrMatch = (Transform)Instantiate(prefabMatchResult, new Vector3(leftPost, 0, pageIndicatorPostZ), _transform.rotation);
				_sprite = transformCurrMatch.GetComponent<UISprite>();
				_sprite.spriteName = victorySpriteName;
				_sprite.MakePixelPerfect();
				transformCurrMatch.parent = childMatch.transform;
				transformCurrMatch.localPosition = new Vector3(leftPost + 480, -315, pageIndicatorPostZ);
				transformCurrMatch.localScale = new Vector3(60, 66, 1);
			}
			else
			{
				// Any value other than 0 or 1 gets the loss tab.
				Transform transformCurrMatch = (Transform)Instantiate(prefabMatchResult, new Vector3(leftPost, 0, pageIndicatorPostZ), _transform.rotation);
				_sprite = transformCurrMatch.GetComponent<UISprite>();
				_sprite.spriteName = defectSpriteName;
				_sprite.MakePixelPerfect();
				transformCurrMatch.parent = childMatch.transform;
				transformCurrMatch.localPosition = new Vector3(leftPost + 480, -315, pageIndicatorPostZ);
				transformCurrMatch.localScale = new Vector3(60, 66, 1);
				
			}
			leftPost += matchWidth;
		}
		
		float connectorDistance = 0;
		// The connector spans from the first tab's centre to the last, e.g. (5 - 1) * 90 = 360 for
		// five matches.
		connectorDistance = ((totalMatch - 1) * matchWidth);
		connector.transform.localScale = new Vector3(connectorDistance, connector.transform.localScale.y, connector.transform.localScale.z);
	}
	
	
	
	/// <summary>
	/// As a page of the league announcement, both bars are hidden and no dimming is applied.
	/// Otherwise the bars are shown and the background is dimmed on blockLayer.
	/// </summary>
	private void UpdateGUILeagueInfo()
	{
		if(isFromNextLeague)
		{
			titleBar.SetActiveRecursively(false);
			bottomBar.SetActiveRecursively(false);
		}
		else
		{
			titleBar.SetActiveRecursively(true);
			bottomBar.SetActiveRecursively(true);
			BaseManager<BlockInputControllerV2>.Instance.DimBackground(blockLayer);
		}
	}
	
	
	private void MouseSelection()
	{
		// The sound plays on press and the action runs on release, each from its own raycast at
		// that moment.
		if (Input.GetMouseButtonDown(0))
		{
			SoundControl ();
		}
		
		if (Input.GetMouseButtonUp(0))
		{
			CheckTouchPost(Input.mousePosition);
		}
	}
	
	private void CheckTouchPost(Vector3 touchPost)
	{
		// The ray comes from the current mouse position. Only hits within 1500 units count, and
		// the hit object's name picks the action.
		ray = Camera.main.ScreenPointToRay(Input.mousePosition);
		RaycastHit hit;
		if (Physics.Raycast(ray) && (Physics.Raycast(ray, out hit, (float) 1500)))
		{
		if (hit.transform.name == "OK")
		{
			if (isToBattle)
			{
				StartBattle ();
			}
			else
			{
				CloseWindow();
			}
		}
		
		else if (hit.transform.name == "ExitAnnouncement")
		{
			CloseWindow();
		}
		}
	}

	private void SoundControl()
	{
		ray = Camera.main.ScreenPointToRay(Input.mousePosition);
		RaycastHit hit;
		if (Physics.Raycast(ray) && (Physics.Raycast(ray, out hit, (float) 1500)))
		{
			if (hit.transform.name == "OK" || hit.transform.name == "ExitAnnouncement")
			{
				_soundManager.PlayClicked ();
			}
		}
	}

	private void StartBattle()
	{
		// Stops the LeagueComing audio and loads the units into the battle system before
		// LobbyControl starts the battle.
		AudioController.Stop("LeagueComing", 0.5f);
		_leagueManager.LoadUnitIntoBattleSystem ();
		lobbyMenu.GetComponent<LobbyControl>().StartBattle(0, 0, 0);
	}

	

	/// <summary>
	/// Restores input handling, removes unplayed match tabs and resets the time scale. It may then
	/// start the tutorial, and finally deactivates this panel.
	/// </summary>
	private void CloseWindow()
	{
		BaseManager<BlockInputControllerV2>.Instance.BackToNormal();
		// Only unplayed-match clones are removed by name; win and loss tabs stay under childMatch
		// until InstantiateMatch clears them.
		foreach(Transform go in childMatch.transform)
		{
			if (go.gameObject.name == "CurrentMatch(Clone)")
			{
				Destroy (go.gameObject);
			}
		}
		UnityEngine.Time.timeScale = 1;
		isTutorialConTrngShown = TutorialDataManager.GetInstance().isTutorialConTrngShown;
		// The ContinueTraining tutorial starts only while TutorialDataManager's flag is false. The
		// flag is set to true before the tutorial object is activated, so later closes skip this.
		if(!isTutorialConTrngShown)
		{
			isTutorialConTrngShown = TutorialDataManager.GetInstance().isTutorialConTrngShown = true;
			tutorialManager = BaseManager<CalendarManager>.Instance.tutorialManager;
			tutorialManager.GetComponent<TutorialManager>().tutorialType = TutorialType.ContinueTraining;
			tutorialManager.SetActive(true);
		}
		gameObject.SetActive(false);
	}
	
	/// <summary>
	/// Sorts rankList in place by Rating, lowest first, e.g. ratings 1500, 1480, 1520 become 1480,
	/// 1500, 1520; List.Sort is not stable, so equal ratings may swap.
	/// </summary>
	private void SetPlayerRankingToLast()
	{
		rankList.Sort(
delegate(Ranking r1, Ranking r2)
{
      return r1.Rating.CompareTo(r2.Rating);
}
);
		
		
		rankList.Sort
		(
delegate(Ranking r1, Ranking r2)
{

      return r1.Rating.CompareTo(r2.Rating);
}
);
	
		
	}
	
}
