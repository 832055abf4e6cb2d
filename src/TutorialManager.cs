using UnityEngine;

/// <summary>
/// The tutorial overlay (CalendarManager.tutorialManager). Setting tutorialType and activating
/// the object shows that step's text. A GenericButton under it closes the step. Each
/// EndTutorialFor... ends its own step only: it records the step as shown and ends the
/// tutorial mode (CalendarManager.isTutorialOn). A shown step is tutorial mode: the buttons that
/// a step points at call its EndTutorialFor... only while CalendarManager.isTutorialOn is set.
/// The pointers that a step's panel shows with it, and the recruitment bar's pulse, start and
/// stop with the step.
/// </summary>
public class TutorialManager : MonoBehaviour {

	public TutorialType tutorialType;
	public UILabel tutorialLabel;

	static TutorialManager instance;

	TutorialType shownType;

	/// <summary>
	/// The overlay registers itself the first time it is activated; until then, and in scenes
	/// without one, this is null.
	/// </summary>
	public static TutorialManager GetInstance()
	{
		if(instance == null) instance = FindObjectOfType(typeof(TutorialManager)) as TutorialManager;
		return instance;
	}

	void Awake()
	{
		instance = this;

		foreach(GenericButton genericButton in GetComponentsInChildren<GenericButton>(true))
		{
			genericButton.OnClickButton += OnClickButton;
		}
	}

	void OnDestroy()
	{
		instance = null;

		foreach(GenericButton genericButton in GetComponentsInChildren<GenericButton>(true))
		{
			genericButton.OnClickButton -= OnClickButton;
		}
	}

	void OnEnable()
	{
		ShowStep();
	}

	/// <summary>
	/// A caller may set a new step while the overlay is still up; SetActive(true) then does not
	/// call OnEnable again, so the change is shown here.
	/// </summary>
	void Update()
	{
		if(tutorialType != shownType)
		{
			EndStep(shownType);
			ShowStep();
		}
	}

	void ShowStep()
	{
		shownType = tutorialType;
		BaseManager<CalendarManager>.Instance.isTutorialOn = true;
		tutorialLabel.text = TrainingSpriteEnum.GetInstance().TutorialDetails[(int)tutorialType];
		if(tutorialType == TutorialType.RecruitmentProgress)
		{
			RecruitmentControl.instance.recruitmentBar.GetComponent<RecruitmentBarControl>().OnTutorial();
		}
	}

	void EndStep(TutorialType step)
	{
		switch(step)
		{
		case TutorialType.RecruitmentProgress:
			RecruitmentControl.instance.recruitmentBar.GetComponent<RecruitmentBarControl>().EndTutorial();
			break;
		case TutorialType.RecruitmentResult:
			RecruitmentListControl.instance.EndTutorial();
			break;
		case TutorialType.TPIntro:
			TrainingManager.instance.EndTutorial();
			break;
		case TutorialType.TPLow:
			TrainingManager.instance.EndTutorialLowTP();
			break;
		case TutorialType.ClassAdvancement:
			TrainingManager.instance.EndTutorialClassAdv();
			break;
		}
	}

	/// <summary>
	/// Closing a step ends tutorial mode and lets the days run again, as the game's popups do; the
	/// steps shown over a panel that stops the days (the recruitment list, the training window)
	/// leave them to its close. The first step asks for a search: tutorial mode goes on into it
	/// (RecruitmentManager), and the RecruitmentProgress step that the search shows ends it.
	/// </summary>
	void OnClickButton(GameObject go)
	{
		BaseManager<CalendarManager>.Instance.isTutorialOn = tutorialType == TutorialType.GameObjective;
		if(tutorialType != TutorialType.RecruitmentResult && tutorialType != TutorialType.TPLow && tutorialType != TutorialType.ClassAdvancement)
		{
			Time.timeScale = 1;
		}
		EndStep(tutorialType);
		gameObject.SetActive(false);
	}

	public void EndTutorialForAchievement()
	{
		if(EndTutorialFor(TutorialType.Achievement))
		{
			TutorialDataManager.GetInstance().isTutorialAchievementShown = true;
		}
	}

	public void EndTutorialForClassAdv()
	{
		if(EndTutorialFor(TutorialType.ClassAdvancement))
		{
			TutorialDataManager.GetInstance().isTutorialClassAdvShown = true;
		}
	}

	public void EndTutorialForClassDB()
	{
		if(EndTutorialFor(TutorialType.ClassDB))
		{
			TutorialDataManager.GetInstance().isTutorialClassDBShown = true;
		}
	}

	/// <summary>
	/// TutorialDataManager keeps no flag for this step.
	/// </summary>
	public void EndTutorialForGameSpeed()
	{
		EndTutorialFor(TutorialType.GameSpeed);
	}

	public void EndTutorialForSiege()
	{
		if(EndTutorialFor(TutorialType.Conquer))
		{
			TutorialDataManager.GetInstance().isTutorialSiegeShown = true;
		}
	}

	public void EndTutorialForUpClass()
	{
		if(EndTutorialFor(TutorialType.UnitUpgrades))
		{
			TutorialDataManager.GetInstance().isTutorialUpClassShown = true;
			// The button opens no panel in this step, and its ClosePopup left the block and the
			// stopped days to that panel.
			BaseManager<BlockInputControllerV2>.Instance.BackToNormal();
			Time.timeScale = 1;
		}
	}

	public void EndTutorialForUpFacilities()
	{
		if(EndTutorialFor(TutorialType.Upgrade))
		{
			TutorialDataManager.GetInstance().isTutorialUpFacilitiesShown = true;
		}
	}

	/// <summary>
	/// Ends the step only when it is the current one; returns whether it did.
	/// </summary>
	bool EndTutorialFor(TutorialType step)
	{
		if(tutorialType != step)
		{
			return false;
		}

		// The panel that the step pointed at is opening and sets the time scale itself (a siege
		// popup stops the days); the unit-upgrades step has none.
		BaseManager<CalendarManager>.Instance.isTutorialOn = false;
		EndStep(step);
		gameObject.SetActive(false);
		return true;
	}
}
