/*
 * Shows the end-of-league result popup. On Start it caches UI components from the assigned
 * objects. It then fills in the league ribbons, the pass or fail text, the player's finishing
 * place and that place's reward, all read from LeagueManager. Each frame it watches the left mouse
 * button: a press over an object named OK or Exit plays a click, and a release over one closes the
 * popup. Closing increments iPopUpStat, restores normal input and time scale, hands the counter to
 * CalendarManager and deactivates the object.
 */
using UnityEngine;
using System.Collections.Generic;

public class LeagueRewardManager : MonoBehaviour {
	
	private int _iLeague;
	private UISprite _spriteLeague;
	private UISprite _spriteLeagueLogo;
	private UISprite _spriteRank;
	private UILabel _labelRank;
	private UILabel _labelGold;
	private UILabel _labelKurestal;
	private UILabel _labelResult;
	private UISprite _spriteResultTick;
    private UISprite _spriteNextLeagueLogo;
	private UILabel _labelNextLeague;

    public GameObject cam;
    public GameObject league;
    public GameObject leagueLogo;
    public GameObject rankLogo;
    public GameObject rank;
    public GameObject gold;
    public GameObject kurestal;
    public GameObject result;
    public GameObject resultTick;
	public GameObject nextLeagueLogo;
	public GameObject nextLeague;
    public int iPopUpStat;
    public BlockLayer blockLayer;

	Ray ray;
	
	public List<Ranking> rankingList = new List<Ranking>();
    /// <summary>
    /// Static, so it is shared by every instance. It holds the reward table taken from
    /// LeagueManager, with one row per finishing index; column 0 goes to the gold label and column
    /// 1 to the kurestal label.
    /// </summary>
    public static int[,] leagueReward;
	/// <summary>
	/// The four league arrays below are parallel, each indexed by league from 0 to 3.
	/// </summary>
	private string[] leagueNameSprite = new string[4] {
		"ui_league_announcement_ribbon_villageleague",
		"ui_league_announcement_ribbon_cityleague",
		"ui_league_announcement_ribbon_nation-league",
		"ui_league_announcement_ribbon_kingleague"
	};
	private string[] leagueLogoNameSprite = new string[] {
		"ui_league_icon_big_village",
		"ui_league_icon_big_city",
		"ui_league_icon_big_nation",
		"ui_league_icon_big_king"
	};
	private string[] leagueLogoNameSmallSprite = new string[] {
		"ui_league_icon_small_village",
		"ui_league_icon_small_city",
		"ui_league_icon_small_nation",
		"ui_league_icon_small_king"
	};
    private string[] leagueName = new string[] {
		"VILLAGE LEAGUE",
		"CITY LEAGUE",
		"CAPITAL LEAGUE",
		"KING'S LEAGUE"
	};
	private string[] resultDialogue = new string[] {
		"You may now compete in ",
        "You did not manage to pass\nTry again!"	
	};
	private string[] resultTickSprite = new string[] {
		"ui_league_announcement_tickbox_tick",
        "ui_league_announcement_tickbox_cross"
	};
	private string[] rankingSprite = new string[] {
		"ui_league_ranking_01",
		"ui_league_ranking_02",
		"ui_league_ranking_03",
		"ui_league_ranking_others"
	};
	private string[] rankingName = new string[] {
		"FIRST",
		"SECOND",
		"THIRD",
		"FOURTH",	
		"FIFTH",
		"SIXTH",
		"SEVENTH",
		"EIGHTH"
	};
	
	private SoundManager _soundManager = SoundManager.GetInstance();
	
	/// <summary>
	/// Every lookup here must run before Initialization, which writes through all of these cached
	/// fields.
	/// </summary>
	void Start() {
		_spriteLeague = league.GetComponent<UISprite>();
		_spriteLeagueLogo = leagueLogo.GetComponent<UISprite>();
		_spriteRank = rankLogo.GetComponent<UISprite>();
		_labelRank = rank.GetComponent<UILabel>();
		_labelGold = gold.GetComponent<UILabel>();
		_labelKurestal = kurestal.GetComponent<UILabel>();
		_labelResult = result.GetComponent<UILabel>();
		_spriteResultTick = resultTick.GetComponent<UISprite>();
		_spriteNextLeagueLogo = nextLeagueLogo.GetComponent<UISprite>();
		_labelNextLeague = nextLeague.GetComponent<UILabel>();
		
		Initialization();
	}
	
	private void Initialization() {
		_iLeague = LeagueManager.Instance.league;
        int leagueRepeat = 0;
        leagueRepeat = LeagueManager.Instance.leagueRepeat;
        // A leagueRepeat of zero takes the pass branch, where the finished league is read
        // one-based. Example: _iLeague 2 puts index 1 on the ribbon and big logo and index 2 on
        // the next-league logo and name. _iLeague must be at least 1 in this branch.
        if (leagueRepeat == 0)
        {
            _spriteLeague.spriteName = leagueNameSprite[_iLeague-1];
            _spriteLeagueLogo.spriteName = leagueLogoNameSprite[_iLeague-1];
            _labelResult.text = resultDialogue[0];
            _spriteResultTick.spriteName = resultTickSprite[0];
			// At _iLeague 4 there is no higher entry, so the next-league slot reuses index 3.
			if(_iLeague < 4) {
				_spriteNextLeagueLogo.spriteName = leagueLogoNameSmallSprite[_iLeague];
				_labelNextLeague.text = leagueName[_iLeague];
			}
			else {
				_spriteNextLeagueLogo.spriteName = leagueLogoNameSmallSprite[_iLeague-1];
				_labelNextLeague.text = leagueName[_iLeague-1];
			}
        }
        else
        {
            // The repeat branch reads _iLeague zero-based and needs it at most 3. Example:
            // _iLeague 1 gives index 1 on the ribbon and index 2 for the next league, while 3
            // reuses index 3.
            _spriteLeague.spriteName = leagueNameSprite[_iLeague];
            _spriteLeagueLogo.spriteName = leagueLogoNameSprite[_iLeague];
            _labelResult.text = resultDialogue[1];
            _spriteResultTick.spriteName = resultTickSprite[1];
			if(_iLeague < 3) {
				_spriteNextLeagueLogo.spriteName = leagueLogoNameSmallSprite[_iLeague+1];
				_labelNextLeague.text = leagueName[_iLeague+1];
			}
			else {
				_spriteNextLeagueLogo.spriteName = leagueLogoNameSmallSprite[_iLeague];
				_labelNextLeague.text = leagueName[_iLeague];
			}
        }
		// MakePixelPerfect resizes each sprite to the image just assigned to it.
		_spriteLeague.MakePixelPerfect();
		_spriteLeagueLogo.MakePixelPerfect();
		_spriteNextLeagueLogo.MakePixelPerfect();
		_spriteResultTick.MakePixelPerfect();
		
		int index = 0;
		rankingList = LeagueManager.Instance.rankingDisplay;
		// The player's place is the last entry named YOU; if there is no such entry it stays 0,
		// which is first place.
		for(int i = 0; i < rankingList.Count; i++) {
			if(rankingList[i].Name == "YOU") {
				index = i;
			}
		}
		// Places 0 to 2 get their own medal sprite and every lower place shares the fourth.
		// rankingName holds eight names, so index 8 or more throws.
		if(index < 3)
			_spriteRank.spriteName = rankingSprite[index];
		else
			_spriteRank.spriteName = rankingSprite[3];
		_labelRank.text = rankingName[index];
		
		leagueReward = LeagueManager.Instance.previousLeagueAward;
		// Example: with index 1, row 1 column 0 becomes the gold text and row 1 column 1 the
		// kurestal text, each prefixed with a plus sign.
		_labelGold.text = "+"+leagueReward[index,0];
		_labelKurestal.text = "+"+leagueReward[index,1];
	}
	
	void Update() {
		MouseSelection();
	}
	
	private void MouseSelection() {
		if(Input.GetMouseButtonDown(0)) {
			SoundControl();
		}
		if(Input.GetMouseButtonUp(0)) {
			CheckTouchPost(Input.mousePosition);
		}
	}
	private void CheckTouchPost(Vector3 touchPost) {
		ray = Camera.main.ScreenPointToRay(Input.mousePosition);
		RaycastHit hit;
		// A ray of unlimited length is tested first, then a second cast limited to 1500 units
		// fills hit; only the hit object's name decides the action.
		if(Physics.Raycast(ray)) {
        	if (Physics.Raycast (ray, out hit, 1500)) {
        		if(hit.transform.name == "OK" ||
        			hit.transform.name == "Exit")
        			CloseWindow();
			}
        }
	}
	private void SoundControl() {
		ray = Camera.main.ScreenPointToRay(Input.mousePosition);
		RaycastHit hit;
		if(Physics.Raycast(ray)) {
        	if (Physics.Raycast (ray, out hit, 1500)) {
        		if(hit.transform.name == "OK" ||
        			hit.transform.name == "Exit") {
        			_soundManager.PlayClicked();
        		}
			}
        }
	}
	/// <summary>
	/// iPopUpStat is the counter handed to CalendarManager.PopUpControl, and here it grows by one
	/// per close. Time scale is set back to 1 so game time runs again after the popup.
	/// </summary>
	private void CloseWindow() {
		iPopUpStat++;
		BaseManager<BlockInputControllerV2>.Instance.BackToNormal();
		
		Time.timeScale = 1.0f;
		BaseManager<CalendarManager>.Instance.PopUpControl(iPopUpStat, false);
		gameObject.SetActive(false);
    }
}
