/*
 * Closes a popup when its close button is clicked. The panel closed is root or, when root is
 * unset, this button's parent. A close can push that panel onto ActiveGameObjectButton.panelList,
 * hides it through a coroutine, reopens the oldest cached panel, and restores input blocking and
 * Time.timeScale. Depending on the closed panel's name, it may also start the next tutorial step.
 * OnClose fires last.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class ClosePopup : MonoBehaviour {
    public bool resumeGameWhenClose = true;
    public bool tryActiveCachePanel = true;
    public bool isUpgradeClass;
    public static GameObject closingPanel = null;
    public GameObject root;
    /// <summary>
    /// When set, the closed panel is appended to panelList before the reopen check below. If it is
    /// the only entry, it becomes the head and is not reactivated now; a later close can bring it
    /// back.
    /// </summary>
    public bool cacheCurrentPanel;
    public bool isUnitManagement; // THK2-198
    private SoundManager _soundManager = SoundManager.GetInstance();
    public delegate void OnCloseEvent();
    public event OnCloseEvent OnClose = null;
    void OnDestroy()
    {
        OnClose = null;
    }

    protected void OnPress(bool isTrue) {
        if(isTrue) {
            _soundManager.PlayClicked();
        }
    }

    // THK2-198
    // Unit Management Panelの開閉
    GameObject tutorialManager;
    void OnClick() {
        if(isUpgradeClass) {
            UpgradeClassManager.GetInstance().currentViewName = string.Empty;
        }
        // Team Unit Management Ver 1.0
        if(isUnitManagement) {
            UnitManagementManager.GetInstance().CloseWindow();
        }
        if(cacheCurrentPanel) {
            // ActivateCachePanel sets the shared list to null when it empties, so it is recreated
            // here.
            if(ActiveGameObjectButton.panelList == null) {
                ActiveGameObjectButton.panelList = new List<GameObject>();
            }

            if(root == null) {
                ActiveGameObjectButton.panelList.Add(transform.parent.gameObject);
            } else {
                ActiveGameObjectButton.panelList.Add(root);
            }
        }

        GameObject panelToHide = null;

        if(root == null) {
            panelToHide = transform.parent.gameObject;
        } else {
            panelToHide = root;
        }

        if(tryActiveCachePanel) {
            ClosePanel(panelToHide, 3);
        } else {
            ClosePanel(panelToHide, 2);
        }

        // Whether this object also carries an ActiveGameObjectButton decides below how input
        // blocking and time scale are restored.
        var activeGameObjectButton = GetComponent<ActiveGameObjectButton>();

        // Reactivates the head of panelList unless that head is the panel being closed. With a
        // null or empty list and no ActiveGameObjectButton, input blocking returns to normal
        // instead.
        if(tryActiveCachePanel) {
            if(ActiveGameObjectButton.panelList != null && ActiveGameObjectButton.panelList.Count > 0) {
                if(root == null) {
                    if(ActiveGameObjectButton.panelList[0] != transform.parent.gameObject) {
                        ActivateCachePanel();
                    }
                } else if(ActiveGameObjectButton.panelList[0] != root) {
                    ActivateCachePanel();
                }
            } else if(!activeGameObjectButton) {
                BaseManager<BlockInputControllerV2>.Instance.BackToNormal();
            }
        } else if(!activeGameObjectButton) {
            BaseManager<BlockInputControllerV2>.Instance.BackToNormal();
        }

        // An ActiveGameObjectButton with pauseGameAsWell keeps the game paused; otherwise
        // resumeGameWhenClose sets timeScale back to 1.
        if(activeGameObjectButton) {
            if(!activeGameObjectButton.pauseGameAsWell) {
                if(resumeGameWhenClose) {
                    Time.timeScale = 1;
                }
            }
        } else if(resumeGameWhenClose) {
            Time.timeScale = 1;
        }

        // Closing achievements after their tutorial has been shown starts the facility upgrade
        // tutorial once. Its flag is set first, so a later close does not start it again.
        if(transform.parent.name == "AchievementsPanel") {
            if(!TutorialDataManager.GetInstance().isTutorialUpFacilitiesShown &&
                TutorialDataManager.GetInstance().isTutorialAchievementShown) {
                TutorialDataManager.GetInstance().isTutorialUpFacilitiesShown = true;

                tutorialManager = BaseManager<CalendarManager>.Instance.tutorialManager;

                tutorialManager.GetComponent<TutorialManager>().tutorialType = TutorialType.Upgrade;
                tutorialManager.SetActive(true);
            }
        } else if((transform.parent.name == "UpgradeFacility") || (transform.parent.name == "Upgrade")) {
            // This is skipped when the button itself is named btnUpgradeFacility or
            // btnUpgradeUnit. The unit upgrade tutorial takes priority once BATTLE_1 is upgraded;
            // otherwise the level-up tutorial follows the facility tutorial.
            if((transform.name != "btnUpgradeFacility") && (transform.name != "btnUpgradeUnit")) {
                bool isUpgradeActivated = false;

                isUpgradeActivated = UpgradeFacilityManager.GetInstance().IsUpgradeActivated(UpgradeFacilityManager.UpgradeItem.BATTLE_1);

                if(isUpgradeActivated && !TutorialDataManager.GetInstance().isTutorialUpClassShown) {
                    TutorialDataManager.GetInstance().isTutorialUpClassShown = true;

                    tutorialManager = BaseManager<CalendarManager>.Instance.tutorialManager;

                    tutorialManager.GetComponent<TutorialManager>().tutorialType = TutorialType.UnitUpgrades;
                    tutorialManager.SetActive(true);
                } else if(TutorialDataManager.GetInstance().isTutorialUpFacilitiesShown && !TutorialDataManager.GetInstance().isTutorialLevelUpShown) {
                    TutorialDataManager.GetInstance().isTutorialLevelUpShown = true;

                    tutorialManager = BaseManager<CalendarManager>.Instance.tutorialManager;

                    tutorialManager.GetComponent<TutorialManager>().tutorialType = TutorialType.LevelUp;
                    tutorialManager.SetActive(true);
                }
            }
        } else if((transform.parent.name == "UpgradeClass") && !TutorialDataManager.GetInstance().isTutorialLevelUpShown) {
            TutorialDataManager.GetInstance().isTutorialLevelUpShown = true;

            tutorialManager = BaseManager<CalendarManager>.Instance.tutorialManager;

            tutorialManager.GetComponent<TutorialManager>().tutorialType = TutorialType.LevelUp;
            tutorialManager.SetActive(true);
        }

        if(OnClose != null) {
            OnClose();
        }
    }

    /// <summary>
    /// Works first in, first out: it activates and removes index 0, then nulls the shared list once
    /// it is empty.
    /// </summary>
    private void ActivateCachePanel() {
        if(ActiveGameObjectButton.panelList.Count > 0) {
            ActiveGameObjectButton.panelList[0].SetActive(true);
            ActiveGameObjectButton.panelList.RemoveAt(0);
        }

        if(ActiveGameObjectButton.panelList.Count == 0) {
            ActiveGameObjectButton.panelList = null;
        }
    }

    /// <summary>
    /// Forces the panel active and, when it has InitPosition, snaps it to desiredPosition before
    /// the delayed hide. Stopping by name cancels a hide still pending from an earlier click on
    /// this component.
    /// </summary>
    private void ClosePanel(GameObject panel, int delayFrame) {
        var newHashTable = new Hashtable() {
            { "GameObject", panel },
            { "DelayFrame", 2 }
        };

        panel.SetActive(true);

        if(panel.GetComponent<InitPosition>() != null) {
            panel.transform.localPosition = panel.GetComponent<InitPosition>().desiredPosition;
        }

        StopCoroutine("CoClosePanel");
        StartCoroutine("CoClosePanel", newHashTable);
    }

    /// <summary>
    /// Waits three frame ends, moves the panel to y 10000 while it is still active, waits two more,
    /// then deactivates it and restores its position. Example: a panel at (0,0,0) sits at
    /// (0,10000,0) for two frames, then is inactive again at (0,0,0).
    /// </summary>
    private IEnumerator CoClosePanel(Hashtable ht) {
        yield return new WaitForEndOfFrame();
        yield return new WaitForEndOfFrame();
        yield return new WaitForEndOfFrame();

        GameObject go = (GameObject)ht ["GameObject"];

        Vector3 oriPos = go.transform.localPosition;

        go.transform.localPosition = new Vector3(0, 10000, 0);

        yield return new WaitForEndOfFrame();
        yield return new WaitForEndOfFrame();

        go.SetActive(false);
        go.transform.localPosition = oriPos;
    }
}
