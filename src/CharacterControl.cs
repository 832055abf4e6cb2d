/*
 * Drives one lobby unit slot button. A click opens the slot's unit in training, buys the slot with
 * gold, or sends an empty slot to recruitment or unit management. Three flags hold the state:
 * occupied when neither isLock nor isEmpty is set, purchasable while isRelease is set, and open
 * but empty otherwise. OnPress checks the same flags in the same order to pick a sound.
 * GoldManager pushes the gold total in through UpdateUnlockSlotAvailibility, which sets both the
 * price colour and the value the purchase check compares against.
 */
using UnityEngine;

public class CharacterControl : MonoBehaviour
{

    public GameObject profileTraining;
    public GameObject Training;     
    public GameObject unlock;
    public GameObject unitSlot5;     // for case unlock
    public GameObject UnitManagement;
    public GameObject Recruitment;
    public GameObject RecruitmentList;    
    
    public bool isLock;
    public bool isRelease = true;
    public bool isEmpty;
    public int unlockGold;

    private GoldManager _goldManager;
    private UILabel _label;
    /// <summary>
    /// Last gold total pushed by GoldManager. It stays 0 until the first
    /// UpdateUnlockSlotAvailibility call, so a purchase fails until then unless unlockGold is 0 or
    /// less.
    /// </summary>
    private int iGold;   
   
    public BlockLayer blockLayer;

    /// <summary>
    /// Off-screen spot for the tutorial, so the training panel is activated out of view before it
    /// is moved to v3ActualPosition.
    /// </summary>
    private Vector3 v3RenderingPosition = new Vector3(-1800, 0, 0);
    public Vector3 v3ActualPosition = new Vector3(0,0,0);

    private SoundManager _soundManager = SoundManager.GetInstance();

    private void OnEnable()
    {
        // _label is assigned only here, so UpdateUnlockSlotAvailibility needs unlock set and this
        // object enabled first; e.g. unlockGold 500 shows "-500".
        if (unlock)
        {
            _label = unlock.GetComponent<UILabel>();
            _label.text = "-" + unlockGold.ToString();
        }
    }

    void Start()
    {
        _goldManager = GoldManager.instance;
        v3ActualPosition = Training.GetComponent<InitPosition>().desiredPosition;
    }

    void OnClick()
    {
        if (!BaseManager<CalendarManager>.Instance.isPopUpExist && !BaseManager<CalendarManager>.Instance.isTutorialOn)   // Check if any Pop Ups still exist
        {
            if (!isLock && !isEmpty)
            {
                EnableProfile();
            }
            else if (isRelease)
            {
                // Purchase: the slot becomes open and empty, the parent unit unlocks and the next
                // slot becomes purchasable. That slot is flagged before DeductGold so the
                // CheckSlotUnlock inside DeductGold also recolours its price.
                if (iGold >= unlockGold)
                {
                    isRelease = false;
                    isEmpty = true;
                    isLock = false;
                    transform.parent.GetComponent<LobbyUnitManager>().isLock = false;

                    if (unitSlot5)
                    {
                        unitSlot5.GetComponent<CharacterControl>().isRelease = true;
                    }

                    transform.parent.parent.GetComponent<LobbyCharControl>().SaveSlotData();
                    transform.parent.parent.GetComponent<LobbyCharControl>().CharacterInitialization(true,false);
                    
                    _goldManager.DeductGold(unlockGold);
                }
            }
            else if (!isLock && isEmpty)
            {

                int playerUnitCount = 0;
                int playerBattleUnitCount = 0;

                playerUnitCount = PlayerManager.playerUnits.Count;
                playerBattleUnitCount = PlayerManager.playerBattleUnits.Count;

                // An active recruitment list takes priority over both other panels.
                if (RecruitmentListControl.daysLeft > 0)
                {
                    EnableRecruitmentList();
                }
                else
                {
                    bool isRecruiting = false;
                    isRecruiting = RecruitmentControl.isSearching;

                    // While a search runs, or when the two unit counts differ, unit management
                    // opens; recruitment opens only when the counts are equal.
                    if (!isRecruiting)
                    {
                        if (playerUnitCount == playerBattleUnitCount)
                        {
                            EnableRecruitment();
                        }
                        else
                        {
                            EnableUnitManagement();
                        }
                    }
                    else
                    {
                        EnableUnitManagement();
                    }
                }                
            }
        }       
    }

    /// <summary>
    /// Plays sounds only. Unlike OnClick it ignores pop-ups and the tutorial, and an unaffordable
    /// purchasable slot plays the locked sound.
    /// </summary>
    protected void OnPress(bool isTrue)
    {
        if (isTrue)
        {
            if (!isLock && !isEmpty)
            {
                _soundManager.PlayClicked();                
            }
            else if (isRelease)
            {
                if (iGold >= unlockGold)
                {
                    _soundManager.PlayClicked();
                }
                else
                {
                    _soundManager.PlayLocked();
                }
            }
            else if (!isLock && isEmpty)
            {
                _soundManager.PlayClicked();               
            }
        }            
    }

    private void EnableUnitManagement()
    {
        UnitManagement.transform.localPosition = UnitManagement.GetComponent<InitPosition>().desiredPosition;
        BaseManager<PanelManager>.Instance.AddToPanelQueue(UnitManagement, blockLayer);
    }

    private void EnableRecruitment()
    {
        Recruitment.transform.localPosition = Recruitment.GetComponent<InitPosition>().desiredPosition;
        BaseManager<PanelManager>.Instance.AddToPanelQueue(Recruitment, blockLayer);
    }

    private void EnableRecruitmentList()
    {
        RecruitmentList.transform.localPosition = RecruitmentList.GetComponent<InitPosition>().desiredPosition;
        BaseManager<PanelManager>.Instance.AddToPanelQueue(RecruitmentList, blockLayer);
    }

    public void EnableProfile()
    {
        // The trainer is given this slot's parent unit and its data, then Start and Initialization
        // are called directly so it shows that unit.
        Training.GetComponent<TrainingManager>().isInBattle = true;
        Training.GetComponent<TrainingManager>().isFromManagement = false;

        Training.GetComponent<TrainingManager>().unit = transform.parent.gameObject;
        Training.GetComponent<TrainingManager>().unitData = transform.parent.gameObject.GetComponent<LobbyUnitManager>().unitData;
        Training.GetComponent<TrainingManager>().Start();

       


        Training.GetComponent<TrainingManager>().Initialization();

        // In the tutorial the panel skips the panel queue. It is activated off-screen and moved
        // into view later by the CoroutineManager callback.
        if (BaseManager<CalendarManager>.Instance.isTutorialOn)
        {
          Training.transform.localPosition = v3RenderingPosition;
          Training.SetActive(true);
          CallCouroutineWaitFinishRendering();
        }
        else
        {
            Training.transform.localPosition = Training.GetComponent<InitPosition>().desiredPosition;
            BaseManager<PanelManager>.Instance.AddToPanelQueue(Training, blockLayer);
        }

        
        
        // Time.timeScale 0 also freezes movement driven by Time.deltaTime and waits in scaled
        // time.
        PauseTime();
    }

    private void CallCouroutineWaitFinishRendering()
    {
        BaseManager<CoroutineManager>.Instance.Init(()=>
        {         
            Training.transform.localPosition = v3ActualPosition;
        }, 2);
    }

    // Function to pause time
    private void PauseTime()
    {
        Time.timeScale = 0;
    }

    private void EnableProfileTraining()
    {
        GameObject a = GameObject.Find("ProfileTraining");
        if (a)
            a.SetActiveRecursively(false);
        profileTraining.SetActiveRecursively(true);
    }

    public void UpdateUnlockSlotAvailibility(int iGd)
    {
        iGold = iGd;
        
        // E.g. 400 gold against unlockGold 500 shows red.
        if (iGold >= unlockGold)
        {
            _label.color = BaseManager<ColorManager>.Instance.GetColorFor(ColorName.GoldText);
        }
        else
        {
            _label.color = BaseManager<ColorManager>.Instance.GetColorFor(ColorName.RedText);
        }
    }
}
