/*
 * Shows the league ranking popup, five rows per page. Each enable reads the league ids, match
 * number and ranking list from LeagueManager, and at the very start has it compile the ranking
 * first. It then lays out the row objects, builds page indicator dots, fills page one and moves
 * toward the player's page. Each frame it handles left clicks: Next and Previous page through the
 * list with wrap-around, and OK or Exit closes it. LoadUnitList looks up a row's labels into
 * shared fields that UpdateRanking then writes, so the two always run as a pair.
 */
using UnityEngine;
using System;
using System.Collections.Generic;

public class RankingManager: MonoBehaviour
{

    public GameObject cam;
    public GameObject pageParent;
    public GameObject titleBar;
	public GameObject title;
    public GameObject OK;

    public int iPopUpStat;
    public bool isFromNextLeague;
    public bool isTemp;
    /// <summary>
    /// postY is the local Y of the first row; each further row sits rankMngHeight lower.
    /// </summary>
    public float postY = 1;
    public float rankMngHeight;

    public Transform pageIndicator;
    /// <summary>
    /// Five row objects are expected, because paging always addresses rows 0 to 4.
    /// </summary>
    public Transform[] rankMng;
    public List<Ranking> rankingList = new List<Ranking>();
    public BlockLayer blockLayer;

    private int currentPage = 1;
    private int maxPages = 1;
    /// <summary>
    /// divider is the page size used to count pages, while LoadUnitList uses the literal 5, so the
    /// two must agree.
    /// </summary>
    private int divider = 5;
    private List<Transform> pageList = new List<Transform>();
    private string pageSprite = "uui_page_radiobutton_hole";
    private string currentPageSprite = "uui_page_radiobutton_selection";
    private string rosterAllyTierSprite = "ui_league_ranking_roster_ally_tier";
    private string rosterAiTierSprite = "ui_league_ranking_roster_ai_tier";

    /// <summary>
    /// Cleared after the first Update, so the row-hiding pass there runs once in the object's
    /// lifetime, not on every enable.
    /// </summary>
    private bool isInit = true;

    private Transform _transform;
    private UISprite _spritePage;
    private UISprite _spriteRoster;
	private UILabel _labelLeague;
    private UILabel _labelRank;
    private UILabel _labelName;
    private UILabel _labelWin;
    private UILabel _labelLoss;
    private UILabel _labelRating;
    private int maxUnit;
    private int rankNum;
	private float tempPostY;
	private int currentMatch;
    private int prevLeagueId;
    private int currLeagueId;

    private Ray ray;

    private LeagueManager _leagueManager;
    private CalendarManager _calendarManager;
    private SoundManager _soundManager = SoundManager.GetInstance();

	private string league = string.Empty;

    private void Awake()
    {
        _transform = transform;
    }

    private void OnEnable()
    {
		_leagueManager = LeagueManager.Instance;
        _calendarManager = BaseManager<CalendarManager>.Instance;
        _labelLeague = title.GetComponent<UILabel>();

        prevLeagueId = LeagueManager.prevLeagueId;
        league = LeagueManager.prevLeagueName;
        currLeagueId = _leagueManager.league;
        currentMatch = _leagueManager.currentMatch;

        _labelLeague.text = "LEAGUE RANKING: " + league.ToUpper() + " LEAGUE";

        // The ranking is compiled here only when league, match and repeat count are all zero.
        if (_leagueManager.league == 0 && currentMatch == 0 && _leagueManager.leagueRepeat == 0)
            _leagueManager.CompileRanking();
        Initialization();
    }

    private void Initialization()
    {
        rankingList = _leagueManager.rankingDisplay;

        if (rankingList.Count <= 0)
            rankingList = _leagueManager.rankingDisplay;

        // When the league is unchanged, no match has been played and no repeat is recorded, the
        // list is sorted by rating before display.
        if(prevLeagueId == currLeagueId && currentMatch == 0 && _leagueManager.leagueRepeat == 0)
            SetPlayerRankingToLast();

        maxUnit = rankingList.Count;
        // tempPostY is a working copy, so every enable stacks the rows down from postY again.
        tempPostY = postY;
        InstantiateUnitMng();
        InitializePage();
        LoadUnitList(currentPage);
        SetPageWithPlayerRanking();
        UpdateGUILeagueInfo();
    }

    private void InstantiateUnitMng()
    {
        foreach (Transform rankM in rankMng)
        {
            rankM.localPosition = new Vector3(25f, tempPostY, -10f);
            tempPostY -= rankMngHeight;
        }
    }

    /// <summary>
    /// maxPages is the row count divided by five, rounded up, with a minimum of one: 3 rows give 1,
    /// 10 give 2, 12 give 3. An empty list leaves maxPages at its previous value.
    /// </summary>
    private void InitializePage()
    {
        int i = 0;
        int j = 0;

        if (rankingList.Count > 0)
        {
            i = rankingList.Count / divider;
            if (i == 0)
            {
                maxPages = 1;
            }
            else
            {
                j = rankingList.Count % divider;
                if (j == 0)
                    maxPages = i;
                else
                    maxPages = 1 + i;
            }
        }
        InstantiatePageIndicator();
        currentPage = 1;
    }

    /// <summary>
    /// The gap between dots is the indicator's X scale plus 10. Example with hx 20: three pages
    /// give startX -20 and dots at local X 180, 200 and 220, while two pages give startX -10 and
    /// dots at 190 and 210. Only the first dot gets the selected sprite; the rest keep the prefab's
    /// sprite.
    /// </summary>
    private void InstantiatePageIndicator()
    {
        float startX = 0;
        float hx = 0;
        hx = pageIndicator.localScale.x + 10;
		
		// Clearing pageList only drops references; the old dot objects are destroyed by
		// DestroyPageIndicator when the window closes.
		pageList.Clear();

        if (maxPages > 1)
        {
            float k = 0;
            float r = 0;
            k = (maxPages / 2);
            r = (maxPages % 2);
            if (r == 0)
            {
                startX = -(hx / 2) * k;
            }
            else
            {
                startX = -(hx * k);
            }
        }

        for (int i = 0; i < maxPages; i++)
        {
            Transform pageIndicatorInst = Instantiate(pageIndicator, new Vector3(startX, 0, 0), _transform.rotation) as Transform;
            pageIndicatorInst.parent = pageParent.transform;
            pageIndicatorInst.localPosition = new Vector3(startX + 200, -38, 0);

            _spritePage = pageIndicatorInst.GetComponent<UISprite>();
			if(i == 0) {
				_spritePage.spriteName = currentPageSprite;
			}
            _spritePage.MakePixelPerfect();
            pageList.Add(pageIndicatorInst);
            startX += hx;
        }
    }

    /// <summary>
    /// The last page shows what remains after the full pages: with 12 rows, page 3 shows 2 and the
    /// other pages show 5. Row i of page p shows ranking entry i + (p - 1) * 5, and unused rows are
    /// deactivated.
    /// </summary>
    private void LoadUnitList(int pgNum)
    {
        if (pgNum == maxPages)
            maxUnit = rankingList.Count - ((maxPages - 1) * 5);
        else
            maxUnit = 5;

        for (int i = 0; i < 5; i++)
        {
            if (i < maxUnit)
            {
                // Each row needs children named RankDivider, Rank, Name, Win, Loss and Rating;
                // these lookups set the fields that UpdateRanking writes into.
                _spriteRoster = rankMng[i].Find("RankDivider").GetComponent<UISprite>();
                _labelRank = rankMng[i].Find("Rank").GetComponent<UILabel>();
                _labelName = rankMng[i].Find("Name").GetComponent<UILabel>();
                _labelWin = rankMng[i].Find("Win").GetComponent<UILabel>();
                _labelLoss = rankMng[i].Find("Loss").GetComponent<UILabel>();
                _labelRating = rankMng[i].Find("Rating").GetComponent<UILabel>();

                rankNum = i + ((pgNum - 1) * 5);
                UpdateRanking(rankNum);

                rankMng[i].gameObject.SetActiveRecursively(true);
            }
            else
                rankMng[i].gameObject.SetActiveRecursively(false);
        }
    }

    private void UpdateGUILeagueInfo()
    {
        // When opened from the next-league flow, the popup hides its title bar and OK button and
        // does not dim the background.
        if (isFromNextLeague == true)
        {
            titleBar.SetActiveRecursively(false);
            OK.SetActiveRecursively(false);
        }
        else
        {
            titleBar.SetActiveRecursively(true);
            OK.SetActiveRecursively(true);
            BaseManager<BlockInputControllerV2>.Instance.DimBackground(blockLayer);
        }
    }

    /// <summary>
    /// The rank label shows position j plus one. The player's row, found by the name YOU, shows its
    /// Rating minus one in every branch, along with the ally sprite, the name from
    /// PlayerInfoManager and gold text. Other rows show their stored Rating, the AI sprite and
    /// white text.
    /// </summary>
    private void UpdateRanking(int j)
    {
        int r = 0;
        _labelRank.text = (j + 1).ToString();
        if (rankingList[j].Name == "YOU")
        {
            if (prevLeagueId != currLeagueId)
                r = rankingList[j].Rating-1;
			else if(currentMatch == 0)
                r = rankingList[j].Rating-1;
            else
                r = rankingList[j].Rating-1;

            _spriteRoster.spriteName = rosterAllyTierSprite;
            _labelName.text = BaseManager<PlayerInfoManager>.Instance.PlayerName.ToUpper();
        }
        else
        {
            r = rankingList[j].Rating;
            _spriteRoster.spriteName = rosterAiTierSprite;
            _labelName.text = rankingList[j].Name.ToUpper();
        }
        _spriteRoster.MakePixelPerfect();
        _labelWin.text = rankingList[j].Win.ToString();
        _labelLoss.text = rankingList[j].Loss.ToString();
        _labelRating.text = r.ToString();

        if (rankingList[j].Name == "YOU")
            _labelRank.color = _labelWin.color = _labelLoss.color = _labelRating.color = _labelName.color = BaseManager<ColorManager>.Instance.GetColorFor(ColorName.GoldText);
        else
            _labelRank.color = _labelWin.color = _labelLoss.color = _labelRating.color = _labelName.color = BaseManager<ColorManager>.Instance.GetColorFor(ColorName.White);
    }

    /// <summary>
    /// Takes a one-based page number and marks only that dot as selected; pageList must hold
    /// maxPages dots.
    /// </summary>
    private void UpdatePage(int j)
    {
        j -= 1;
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

    private void Update()
    {
        MouseSelection();
        if (isInit == true)
        {
            for (int i = 0; i < 5; i++)
            {
                if (i >= maxUnit)
                    rankMng[i].gameObject.SetActiveRecursively(false);
            }
            isInit = false;
        }
    }

    private void MouseSelection()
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

    private void CheckTouchPost(Vector3 touchPost)
    {
        ray = Camera.main.ScreenPointToRay(Input.mousePosition);
        RaycastHit hit;
        if (Physics.Raycast(ray))
        {
            if (Physics.Raycast(ray, out hit, 1500))
            {
                if (hit.transform.name == "OK" || hit.transform.name == "Exit")
                    CloseWindow();
                else if (hit.transform.name == "Next")
                {
                    // Next moves forward and wraps from the last page to page 1, and Previous
                    // moves back and wraps from page 1 to the last. Both do nothing when there is
                    // only one page.
                    if (maxPages > 1)
                    {
                        if (currentPage != maxPages)
                        {
                            currentPage += 1;
                        }
                        else
                        {
                            currentPage = 1;
                        }
                        LoadUnitList(currentPage);
                        UpdatePage(currentPage);
                    }
                }
                else if (hit.transform.name == "Previous")
                {
                    if (maxPages > 1)
                    {
                        if (currentPage != 1)
                        {
                            currentPage -= 1;
                        }
                        else
                        {
                            currentPage = maxPages;
                        }
                        LoadUnitList(currentPage);
                        UpdatePage(currentPage);
                    }
                }

            }
        }

    }

    /// <summary>
    /// Plays the click on press for the same four button names that act on release.
    /// </summary>
    private void SoundControl()
    {
        ray = Camera.main.ScreenPointToRay(Input.mousePosition);
        RaycastHit hit;
        if (Physics.Raycast(ray))
        {
            if (Physics.Raycast(ray, out hit, 1500))
            {
                if (hit.transform.name == "OK" || hit.transform.name == "Exit" ||
                    hit.transform.name == "Next" || hit.transform.name == "Previous")
                {
                    _soundManager.PlayClicked();
                }
            }
        }
    }

    /// <summary>
    /// The counter passed to CalendarManager rises by one when no match has been played and no
    /// local match is declared, and by two otherwise. The local rankingList is replaced with a new
    /// empty list, and the next enable reads it again from LeagueManager.
    /// </summary>
    private void CloseWindow()
    {
        BaseManager<BlockInputControllerV2>.Instance.BackToNormal();
        DestroyPageIndicator();

        if(_leagueManager.currentMatch == 0 && _leagueManager.isLocalMatchDeclared == false) 
           iPopUpStat++;
        else
            iPopUpStat += 2;

		Time.timeScale = 1.0f;
		rankingList = new List<Ranking>();
        _calendarManager.PopUpControl(iPopUpStat, false);
        gameObject.SetActive(false);
    }

    /// <summary>
    /// Unity names instantiated copies after their source with a "(Clone)" suffix, and only
    /// children with that exact name are destroyed. Destroy takes effect at the end of the frame.
    /// </summary>
    public void DestroyPageIndicator()
    {
        foreach (Transform pageIndicatorInst in pageParent.transform)
        {
            if (pageIndicatorInst.gameObject.name == "PageIndicator(Clone)")
            {
                Destroy(pageIndicatorInst.gameObject);
            }
        }
    }

    /// <summary>
    /// Sorts by Rating in ascending order, so the lowest rating comes first. List.Sort is not
    /// stable, so entries with equal ratings may swap places.
    /// </summary>
    private void SetPlayerRankingToLast()
    {
        rankingList.Sort((Ranking r1, Ranking r2) => r1.Rating.CompareTo(r2.Rating));
        rankingList.Sort((Ranking r1, Ranking r2) => r1.Rating.CompareTo(r2.Rating));
    }

    /// <summary>
    /// Runs after page one is loaded. If the player entry lies past index 4, the view moves ahead
    /// by one page and the dots follow; the search stops at the first entry named YOU.
    /// </summary>
    private void SetPageWithPlayerRanking()
    {
        for (int i = 0; i < rankingList.Count; i++)
        {
            if (rankingList[i].Name == "YOU")
            {
                if (i > 4)
                {
                    currentPage += 1;
                    LoadUnitList(currentPage);
                    UpdatePage(currentPage);
                }
                break;
            }
        }
    }
}
