/*
 * Drives the class-upgrade screen: it finds the scene's upgrade radio buttons, upgrade buttons,
 * tab checkboxes and objects tagged "Skill Root", and caches each array the first time it is
 * fetched. Saved progress is a PlayerPrefs string with one '|'-separated record per skill root.
 * LoadData parses that string into UpgradeClassData entries, ApplyData pushes them onto the radio
 * buttons and buttons, and GetUpgradeClassData serializes the live UI back for SaveData. There is
 * a temporary and a permanent save slot, and committing the permanent one first reloads and
 * reapplies the temporary one. The class also keeps per-class upgrade tallies that feed
 * achievement counters, plus fixed tables of skill costs and skill descriptions.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using System.Text;

/// <summary>
/// The expected hierarchy is class panel, then skill root, then that tier's radio buttons and its
/// upgrade button as direct children. One instance is found lazily through GetInstance.
/// </summary>
public class UpgradeClassManager : MonoBehaviour {

	/// <summary>
	/// Five classes with five tiers each, and two alternatives A and B per tier. The names that
	/// ToString gives go straight into the saved string, so renaming a value changes what
	/// GetUpgradeClassData writes.
	/// </summary>
	public enum ClassUpgrade {
		ARCHER_SKILL_1_A,
		ARCHER_SKILL_1_B,
		ARCHER_SKILL_2_A,
		ARCHER_SKILL_2_B,
		ARCHER_SKILL_3_A,
		ARCHER_SKILL_3_B,
		ARCHER_SKILL_4_A,
		ARCHER_SKILL_4_B,
		ARCHER_SKILL_5_A,
		ARCHER_SKILL_5_B,
		KNIGHT_SKILL_1_A,
		KNIGHT_SKILL_1_B,
		KNIGHT_SKILL_2_A,
		KNIGHT_SKILL_2_B,
		KNIGHT_SKILL_3_A,
		KNIGHT_SKILL_3_B,
		KNIGHT_SKILL_4_A,
		KNIGHT_SKILL_4_B,
		KNIGHT_SKILL_5_A,
		KNIGHT_SKILL_5_B,
		WARRIOR_SKILL_1_A,
		WARRIOR_SKILL_1_B,
		WARRIOR_SKILL_2_A,
		WARRIOR_SKILL_2_B,
		WARRIOR_SKILL_3_A,
		WARRIOR_SKILL_3_B,
		WARRIOR_SKILL_4_A,
		WARRIOR_SKILL_4_B,
		WARRIOR_SKILL_5_A,
		WARRIOR_SKILL_5_B,
		MAGICIAN_SKILL_1_A,
		MAGICIAN_SKILL_1_B,
		MAGICIAN_SKILL_2_A,
		MAGICIAN_SKILL_2_B,
		MAGICIAN_SKILL_3_A,
		MAGICIAN_SKILL_3_B,
		MAGICIAN_SKILL_4_A,
		MAGICIAN_SKILL_4_B,
		MAGICIAN_SKILL_5_A,
		MAGICIAN_SKILL_5_B,
		ROGUE_SKILL_1_A,
		ROGUE_SKILL_1_B,
		ROGUE_SKILL_2_A,
		ROGUE_SKILL_2_B,
		ROGUE_SKILL_3_A,
		ROGUE_SKILL_3_B,
		ROGUE_SKILL_4_A,
		ROGUE_SKILL_4_B,
		ROGUE_SKILL_5_A,
		ROGUE_SKILL_5_B,
		NONE, // nothing picked, or a radio button's type not yet resolved
	};

	public bool reset = false;
	/// <summary>
	/// Name of the class panel being shown. Panels are matched to it by exact name, while tab
	/// checkboxes only need to contain it.
	/// </summary>
	public string currentViewName = "Knight";
	/// <summary>
	/// Hidden after loading. When unassigned, it falls back to the parent of tabRoot.
	/// </summary>
	public GameObject upgradeClassUI;
	/// <summary>
	/// Parent of the tab UICheckboxes, searched once by GetTabCheckBoxes.
	/// </summary>
	public GameObject tabRoot;
	/// <summary>
	/// GetStateColor returns this for NOT_AVAILABLE and NOT_SELECTED, and availableColor for
	/// AVAILABLE.
	/// </summary>
	public Color notAvailableColor;
	public Color availableColor;

	/// <summary>
	/// Built on first use by GetUpgradeClassSkillDatas from InsertData.
	/// </summary>
	private BetterList<UpgradeClassSkillData> upgradeSkillDatas;
	/// <summary>
	/// These scene lookups are cached on the first fetch and never rebuilt, so objects that appear
	/// later are not included.
	/// </summary>
	private UpgradeClassRadioButton[] upgradeClassRadioButtons;
	private UpgradeClassButton[] upgradeClassButtons;
	private UICheckbox[] tabCheckBoxes;
	private GameObject[] classUpgradeRoots;
	/// <summary>
	/// One entry per saved '|' record, replaced as a whole by each LoadData call.
	/// </summary>
	private UpgradeClassData[] upgradeClassDatas;
	/// <summary>
	/// Per-tier costs keyed without the A/B suffix, filled lazily.
	/// </summary>
	private Dictionary<string, int> skillCosts;

	/// <summary>
	/// Buttons already counted by AddUpgradeCount, so a repeated call for the same button raises no
	/// tally.
	/// </summary>
	private List<UpgradeClassButton> upgradedSkillList;

	/// <summary>
	/// Per-class upgrade tallies. Each one reaching 5 drives an achievement counter in
	/// AddUpgradeCount.
	/// </summary>
	private int upgradeArcherCount = 0;
	private int upgradeRogueCount = 0;
	private int upgradeKnightCount = 0;
	private int upgradeMagicianCount = 0;
	private int upgradeWarriorCount = 0;

	/// <summary>
	/// Counts every distinct button passed to AddUpgradeCount, including ones whose panel matches
	/// no class name.
	/// </summary>
	private int totalUpgradeCount = 0;

	/// <summary>
	/// Cleared in OnDestroy so that GetInstance searches again instead of returning a destroyed
	/// manager.
	/// </summary>
	private static UpgradeClassManager instance;

	void OnDestroy()
	{
		instance = null ;
	}

	/// <summary>
	/// Looks the name up in the lazily built cost table; for example, "KNIGHT_SKILL_3" gives 50.
	/// TryGetValue writes default(int) into cost on a miss, so an unknown name returns 0.
	/// </summary>
	public int GetSkillCost(string skillName)
	{
		int cost = -1;
		Dictionary<string, int> skillCosts = GetSkillCosts();
		skillCosts.TryGetValue(skillName, out cost);

		return cost;
	}

	/// <summary>
	/// Creates and fills the table only on the first call. Later calls return the same dictionary.
	/// </summary>
	private Dictionary<string, int> GetSkillCosts()
	{
		if( skillCosts == null )
		{
			skillCosts = new Dictionary<string, int>();
			InsertSkillCostsData(skillCosts);
		}

		return skillCosts;
	}

	/// <summary>
	/// Every class uses the same ladder of 10, 20, 50, 100 and 200 for tiers 1 to 5. Dictionary.Add
	/// throws on a duplicate key, so this must run once per dictionary, which GetSkillCosts
	/// ensures.
	/// </summary>
	private void InsertSkillCostsData(Dictionary<string, int> skillCosts)
	{
		skillCosts.Add( "ARCHER_SKILL_1", 10);
		skillCosts.Add( "ARCHER_SKILL_2", 20);
		skillCosts.Add( "ARCHER_SKILL_3", 50);
		skillCosts.Add( "ARCHER_SKILL_4", 100);
		skillCosts.Add( "ARCHER_SKILL_5", 200);
		skillCosts.Add( "KNIGHT_SKILL_1", 10);
		skillCosts.Add( "KNIGHT_SKILL_2", 20);
		skillCosts.Add( "KNIGHT_SKILL_3", 50);
		skillCosts.Add( "KNIGHT_SKILL_4", 100);
		skillCosts.Add( "KNIGHT_SKILL_5", 200);
		skillCosts.Add( "WARRIOR_SKILL_1", 10);
		skillCosts.Add( "WARRIOR_SKILL_2", 20);
		skillCosts.Add( "WARRIOR_SKILL_3", 50);
		skillCosts.Add( "WARRIOR_SKILL_4", 100);
		skillCosts.Add( "WARRIOR_SKILL_5", 200);
		skillCosts.Add( "MAGICIAN_SKILL_1", 10);
		skillCosts.Add( "MAGICIAN_SKILL_2", 20);
		skillCosts.Add( "MAGICIAN_SKILL_3", 50);
		skillCosts.Add( "MAGICIAN_SKILL_4", 100);
		skillCosts.Add( "MAGICIAN_SKILL_5", 200);
		skillCosts.Add( "ROGUE_SKILL_1", 10);
		skillCosts.Add( "ROGUE_SKILL_2", 20);
		skillCosts.Add( "ROGUE_SKILL_3", 50);
		skillCosts.Add( "ROGUE_SKILL_4", 100);
		skillCosts.Add( "ROGUE_SKILL_5", 200);
	}

	/// <summary>
	/// FindGameObjectsWithTag returns only active objects, and the result is cached, so skill roots
	/// that are inactive at the first call are never included.
	/// </summary>
	private GameObject[] GetClassUpgradeRoot()
	{
		if( classUpgradeRoots == null ){
			classUpgradeRoots = GameObject.FindGameObjectsWithTag("Skill Root");
		}

		return classUpgradeRoots;
	}

	/// <summary>
	/// The same rule applies here: Object.FindObjectsOfType skips inactive objects, and the array
	/// is kept for the manager's lifetime.
	/// </summary>
	private UpgradeClassRadioButton[] GetUpgradeClassRadioButtons()
	{
		if( upgradeClassRadioButtons == null )
		{
			upgradeClassRadioButtons = FindObjectsOfType(typeof(UpgradeClassRadioButton)) as UpgradeClassRadioButton[];
		}

		return upgradeClassRadioButtons;
	}

	/// <summary>
	/// Filters the cached array down to direct children of parentTransform, which for a skill root
	/// gives that tier's A and B buttons. It reads the field directly, so it relies on Awake having
	/// filled it.
	/// </summary>
	private UpgradeClassRadioButton[] GetUpgradeClassRadioButtons(Transform parentTransform)
	{
		BetterList<UpgradeClassRadioButton> list = new BetterList<UpgradeClassRadioButton>();
		foreach( UpgradeClassRadioButton upgradeClassRadioButton in upgradeClassRadioButtons )
		{
			if( upgradeClassRadioButton.transform.parent == parentTransform )
			{
				list.Add(upgradeClassRadioButton);
			}
		}

		return list.ToArray();
	}

	/// <summary>
	/// Returns the first radio button whose upgradeType matches, or null when no cached button
	/// carries that type.
	/// </summary>
	private UpgradeClassRadioButton GetUpgradeClassRadioButton( ClassUpgrade classUpgrade )
	{
		UpgradeClassRadioButton[] radioButtons = GetUpgradeClassRadioButtons();

		foreach( UpgradeClassRadioButton radioButton in radioButtons ){
			if( radioButton.upgradeType.Equals(classUpgrade) ){
				return radioButton;
			}
		}

		return null;
	}

	private UpgradeClassButton[] GetUpgradeClassButtons()
	{
		if( upgradeClassButtons == null )
		{
			upgradeClassButtons = FindObjectsOfType(typeof(UpgradeClassButton)) as UpgradeClassButton[];
		}

		return upgradeClassButtons;
	}

	/// <summary>
	/// Finds the upgrade button that is a direct child of parent, meaning the one sharing a skill
	/// root with that tier's radio buttons. The first match wins and null means none was found. It
	/// reads the field filled in Awake.
	/// </summary>
	private UpgradeClassButton GetUpgradeClassButton( Transform parent )
	{
		foreach( UpgradeClassButton button in upgradeClassButtons ){
			if( button.transform.parent == parent ){
				return button;
			}
		}

		return null;
	}

	// Use this for initialization
	void Awake()
	{
		// Fills every cache up front so that the helpers which read fields directly work later.
		// Because the getters cache, the second radio-button fetch below returns this same array.
		upgradeClassButtons = GetUpgradeClassButtons();
		upgradeClassRadioButtons = GetUpgradeClassRadioButtons();
		tabCheckBoxes = GetTabCheckBoxes();
		classUpgradeRoots = GetClassUpgradeRoot();

		UpgradeClassRadioButton[] radioButtons = GetUpgradeClassRadioButtons();
		// Starts every radio button disabled before any saved state is applied.
		foreach( UpgradeClassRadioButton radioButton in radioButtons )
		{
			radioButton.isEnabled = false;
		}
	}

	/// <summary>
	/// Collects the UICheckboxes under tabRoot once, so tabRoot must be assigned before the first
	/// call.
	/// </summary>
	private UICheckbox[] GetTabCheckBoxes()
	{
		if(tabCheckBoxes == null){
			tabCheckBoxes = tabRoot.GetComponentsInChildren<UICheckbox>() ;
		}

		return tabCheckBoxes;
	}

	/// <summary>
	/// Pushes upgradeClassDatas onto the UI, so LoadData must run first. Each entry names a tier's
	/// two choices in classUpgrades[0] and [1], which choice is selected, and whether the tier was
	/// upgraded.
	/// </summary>
	private void ApplyData()
	{
		for( int i = 0; i<upgradeClassDatas.Length; i++ ){
			UpgradeClassData upgradeClassData = upgradeClassDatas[i];
			ClassUpgrade upgradeFirst = upgradeClassData.classUpgrades[0];
			ClassUpgrade upgradeSecond = upgradeClassData.classUpgrades[1];

			UpgradeClassRadioButton checkBoxFirst = GetUpgradeClassRadioButton(upgradeFirst);
			UpgradeClassRadioButton checkBoxSecond = GetUpgradeClassRadioButton(upgradeSecond);

			// When selected matches neither choice, neither radio button is set to SELECTED here.
			if( upgradeClassData.selected == upgradeFirst ){
				checkBoxFirst.SetState(UpgradeClassRadioButton.UpgradeClassState.SELECTED);
			}else if( upgradeClassData.selected == upgradeSecond ){
				checkBoxSecond.SetState(UpgradeClassRadioButton.UpgradeClassState.SELECTED);
			}

			// An upgraded tier shows UPGRADED if either choice is selected and DEACTIVATE
			// otherwise. GetUpgradeClassData maps both states back to an upgraded flag of true, so
			// this pairing round-trips through a save.
			if( upgradeClassData.isUpgraded )
			{
				Transform parent = checkBoxFirst.transform.parent;
				UpgradeClassButton upgradeClassButton = GetUpgradeClassButton(parent);

				if( checkBoxFirst.GetState() == UpgradeClassRadioButton.UpgradeClassState.SELECTED ||
					checkBoxSecond.GetState() == UpgradeClassRadioButton.UpgradeClassState.SELECTED ){
					upgradeClassButton.SetState(UpgradeClassButton.UpgradeClassButtonState.UPGRADED, true);
				}else{
					upgradeClassButton.SetState(UpgradeClassButton.UpgradeClassButtonState.DEACTIVATE, true);
				}

			} else {
				// A tier that is not yet upgraded has both choices and its button marked
				// NOT_AVAILABLE.
				checkBoxFirst.GetComponent<UpgradeClassRadioButton>().SetState(UpgradeClassRadioButton.UpgradeClassState.NOT_AVAILABLE);
				checkBoxSecond.GetComponent<UpgradeClassRadioButton>().SetState(UpgradeClassRadioButton.UpgradeClassState.NOT_AVAILABLE);
				Transform parent = checkBoxFirst.transform.parent ;
				UpgradeClassButton upgradeClassButton = GetUpgradeClassButton(parent);
				upgradeClassButton.SetState(UpgradeClassButton.UpgradeClassButtonState.NOT_AVAILABLE, false);
			}

			// The radio button's grandparent is the class panel. When that panel is not the
			// current view, every tab whose name contains currentViewName is checked; this repeats
			// for each such tier but always sets the same tabs.
			if( checkBoxFirst.transform.parent.transform.parent.name != currentViewName ){
				UICheckbox[] tabCheckboxes = GetTabCheckBoxes();
				foreach( UICheckbox cb in tabCheckboxes ){
					if(cb.name.Contains(currentViewName)){
						cb.isChecked = true;
					}
				}
			}
		}
	}

	/// <summary>
	/// Makes the tab and panel for currentViewName the only visible ones, then refreshes every
	/// upgrade button.
	/// </summary>
	public void ApplyTabs()
	{
		UICheckbox[] tabCheckboxes = GetTabCheckBoxes();
		foreach( UICheckbox cb in tabCheckboxes ){
			// This is a substring match, so with currentViewName "Knight" any tab whose name
			// contains "Knight" is checked and all others are unchecked.
			if(cb.name.Contains(currentViewName)){
				cb.isChecked = true;
			}else{
				cb.isChecked = false;
			}
		}

		GameObject[] classUpgradeRoots = GetClassUpgradeRoot();
		// Each skill root's parent is a class panel, so a panel holding several roots is visited
		// once per root. The activeSelf checks skip panels already in the wanted state.
		foreach( GameObject classUpgradeRoot in classUpgradeRoots ){
			if( classUpgradeRoot.transform.parent.name != currentViewName ){
				if( classUpgradeRoot.transform.parent.gameObject.activeSelf ){
					// Hiding is deferred to the end of the frame through SetActiveDelay, while the
					// current panel is shown at once. A panel being hidden stays active until
					// then, so each of its roots starts its own delayed hide.
					StartCoroutine(SetActiveDelay(classUpgradeRoot.transform.parent.gameObject, false));
				}
			}else{
				if( classUpgradeRoot.transform.parent.name == currentViewName && !classUpgradeRoot.transform.parent.gameObject.activeSelf){
					classUpgradeRoot.transform.parent.gameObject.SetActive(true);
				}
			}
		}
		RefreshAllButtons();
	}

	/// <summary>
	/// Refreshes every button first so their states are current, then counts the AVAILABLE buttons
	/// the player can pay for. With costs 10 and 20 and GoldManager.iKurestal at 15, only the first
	/// one counts.
	/// </summary>
	public int GetAvailableUpgradeCount()
	{
		GetInstance().RefreshAllButtons();

		int count =0;
		UpgradeClassButton[] upgradeClassButtons = GetUpgradeClassButtons();
		foreach( UpgradeClassButton classButton in upgradeClassButtons )
		{
			if( classButton.GetState() == UpgradeClassButton.UpgradeClassButtonState.AVAILABLE ) {
				// A cost equal to the balance still counts.
				if( classButton.Cost > GoldManager.iKurestal ) {
					continue;
				}
				count++;
			}
		}
		return count;
	}

	/// <summary>
	/// Waits until the frame's rendering has ended before applying the active state.
	/// </summary>
	IEnumerator SetActiveDelay( GameObject go, bool isActive ){
		yield return new WaitForEndOfFrame();
		go.SetActive(isActive);
	}

	/// <summary>
	/// Calls Refresh on every cached button except thisButton. With the default null, each button
	/// is refreshed.
	/// </summary>
	public void RefreshAllButtons( UpgradeClassButton thisButton = null ){
		UpgradeClassButton[] buttons = GetUpgradeClassButtons();
		foreach( UpgradeClassButton button in buttons ){
			if( button == thisButton ){
				continue;
			}
			button.Refresh();
		}
	}

	/// <summary>
	/// Reads the temp or permanent slot and splits it on '|' into one UpgradeClassData per record.
	/// For example, "KNIGHT_SKILL_1_A,True,KNIGHT_SKILL_1_B,False,True|…" with two records gives an
	/// array of two. Split always returns at least one element, and the UpgradeClassData
	/// constructor parses each record.
	/// </summary>
	void LoadData( bool isTemp ){
		string savedString = string.Empty;
		if(isTemp){
			savedString = PreviewLabs.PlayerPrefs.GetString (PrefsName.GetInstance().GetTempUpgradeClassSaveName(), string.Empty);
		}else{
			savedString = PreviewLabs.PlayerPrefs.GetString (PrefsName.GetInstance().GetUpgradeClassSaveName(), string.Empty);
		}

		string[] stringArr = savedString.Split('|');
		upgradeClassDatas = new UpgradeClassData[stringArr.Length];
		for( int i=0; i< stringArr.Length; i++ ){
			upgradeClassDatas[i] = new UpgradeClassData( stringArr[i] );
		}
	}

	/// <summary>
	/// The temp slot receives the live UI state directly. The permanent slot first reloads and
	/// applies the temp slot onto the UI, and then that UI state is serialized into the permanent
	/// key.
	/// </summary>
	public void SaveData( bool isTemp ){
		if( upgradeClassUI == null ){
			upgradeClassUI = tabRoot.transform.parent.gameObject;
		}
		if( isTemp ){
			PreviewLabs.PlayerPrefs.SetString(PrefsName.GetInstance().GetTempUpgradeClassSaveName(), GetUpgradeClassData() );
		}
		else{
			LoadData(true);
			ApplyData();
			PreviewLabs.PlayerPrefs.SetString(PrefsName.GetInstance().GetUpgradeClassSaveName(), GetUpgradeClassData() );
		}
	}



	/// <summary>
	/// Builds one record per skill root in the cached root order. Each record lists every radio
	/// button under the root as its upgradeType and checkbox state, each followed by a comma, then
	/// ends with the tier's upgraded flag. Booleans print as True or False, so a tier with A
	/// checked and upgraded becomes "KNIGHT_SKILL_1_A,True,KNIGHT_SKILL_1_B,False,True".
	/// </summary>
	string GetUpgradeClassData(){
		StringBuilder sb = new StringBuilder();

		GameObject[] classUpgradeRoots = GetClassUpgradeRoot();
		foreach( GameObject classUpgradeRoot in classUpgradeRoots){
			UpgradeClassRadioButton[] radioButtons = GetUpgradeClassRadioButtons(classUpgradeRoot.transform);

			foreach( UpgradeClassRadioButton radioButton in radioButtons){
				sb.Append(radioButton.upgradeType.ToString());
				sb.Append(",");
				sb.Append(radioButton.GetComponent<UICheckbox>().isChecked);
				sb.Append(",");
			}

			bool isUpgraded = false;
			Transform parent = classUpgradeRoot.transform;
			// Each skill root needs an upgrade button as a direct child, because
			// GetUpgradeClassButton returns null otherwise.
			UpgradeClassButton upgradeClassButton = GetUpgradeClassButton(parent);
			UpgradeClassButton.UpgradeClassButtonState state = upgradeClassButton.GetState();
			if( state == UpgradeClassButton.UpgradeClassButtonState.UPGRADED ||
				state == UpgradeClassButton.UpgradeClassButtonState.DEACTIVATE){
				isUpgraded = true;
			}else{
				isUpgraded = false;
			}
			sb.Append(isUpgraded);
			sb.Append("|");
		}
		// Drops the trailing '|' after the last record.
		sb.Remove(sb.Length-1, 1);

		return sb.ToString();
	}

	/// <summary>
	/// Linear search of the lazily built table. It returns null for a type with no entry, such as
	/// NONE.
	/// </summary>
	public UpgradeClassSkillData GetUpgradeClassSkillData( ClassUpgrade classUgrade ){
		foreach( UpgradeClassSkillData data in GetUpgradeClassSkillDatas() )
		{
			if( data.type == classUgrade ){
				return data;
			}
		}
		return null;
	}

	private BetterList<UpgradeClassSkillData> GetUpgradeClassSkillDatas()
	{
		if( upgradeSkillDatas == null )
		{
			upgradeSkillDatas = new BetterList<UpgradeClassSkillData>();
			InsertData(upgradeSkillDatas);
		}

		return upgradeSkillDatas;
	}

	/// <summary>
	/// Adds one entry for each enum value except NONE: the type, a display name, a description, a
	/// cost rising from 10 to 50 by tier, and an icon name. These costs are separate from the
	/// GetSkillCost table, and since lookups return the first match, a duplicated type would hide
	/// later entries.
	/// </summary>
	private BetterList<UpgradeClassSkillData> InsertData(BetterList<UpgradeClassSkillData> upgradeSkillDatas)
	{
		upgradeSkillDatas.Add(new UpgradeClassSkillData(ClassUpgrade.KNIGHT_SKILL_1_A,"Steady Sword","Slightly increases attack power.", 10, "tier_icon_k_1a"));
		upgradeSkillDatas.Add(new UpgradeClassSkillData(ClassUpgrade.KNIGHT_SKILL_1_B,"Steady Stance","Slightly increases defense.", 10, "tier_icon_k_1b"));
		upgradeSkillDatas.Add(new UpgradeClassSkillData(ClassUpgrade.KNIGHT_SKILL_2_A,"Swift Steps","Slightly increases movement speed.", 20, "tier_icon_k_2a"));
		upgradeSkillDatas.Add(new UpgradeClassSkillData(ClassUpgrade.KNIGHT_SKILL_2_B,"Determined Will","Slightly increases maximum health points.", 20, "tier_icon_k_2b"));
		upgradeSkillDatas.Add(new UpgradeClassSkillData(ClassUpgrade.KNIGHT_SKILL_3_A,"Brave Heart","Reduces damage done by physical attacks.", 30, "tier_icon_k_3a"));
		upgradeSkillDatas.Add(new UpgradeClassSkillData(ClassUpgrade.KNIGHT_SKILL_3_B,"Guarded Mind","Reduces damage done by magical attacks.", 30, "tier_icon_k_3b"));
		upgradeSkillDatas.Add(new UpgradeClassSkillData(ClassUpgrade.KNIGHT_SKILL_4_A,"Steadfast Duty","Reduces the rate of being knocked back.", 40, "tier_icon_k_4a"));
		upgradeSkillDatas.Add(new UpgradeClassSkillData(ClassUpgrade.KNIGHT_SKILL_4_B,"Knightly Spirit","Increases more maximum health points.", 40, "tier_icon_k_4b"));
		upgradeSkillDatas.Add(new UpgradeClassSkillData(ClassUpgrade.KNIGHT_SKILL_5_A,"Valorous Strike","Knocks back enemies even more.", 50, "tier_icon_k_5a"));
		upgradeSkillDatas.Add(new UpgradeClassSkillData(ClassUpgrade.KNIGHT_SKILL_5_B,"Shining Armor","Reduces some damage done by  physical and magical attacks.", 50, "tier_icon_k_5b"));
		upgradeSkillDatas.Add(new UpgradeClassSkillData(ClassUpgrade.WARRIOR_SKILL_1_A,"Robust Stabs","Slightly increases the attack power.", 10, "_tier_icon_w_1a"));
		upgradeSkillDatas.Add(new UpgradeClassSkillData(ClassUpgrade.WARRIOR_SKILL_1_B,"Sharpened Blade","Slightly increases the chances to deal critical attacks.", 10, "_tier_icon_w_1b"));
		upgradeSkillDatas.Add(new UpgradeClassSkillData(ClassUpgrade.WARRIOR_SKILL_2_A,"Chain Mail","Slightly increases the defense.", 20, "_tier_icon_w_2a"));
		upgradeSkillDatas.Add(new UpgradeClassSkillData(ClassUpgrade.WARRIOR_SKILL_2_B,"Shield Of Honour","Slightly increases maximum health points.", 20, "_tier_icon_w_2b"));
		upgradeSkillDatas.Add(new UpgradeClassSkillData(ClassUpgrade.WARRIOR_SKILL_3_A,"Headstrong","Reduces the rate of being knocked back.", 30, "_tier_icon_w_3a"));
		upgradeSkillDatas.Add(new UpgradeClassSkillData(ClassUpgrade.WARRIOR_SKILL_3_B,"Sure Strides","Slightly increases movement speed.", 30, "_tier_icon_w_3b"));
		upgradeSkillDatas.Add(new UpgradeClassSkillData(ClassUpgrade.WARRIOR_SKILL_4_A,"Focused Thrusts","Increases more chances to deal critical attacks.", 40, "_tier_icon_w_4a"));
		upgradeSkillDatas.Add(new UpgradeClassSkillData(ClassUpgrade.WARRIOR_SKILL_4_B,"Precise Incision","Greatly increases damage done through critical attacks.", 40, "_tier_icon_w_4b"));
		upgradeSkillDatas.Add(new UpgradeClassSkillData(ClassUpgrade.WARRIOR_SKILL_5_A,"Chivalrious Will","Reduces some damage done by  physical and magical attacks.", 50, "_tier_icon_w_5a"));
		upgradeSkillDatas.Add(new UpgradeClassSkillData(ClassUpgrade.WARRIOR_SKILL_5_B,"Vigilant Spirit","Increases more maximum health points.", 50, "_tier_icon_w_5b"));
		upgradeSkillDatas.Add(new UpgradeClassSkillData(ClassUpgrade.MAGICIAN_SKILL_1_A,"Mystic Chants","Slightly increases the power of magical attacks.", 10, "er_icon_m_1a"));
		upgradeSkillDatas.Add(new UpgradeClassSkillData(ClassUpgrade.MAGICIAN_SKILL_1_B,"Speedy Spells","Casting time is reduced.", 10, "er_icon_m_1b"));
		upgradeSkillDatas.Add(new UpgradeClassSkillData(ClassUpgrade.MAGICIAN_SKILL_2_A,"Meditated Offense","Slightly increases the chances to deal critical attacks.", 20, "er_icon_m_2a"));
		upgradeSkillDatas.Add(new UpgradeClassSkillData(ClassUpgrade.MAGICIAN_SKILL_2_B,"Farsight","Slightly increases casting range.", 20, "er_icon_m_2b"));
		upgradeSkillDatas.Add(new UpgradeClassSkillData(ClassUpgrade.MAGICIAN_SKILL_3_A,"Divination Focus","Increases more chances to deal critical attacks.", 30, "er_icon_m_3a"));
		upgradeSkillDatas.Add(new UpgradeClassSkillData(ClassUpgrade.MAGICIAN_SKILL_3_B,"Impairment Charm","Greatly increases the damage done by critical attacks.", 30, "er_icon_m_3b"));
		upgradeSkillDatas.Add(new UpgradeClassSkillData(ClassUpgrade.MAGICIAN_SKILL_4_A,"Spirits Within","Further reduces casting time.", 40, "er_icon_m_4a"));
		upgradeSkillDatas.Add(new UpgradeClassSkillData(ClassUpgrade.MAGICIAN_SKILL_4_B,"Mist Of Vision","Further increases casting range.", 40, "er_icon_m_4b"));
		upgradeSkillDatas.Add(new UpgradeClassSkillData(ClassUpgrade.MAGICIAN_SKILL_5_A,"Omnipotence","Increases more magical attack power.", 50, "er_icon_m_5a"));
		upgradeSkillDatas.Add(new UpgradeClassSkillData(ClassUpgrade.MAGICIAN_SKILL_5_B,"Enchanted Conjures","Boosts the damage done by critical attacks.", 50, "er_icon_m_5b"));
		upgradeSkillDatas.Add(new UpgradeClassSkillData(ClassUpgrade.ARCHER_SKILL_1_A,"Precise Projectile","Slightly increases attack power.", 10, "tier_icon_a_1a"));
		upgradeSkillDatas.Add(new UpgradeClassSkillData(ClassUpgrade.ARCHER_SKILL_1_B,"Long Aim","Archers shoot further.", 10, "tier_icon_a_1b"));
		upgradeSkillDatas.Add(new UpgradeClassSkillData(ClassUpgrade.ARCHER_SKILL_2_A,"Keen Eye","Slightly increases the chances to deal critical attacks.", 20, "tier_icon_a_2a"));
		upgradeSkillDatas.Add(new UpgradeClassSkillData(ClassUpgrade.ARCHER_SKILL_2_B,"Strafe Shots","Increases attack speed.", 20, "tier_icon_a_2b"));
		upgradeSkillDatas.Add(new UpgradeClassSkillData(ClassUpgrade.ARCHER_SKILL_3_A,"Sharpshooter","Greatly Increases the damage done by critical attacks.", 30, "tier_icon_a_3a"));
		upgradeSkillDatas.Add(new UpgradeClassSkillData(ClassUpgrade.ARCHER_SKILL_3_B,"Piercing Projectiles","Increases more attack power. ", 30, "tier_icon_a_3b"));
		upgradeSkillDatas.Add(new UpgradeClassSkillData(ClassUpgrade.ARCHER_SKILL_4_A,"Arrow Shower","Increases more  attack speed. ", 40, "tier_icon_a_4a"));
		upgradeSkillDatas.Add(new UpgradeClassSkillData(ClassUpgrade.ARCHER_SKILL_4_B,"Swift Sight","Archers shoot even further.", 40, "tier_icon_a_4b"));
		upgradeSkillDatas.Add(new UpgradeClassSkillData(ClassUpgrade.ARCHER_SKILL_5_A,"Bolts Of Might","Increases chances to shoot an arrow with a boosted knockback force.", 50, "tier_icon_a_5a"));
		upgradeSkillDatas.Add(new UpgradeClassSkillData(ClassUpgrade.ARCHER_SKILL_5_B,"Dual Shot","Archers have a  slight chance of performing a Double Attack.", 50, "tier_icon_a_5b"));
		upgradeSkillDatas.Add(new UpgradeClassSkillData(ClassUpgrade.ROGUE_SKILL_1_A,"Cunning Advances","Slightly increases attack power.", 10, "ier_icon_t_1a"));
		upgradeSkillDatas.Add(new UpgradeClassSkillData(ClassUpgrade.ROGUE_SKILL_1_B,"Sneaky Attacks","Slightly increases the chances to deal critical attacks.", 10, "ier_icon_t_1b"));
		upgradeSkillDatas.Add(new UpgradeClassSkillData(ClassUpgrade.ROGUE_SKILL_2_A,"Gusty Offense","Greatly increases the damage done by critical attacks.", 20, "ier_icon_t_2a"));
		upgradeSkillDatas.Add(new UpgradeClassSkillData(ClassUpgrade.ROGUE_SKILL_2_B,"Zealous Will","Greatly increases attack power.", 20, "ier_icon_t_2b"));
		upgradeSkillDatas.Add(new UpgradeClassSkillData(ClassUpgrade.ROGUE_SKILL_3_A,"Well Prepared","Slightly increases maximum health points.", 30, "ier_icon_t_3a"));
		upgradeSkillDatas.Add(new UpgradeClassSkillData(ClassUpgrade.ROGUE_SKILL_3_B,"Shadow Maneuvers","Increases dodge rate.", 30, "ier_icon_t_3b"));
		upgradeSkillDatas.Add(new UpgradeClassSkillData(ClassUpgrade.ROGUE_SKILL_4_A,"Accurate Aims","Raises the chances for attacks to pierce through enemy defences.", 40, "ier_icon_t_4a"));
		upgradeSkillDatas.Add(new UpgradeClassSkillData(ClassUpgrade.ROGUE_SKILL_4_B,"Surprise Surge","Attacks have a higher knockback force.", 40, "ier_icon_t_4b"));
		upgradeSkillDatas.Add(new UpgradeClassSkillData(ClassUpgrade.ROGUE_SKILL_5_A,"Leery","Increases the chance to reduce most damage taken by attacks.", 50, "ier_icon_t_5a"));
		upgradeSkillDatas.Add(new UpgradeClassSkillData(ClassUpgrade.ROGUE_SKILL_5_B,"Silent Skirmish","Greatly increases the chances to deal critical attacks.", 50, "ier_icon_t_5b"));

		return upgradeSkillDatas;
	}

	/// <summary>
	/// Only the first radio button with the given type is consulted, and its UICheckbox.isChecked
	/// is the answer. It returns false when no button has that type.
	/// </summary>
	public bool IsUpgradeClassSelected(ClassUpgrade classUpgrade)
	{
		UpgradeClassRadioButton[] radioButtons = GetUpgradeClassRadioButtons();
		foreach( UpgradeClassRadioButton radioButton in radioButtons )
		{
			if( radioButton.upgradeType == classUpgrade )
			{
				if( radioButton.GetComponent<UICheckbox>().isChecked )
				{
					return true;
				}else{
					return false;
				}
			}
		}
		return false;
	}

	/// <summary>
	/// Counts each button at most once. The class comes from the name of the button's grandparent
	/// panel, tested in the order Archer, Knight, Magician, Warrior, Rogue, so the first name it
	/// contains wins.
	/// </summary>
	public void AddUpgradeCount( UpgradeClassButton button )
	{
		if(upgradedSkillList == null){
			upgradedSkillList = new List<UpgradeClassButton>();
		}

		if (upgradedSkillList.Contains (button)) {
			return;
		}

		upgradedSkillList.Add (button);

		Transform panelAchievement = button.transform.parent.transform.parent;
		if(panelAchievement.name.Contains("Archer") ){
			upgradeArcherCount++;
			// Once a class tally reaches 5, each further counted upgrade for that class adds 1 to
			// its achievement counter and rechecks the all-classes achievement. The fifth archer
			// upgrade adds 1, and the sixth adds another.
			if( upgradeArcherCount >= 5 ){
				BaseManager<AchievementManager>.Instance.AddAchievementCount("U9", 1);
				CheckAchievementUnlock();
			}
		}else if(panelAchievement.name.Contains("Knight") ){
			upgradeKnightCount++;
			if( upgradeKnightCount >= 5 ){
				BaseManager<AchievementManager>.Instance.AddAchievementCount("U6", 1);
				CheckAchievementUnlock();
			}
		}else if(panelAchievement.name.Contains("Magician") ){
			upgradeMagicianCount++;
			if( upgradeMagicianCount >= 5 ){
				BaseManager<AchievementManager>.Instance.AddAchievementCount("U8", 1);
				CheckAchievementUnlock();
			}
		}else if(panelAchievement.name.Contains("Warrior") ){
			upgradeWarriorCount++;
			if( upgradeWarriorCount >= 5 ){
				BaseManager<AchievementManager>.Instance.AddAchievementCount("U7", 1);
				CheckAchievementUnlock();
			}
		}else if(panelAchievement.name.Contains("Rogue") ){
			upgradeRogueCount++;
			if( upgradeRogueCount >= 5 ){
				BaseManager<AchievementManager>.Instance.AddAchievementCount("U10", 1);
				CheckAchievementUnlock();
			}
		}

		// Incremented even when the panel name matches none of the classes.
		totalUpgradeCount++;
	}

	/// <summary>
	/// Maps a UnitCategory to its tally. Thief reads the rogue count, and any category without a
	/// case yields 0.
	/// </summary>
	private int GetUpgradeCountFor( UnitCategory unitCategory )
	{
		int count =0;
		switch( unitCategory )
		{
		case UnitCategory.Archer:
			count = upgradeArcherCount;
			break;
		case UnitCategory.Knight:
			count = upgradeKnightCount;
			break;
		case UnitCategory.Magician:
			count = upgradeMagicianCount;
			break;
		case UnitCategory.Thief:
			count = upgradeRogueCount;
			break;
		case UnitCategory.Warrior:
			count = upgradeWarriorCount;
			break;
		}

		return count;
	}

	/// <summary>
	/// Adds to "U11" only while all five tallies are at least 5. It is called on every class
	/// upgrade that keeps a tally at or above 5, so it can add more than once.
	/// </summary>
	private void CheckAchievementUnlock(){
		if( upgradeArcherCount >= 5 && upgradeKnightCount >= 5 && upgradeMagicianCount >= 5 && upgradeRogueCount >= 5 && upgradeWarriorCount >= 5 ) {
			BaseManager<AchievementManager>.Instance.AddAchievementCount("U11", 1);	
		}
	}

	/// <summary>
	/// Only AddUpgradeCount raises this total, so it counts the distinct buttons reported to this
	/// manager.
	/// </summary>
	public int GetUpgradeCount()
	{
		return totalUpgradeCount;
	}

	/// <summary>
	/// Unity's object truth test also treats a destroyed manager as missing, and the scene is then
	/// searched again. Returns null when no manager exists.
	/// </summary>
	public static UpgradeClassManager GetInstance()
	{
		if( !instance ){
			instance = FindObjectOfType(typeof(UpgradeClassManager)) as UpgradeClassManager;
			if( !instance ){
				return null;
			}
		}
		
		return instance;
	}

	public Color GetStateColor( UpgradeClassRadioButton.UpgradeClassState state )
	{
		// Any state without a case below keeps this white default.
		Color color = Color.white;
		switch( state )
		{
		case UpgradeClassRadioButton.UpgradeClassState.AVAILABLE:
			color = availableColor;
			break;
		case UpgradeClassRadioButton.UpgradeClassState.HOVER:
		case UpgradeClassRadioButton.UpgradeClassState.SELECTED:
			color = Color.white;
			break;
		case UpgradeClassRadioButton.UpgradeClassState.NOT_AVAILABLE:
			color = notAvailableColor;
			break;
		case UpgradeClassRadioButton.UpgradeClassState.NOT_SELECTED:
			color = notAvailableColor;
			break;
		}
		return color;
	}

	/// <summary>
	/// Chooses the source. A new game first writes the current UI state to the temp slot and reads
	/// it back, an existing temp save is read as it is, and otherwise the permanent slot is read.
	/// The loaded data is then applied and the upgrade UI is hidden.
	/// </summary>
	public void LoadData( bool isNewGame, bool isTempDataExist ){
		if( isNewGame ){
			// SaveData(true) must come before LoadData(true) so that the temp slot holds the
			// current layout rather than an older save.
			SaveData(true);
			LoadData(true);
		}
		else if(isTempDataExist){
			LoadData(true);
		}
		else{
			LoadData(false);
		}
		ApplyData();
		if( upgradeClassUI == null ){
			upgradeClassUI = tabRoot.transform.parent.gameObject;
		}
		if( upgradeClassUI.activeSelf ){
			upgradeClassUI.SetActive(false);
		}
	}
}
