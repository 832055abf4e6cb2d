/*
 * Drives the league announcement window: the league ribbon and logo, the date of the first battle,
 * the days left and the reward rows. When opened from the next-league flow, it pages through three
 * views with a page indicator. OnEnable dims the background and compiles the ranking once for a
 * new league; Initialization then reads LeagueManager and fills the labels. Next and previous
 * clicks move a wrapping page counter and update the indicator dots. They also show the
 * announcement, next-match or ranking panel, and the countdown in Update hides the other two
 * panels a frame later.
 */
using UnityEngine;
using System.Collections.Generic;

public class LeagueAnnouncementManager : MonoBehaviour
{
	public GameObject cam;
	public GameObject year;
	public GameObject month;
	public GameObject week;
	public GameObject day;
	public GameObject battleDays;
	public GameObject leagueTitle;
	public GameObject league;
	public GameObject leagueLogo;
	
	public GameObject[] reward;
	public Transform pageIndicator;
	public GameObject pageParent;
	public GameObject titleBar;
	public GameObject leagueInfo;
	public GameObject announcement;
	public GameObject leagueRanking;
	
	public bool isFromNextLeague;
	
	public int daysB4Match;
	public int battleYear = 1810;
	public int battleMonth = 1;
	public int battleWeek = 1;
	public int battleDay = 1;
	
	public string leagueName;
	
	/// <summary>
	/// Column 0 is shown as gold and column 1 as Kurestal for each reward row, so this needs at
	/// least reward.Length rows.
	/// </summary>
	public int[,] leagueAward;
	/// <summary>
	/// Reward rows at or above this index have their MinRank and Plus2 parts hidden.
	/// </summary>
	public int minRanking;
	
	public string pageSprite = string.Empty;
	public string currentPageSprite = string.Empty;
	
	public BlockLayer blockLayer;
	public GameObject OK;
	
	private GameObject bottomBar;
	
	/// <summary>
	/// Page count matching the three LeagueInfoState values and title entries.
	/// </summary>
	private int maxPages = 3;
	private int currentPage = 1;
	private bool isNewLeague;
	private int leagueId;
	private bool isDelayOn = false;
	/// <summary>
	/// Frames to wait before hiding the previous panels. With 1, the hide happens on the second
	/// Update after a page click.
	/// </summary>
	private int iCountDownBase = 1;
	private int iCountDown = 1;
	
	private List<Transform> pageList = new List<Transform>();
	/// <summary>
	/// Indexed by currentPage - 1; the ranking title gets the previous league name appended.
	/// </summary>
	private string[] title = new string[]{"LEAGUE ANNOUNCEMENT", "NEXT MATCH",  
		"LEAGUE RANKING: "};
	private string[] leagueNameSprite = new string[]
	{	"ui_league_announcement_ribbon_villageleague",
		"ui_league_announcement_ribbon_cityleague",
		"ui_league_announcement_ribbon_nation-league",
		"ui_league_announcement_ribbon_kingleague"};
	private string[] leagueLogoNameSprite = new string[]
	{
		"ui_league_icon_big_village", 
		"ui_league_icon_big_city",
		"ui_league_icon_big_nation",
		"ui_league_icon_big_king"};
	private string[] leagueLogoNameSmallSprite = new string[]
	{
		"ui_league_icon_small_village", 
		"ui_league_icon_small_city",
		"ui_league_icon_small_nation",
		"ui_league_icon_small_king"};
	
	private LeagueManager _leagueManager;

	private UILabel _labelYear;
	private UILabel _labelMonth;
	private UILabel _labelWeek;
	private UILabel _labelDay;
	private UILabel _labelDays;
	private UILabel _labelGold;
	private UILabel _labelKurestal;
	private UILabel _labelTitle;
	
	private UISprite _sprite;
	private UISprite _spriteLeague;
	private UISprite _spriteLeagueLogo;
	private UISprite _spriteLeagueLogoSmall;
	private UISprite _spritePage;

	private GameObject go1;
	private GameObject go2;
	
	
	private Transform _transform;
	private SoundManager _soundManager = SoundManager.GetInstance();

	private Ray ray;

	enum LeagueInfoState
	{
		LeagueAnnouncement,
		NextMatch,
		LeagueRanking,
	}
	
	void Awake()
	{
		_transform = transform;
		// Finds OK and BottomBar by child name, overwriting whatever was assigned to the public OK
		// field.
		OK = transform.Find("OK").gameObject;
		bottomBar = transform.Find("BottomBar").gameObject;
		iCountDown = iCountDownBase;
	}
	void OnEnable()
	{
		BaseManager<BlockInputControllerV2>.Instance.DimBackground(blockLayer);
		_leagueManager = LeagueManager.Instance;
		
		isNewLeague = LeagueManager.isNewLeague;
		leagueInfo.SetActive(true);
		
		
		// A new league compiles the ranking once and records its id and name as the previous
		// league for the ranking page. It then clears the flag so later openings skip this.
		if (isNewLeague)
		{
			_leagueManager.CompileRanking ();
			LeagueManager.prevLeagueId = _leagueManager.league;
			LeagueManager.prevLeagueName = LeagueManager.leagueName;
			LeagueManager.isNewLeague = false;
		}
		
		Initialization ();
	}
	
	/// <summary>
	/// Copies league data and the date from LeagueManager on every enable, so reopening shows
	/// current values.
	/// </summary>
	private void Initialization()
	{
		leagueId = _leagueManager.league;
		leagueName = LeagueManager.leagueName;
		
		battleYear = _leagueManager.battleYear;
		battleMonth = _leagueManager.battleMonth;
		battleWeek = _leagueManager.battleWeek;
		battleDay = _leagueManager.battleDay;
		
		daysB4Match = LeagueManager.daysB4Match;
		leagueAward = LeagueManager.leagueAward;
		minRanking = LeagueManager.minRanking;
		
		_labelYear = year.GetComponent<UILabel>();
		_labelMonth = month.GetComponent<UILabel>();
		_labelWeek = week.GetComponent<UILabel>();
		_labelDay = day.GetComponent<UILabel>();
		_labelDays = battleDays.GetComponent<UILabel>();
		
		_labelTitle = leagueTitle.GetComponent<UILabel>();
		_spriteLeague = league.GetComponent<UISprite>();
		_spriteLeagueLogo = leagueLogo.GetComponent<UISprite>();

		UpdateGUI ();
		BottomBarControl ();
	}
	
	/// <summary>
	/// Paging mode hides OK, shows the bottom bar, resets to page 1 and builds the indicator;
	/// otherwise only OK is shown.
	/// </summary>
	private void BottomBarControl()
	{
		if(isFromNextLeague)
		{
			OK.SetActive(false);
			bottomBar.SetActive(true);
			currentPage = 1;
			InstantiatePageIndicator ();
		}
		else
		{
			OK.SetActive(true);
			bottomBar.SetActive(false);
		}
	}
	
	/// <summary>
	/// Builds maxPages dots under pageParent, spaced by the prefab's x scale plus 10. With 3 pages,
	/// mid is 3/2 = 1 and the count is odd, so for a scale of 20 the dots sit at -30, 0 and 30,
	/// which the 200 offset moves to 170, 200 and 230. Only the first dot gets the current sprite.
	/// </summary>
	private void InstantiatePageIndicator()
		{
			float leftPost = 0;
			float incrementX = 0;
			incrementX = pageIndicator.localScale.x + 10f;	// + 10f => Position for offset for size tile
			// Clears the references only; the old dot objects are removed by DestroyPageIndicator.
			pageList.Clear();
			if (maxPages > 1){
				float mid = 0;
				float even = 0;
				mid = maxPages/2;
				even = maxPages % 2;
				
			if (even == 0)
				leftPost = (-incrementX/2) * mid;
			else
				leftPost = (-incrementX) * mid;
			}
			for(int i = 0; i < maxPages; i++)
			{
				Transform transformPage = (Transform)Instantiate(pageIndicator, new Vector3(leftPost, 0, 0), _transform.rotation);
				transformPage.parent = pageParent.transform;
				transformPage.localPosition = new Vector3(leftPost + 200, -38 , 0);
				_spritePage = transformPage.GetComponent<UISprite>();
				if (i == 0)
				{
					_spritePage.spriteName = currentPageSprite;
				}
				_spritePage.MakePixelPerfect();
				
				pageList.Add(transformPage);
				
				leftPost += incrementX;
			}
			
		}
		
		/// <summary>
		/// Takes a 1-based page and shifts it to an index, so that dot gets the current sprite and
		/// every other dot the plain one. pageList must already hold maxPages dots.
		/// </summary>
		private void UpdatePage(int j)
		{
			j--;
			for (int i = 0; i < maxPages; i++)
			{
				if (i == j)
				{
					_spritePage = pageList[i].GetComponent<UISprite>();
					_spritePage.spriteName = currentPageSprite;
					_spritePage.MakePixelPerfect();
				}
				else
				{
					_spritePage = pageList[i].GetComponent<UISprite>();
					_spritePage.spriteName = pageSprite;
					_spritePage.MakePixelPerfect();
				}
			}
		}
	
	private void UpdateGUI()
	{
		int i = 0;
		// Ids below 4 index the sprite arrays directly, and higher ids shift down by one, e.g. 4
		// maps to 3. Only ids 0 to 4 stay inside the four-entry arrays.
		if (leagueId < 4)
		{
			i = leagueId;
		}
		else
		{
			i = leagueId - 1;	
		}
		_spriteLeague.spriteName = leagueNameSprite[i];
		_spriteLeagueLogo.spriteName = leagueLogoNameSprite[i];
		
		_labelYear.text = "Y " + battleYear.ToString();
		// Months below 10 get a leading zero, while week and day always do, e.g. month 3 shows M
		// 03 and day 12 shows D 012.
		if (battleMonth < 10)
		_labelMonth.text = "M 0" + battleMonth.ToString();
		else
		_labelMonth.text = "M " + battleMonth.ToString();
		_labelWeek.text = "W 0" + battleWeek.ToString();
		_labelDay.text = "D 0" + battleDay.ToString();
		_labelDays.text = "(" + daysB4Match.ToString() + " DAYS)";
		
		_labelTitle.text = title[0];
		
		for (int j = 0; j < reward.Length; j++)
		{
			_labelGold = reward[j].transform.Find("Gold").GetComponent<UILabel>();
			_labelGold.text = leagueAward[j,0].ToString();
			_labelKurestal = reward[j].transform.Find("Kurestal").GetComponent<UILabel>();
			_labelKurestal.text = leagueAward[j,1].ToString();
			
			_spriteLeagueLogoSmall = reward[j].transform.Find("MinRank").GetComponent<UISprite>();
			_spriteLeagueLogoSmall.spriteName = leagueLogoNameSmallSprite[i];
			_spriteLeagueLogoSmall.MakePixelPerfect();
			
			// From minRanking on, rows lose the MinRank logo and the Plus2 marker through
			// DisableControl. With minRanking 2, rows 0 and 1 keep them.
			if (j >= minRanking)
			{
				GameObject go = reward[j].gameObject.transform.Find("MinRank").gameObject;
				go.GetComponent<DisableControl>().ObjectActiveControl(false);
				go = reward[j].gameObject.transform.Find("Plus2").gameObject;
				go.GetComponent<DisableControl>().ObjectActiveControl(false);
			}
		}
	}
	
	void Update()
	{
		MouseSelection ();
		
		// Counts down frames after a page change, then hides go1 and go2 and rearms the counter.
		if(isDelayOn)
		{
			iCountDown--;
			if(iCountDown < 0)
			{
				SetActiveDelay();
				iCountDown = iCountDownBase;
				isDelayOn = false;
			}
		}
	}
	

	
	private void MouseSelection()
	{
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
		ray = Camera.main.ScreenPointToRay(Input.mousePosition);
		RaycastHit hit;
		if (Physics.Raycast(ray) && (Physics.Raycast(ray, out hit, (float) 1500)))
		{
			if (hit.transform.name == "Exit" || hit.transform.name == "OK")
			{
				CloseWindow();
			}
			else if (hit.transform.name == "NextLeagueAnmt")
			{
				// Next wraps from the last page to 1, and previous wraps from 1 to the last, e.g.
				// next on page 3 gives page 1.
				if (currentPage != maxPages)
				{
					currentPage++;
					
				}
				else
				{
					currentPage = 1;
				}
				
				UpdatePage (currentPage);
				UpdateLeagueInfo (GetLeagueState());
			}
			else if (hit.transform.name == "PreviousLeagueAnmt")
			{
				if (currentPage != 1)
				{
					currentPage--;
				}
				else
				{
					currentPage = maxPages;
				}
				UpdatePage (currentPage);
				UpdateLeagueInfo (GetLeagueState());
			}
		}
	}

	private void SoundControl()
	{
		ray = Camera.main.ScreenPointToRay(Input.mousePosition);
		RaycastHit hit;
		if (Physics.Raycast(ray) && (Physics.Raycast(ray, out hit, (float) 1500)))
		{
			if (hit.transform.name == "Exit" || hit.transform.name == "OK" || hit.transform.name == "NextLeagueAnmt" 
				|| hit.transform.name == "PreviousLeagueAnmt")
			{
				_soundManager.PlayClicked ();
			}
		}
	}
	
	/// <summary>
	/// Maps the 1-based page to a view; any other value falls back to the announcement.
	/// </summary>
	private LeagueInfoState GetLeagueState()
	{
		switch (currentPage)
		{
		case 1:
			return LeagueInfoState.LeagueAnnouncement;
		
		case 2:
			return LeagueInfoState.NextMatch;
		
		case 3:
			return LeagueInfoState.LeagueRanking;
		
		default:
			return LeagueInfoState.LeagueAnnouncement;
		}
	}
	
	/// <summary>
	/// Shows the view for the page and assigns the other two panels to go1 and go2 for the delayed
	/// hide. The ranking page indicator is destroyed when the new view is not the ranking.
	/// </summary>
	private void UpdateLeagueInfo(LeagueInfoState lis)
	{
		
		_labelTitle.text = title[currentPage - 1];
		switch (lis)
		{
		case  LeagueInfoState.LeagueAnnouncement:
			leagueInfo.SetActive(true);
			leagueRanking.GetComponent<RankingManager>().DestroyPageIndicator();
			go1 = announcement;
			go2 = leagueRanking;
			isDelayOn = true;
			break;
		
		case LeagueInfoState.NextMatch:
			// Set before SetActive so the panel's OnEnable already sees the flag and hides its own
			// bars.
			announcement.GetComponent<AnnouncementManager>().isFromNextLeague = true;
			announcement.SetActive(true);
			leagueRanking.GetComponent<RankingManager>().DestroyPageIndicator();
			
			go1 = leagueInfo;
			go2 = leagueRanking;
			isDelayOn = true;
			break;
		
		case LeagueInfoState.LeagueRanking:
			// For a previous league named City, the title becomes LEAGUE RANKING: CITY LEAGUE.
			string prevLeagueName = LeagueManager.prevLeagueName.ToUpper ();
			prevLeagueName += " LEAGUE";
			_labelTitle.text += prevLeagueName;
			leagueRanking.GetComponent<RankingManager>().isFromNextLeague = true;
			leagueRanking.SetActive(true);
			go1 = leagueInfo;
			go2 = announcement;
			isDelayOn = true;
			break;
		
		default:
			leagueInfo.SetActive(true);
			leagueRanking.GetComponent<RankingManager>().DestroyPageIndicator();
			go1 = announcement;
			go2 = leagueRanking;
			isDelayOn = true;
			break;
		}
	}
	private void SetActiveDelay()
	{
		go1.SetActive(false);
		go2.SetActive(false);
	}
	/// <summary>
	/// Restores input, removes the page dots and resets the time scale, then deactivates both
	/// sub-panels and this window.
	/// </summary>
	private void CloseWindow()
	{
		BaseManager<BlockInputControllerV2>.Instance.BackToNormal();
		DestroyPageIndicator ();
		UnityEngine.Time.timeScale = 1;
		announcement.SetActive(false);
		leagueRanking.GetComponent<RankingManager>().DestroyPageIndicator();
		leagueRanking.SetActive(false);
		gameObject.SetActive(false);
	}
	
	/// <summary>
	/// Removes only the dots made by InstantiatePageIndicator, matched by the clone name Unity
	/// gives copies of the PageIndicator prefab.
	/// </summary>
	public void DestroyPageIndicator()
	{
		foreach (Transform go in pageParent.transform)
		{
			if (go.gameObject.name == "PageIndicator(Clone)")
			{
				Destroy (go.gameObject);
			}
		}
	}
}
