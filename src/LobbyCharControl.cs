/*
 * Lays out the five lobby unit slots from the player's battle units, and keeps a shared table of
 * lock, empty and release flags per slot that is saved to prefs as temporary or committed data.
 * CharacterInitialization first calls RetrieveSlotData, which pushes the table into each slot's
 * LobbyUnitManager and CharacterControl (reading prefs only on first load). It then fills each
 * slot with a unit's avatar, name, level and training icon, or marks it empty or locked.
 * SaveSlotData reads the flags back from the slots, then SaveTempData writes them to prefs and
 * pushes unit data to PlayerManager. SaveTempDataIntoActualData later copies the temporary keys
 * onto the committed ones.
 */
using UnityEngine;
using System;
using System.Collections.Generic;

public class LobbyCharControl : MonoBehaviour
{
	private List<Unit> playerBattleUnits = new List<Unit> ();
	private TrainingSpriteEnum _trainingSpriteEnum = TrainingSpriteEnum.GetInstance ();
	public	GameObject	unitBattle;
	public	GameObject[]	charaterUnit;
	public	string[]	trainingIcons;
	public	TrainingManager _trainingManager;
	
	private	UIAtlas	basic1;
	private	UIAtlas	basic2;
	private	UIAtlas	advance1;
	private	UIAtlas	advance2;
	
	private	GameObject	unitSlot;
	private GameObject	avatar;
	private GameObject 	level;
	private GameObject	unitName;
	private GameObject	trainingIcon;

	private GameObject 	unlock;
	
	private UISlicedSprite _slicedSprite;
	private UISprite _sprite;
	private UILabel _label;
	private UILabel _labelLevel;
	private UIImageButton _imageButton;
	private UISprite _spriteUnitSlot;
	private UITexture _textureAvatar;
	private UISprite _spriteTrainIconSmall;

	private string blankSlot = "lobby_char_slot_blank";

	/// <summary>
	/// Static, so the table outlives this component and is shared by every instance until
	/// ClearStatic resets it. Each row is a slot, and the columns are isLock, isEmpty and
	/// isRelease, as SaveSlotData fills them. By default only slots 3 and 4 are locked and
	/// released.
	/// </summary>
	private static bool[,] slotData = new bool[,] {	{false, false, false},
													{false, false, false},
													{false, false, false},
													{true, false, true},
													{true, false, true}};
	private int id;
	private PrefsName _prefsName = PrefsName.GetInstance ();
	private LobbyUnitManager _lobbyUnitManager;


	private float stdAvatarHeight = 157f;
	private float stdAvatarPostY = 30f;

	public static LobbyCharControl instance;
	
	/// <summary>
	/// Replaces any inspector value of charaterUnit with the parent LobbyMenuControl's array. The
	/// loops below index five entries, so that array needs at least five.
	/// </summary>
	void Awake ()
	{
		instance = this;
		charaterUnit = transform.parent.GetComponent<LobbyMenuControl> ().units;
	}
	
	void OnDestroy ()
	{
		instance = null;
	}

	/// <summary>
	/// Fills exactly five slots: slot i takes the i-th unit after sorting, and any units past the
	/// fifth are not shown.
	/// </summary>
	public	void	CharacterInitialization (bool isTempDataExist, bool isFirstLoad = false)
	{
		// This is the same list object as PlayerManager.playerBattleUnits, so the sorts below
		// reorder PlayerManager's list too.
		playerBattleUnits = PlayerManager.playerBattleUnits;
		playerBattleUnits.Sort ((u1, u2) => u1.SortingId.CompareTo (u2.PkId));
		// The final order is ascending SortingId, and it decides which unit lands in which slot.
		playerBattleUnits.Sort ((u1, u2) => u1.SortingId.CompareTo (u2.SortingId));
		// Must run before the loop, because the lock checks below read slotData and
		// CharacterControl flags that this call sets.
		RetrieveSlotData (isTempDataExist, isFirstLoad);
		
		bool isRelease = false;
		for ( int i = 0; i < 5; i++ )
		{
			if ( i < playerBattleUnits.Count )
			{
				GameObject details = charaterUnit[i].transform.Find ("Details").gameObject;
				details.SetActiveRecursively (true);
				id = playerBattleUnits[i].Id;
				_lobbyUnitManager = charaterUnit[i].GetComponent<LobbyUnitManager>();
				_lobbyUnitManager.ClearSlotData();
				_lobbyUnitManager.isEmpty = false;
				_lobbyUnitManager.pkId = playerBattleUnits[i].PkId;
				_lobbyUnitManager.id = playerBattleUnits[i].Id;
				_lobbyUnitManager.unitData = playerBattleUnits[i];
				_lobbyUnitManager.lastTraining = playerBattleUnits[i].TrainingType;

				if ( isFirstLoad )
				{
					_lobbyUnitManager.SetData( isTempDataExist );
				}

				avatar = _lobbyUnitManager.avatarTexture;
				avatar.SetActiveRecursively (true);
				
				if (!_lobbyUnitManager.unitData.IsInTraining)
				{ // LOAD NON-TRAINING IMAGE
					_textureAvatar = avatar.GetComponent<UITexture>();

					_textureAvatar.mainTexture = (Texture) BaseManager<OptimizationManager>.Instance.Load ("Atlas/TrainingSprites/basic/rest/" + _trainingSpriteEnum.Rest[id]);
					_textureAvatar.MakePixelPerfect ();
					// MakePixelPerfect sizes the avatar to its texture, then it is shrunk to 70%.
					avatar.transform.localScale = new Vector3 (avatar.transform.localScale.x * 0.7f, avatar.transform.localScale.y * 0.7f, avatar.transform.localScale.z);
					float stdHeight = 0f;
					float curHeight = 0f;
					stdHeight = stdAvatarHeight * 0.7f;
					curHeight = avatar.transform.localScale.y;
					avatar.transform.localPosition = new Vector3 (avatar.transform.localPosition.x, stdAvatarPostY, -30);
					// The standard height is 157 * 0.7 = 109.9. A taller avatar is raised by half
					// its excess height. For example, a texture 200 high gives a scale of 140, an
					// excess of 30.1 and a y of 30 + 15.05 = 45.05.
					if ( stdHeight < curHeight )
					{
						avatar.transform.localPosition = new Vector3 (avatar.transform.localPosition.x, stdAvatarPostY + ((curHeight - stdHeight) / 2), -30);
					}

					unitSlot = charaterUnit[i].transform.Find ("UnitSlot").gameObject;
					unitSlot.GetComponent<CharacterControl> ().isEmpty = false;
					trainingIcon = _lobbyUnitManager.childTrainIcon;
					
					_spriteTrainIconSmall = trainingIcon.GetComponent<UISprite>();
					_spriteTrainIconSmall.spriteName = _trainingSpriteEnum.TrainingIconSmall[0];
					_spriteTrainIconSmall.MakePixelPerfect ();
					
					trainingIcon.SetActiveRecursively (true);
					_lobbyUnitManager.ResetTrainingDays ();
				}
				else
				{ // LOAD TRAINING IMAGE
					// The training type is used as an index into TrainingManager.trainingDays, so
					// it must be within that array.
					_lobbyUnitManager.baseTrainingDays = SetBaseTrainingDay ( _lobbyUnitManager.unitData.TrainingType );
					_lobbyUnitManager.SetTrainingData();
					_lobbyUnitManager.UpdateAvatarSprite ();
				}

				unitSlot = charaterUnit[i].transform.Find ("UnitSlot").gameObject;
				unitSlot.GetComponent<CharacterControl> ().isEmpty = false;

				bool isLock = false;
				// This reads the table directly. The empty-slot branch reads
				// CharacterControl.isLock instead, which RetrieveSlotData set from the same table.
				isLock = slotData[i,0];
				// Only an unlocked occupied slot gets the blank frame and hidden unlock marker. A
				// locked occupied slot keeps its current sprite and marker.
				if ( !isLock )
				{
					_spriteUnitSlot = unitSlot.GetComponent<UISprite>();
					_spriteUnitSlot.spriteName = blankSlot;
					_spriteUnitSlot.MakePixelPerfect ();
					
					unlock = charaterUnit[i].transform.Find ("Unlock").gameObject;
					unlock.SetActiveRecursively (false);
				}

				trainingIcon = _lobbyUnitManager.childTrainIcon;
				trainingIcon.SetActiveRecursively (true);

				unitName = charaterUnit[i].transform.Find ("Details").Find ("Name").gameObject;
				_label = unitName.GetComponent<UILabel>();
				_label.text = playerBattleUnits[i].UnitName.Replace('_',' ').ToUpper();

				level = _lobbyUnitManager.goLevel;
				level.SetActiveRecursively (true);
				_labelLevel = level.GetComponent<UILabel>();
				_labelLevel.text = "LV " + playerBattleUnits[i].Level.ToString ();
			}
			else
			{
				_lobbyUnitManager =	charaterUnit[i].GetComponent<LobbyUnitManager>();
				unitSlot = charaterUnit[i].transform.Find ("UnitSlot").gameObject;
				bool isLock = false;
				isLock = unitSlot.GetComponent<CharacterControl> ().isLock;

				// Unlocked slots with no unit become "Empty": the avatar, level and training icon
				// are hidden and the slot data is cleared.
				if ( !isLock )
				{
					_lobbyUnitManager.isEmpty = true;
					unitSlot.GetComponent<CharacterControl> ().isEmpty = true;
					
					GameObject details = charaterUnit[i].transform.Find ("Details").gameObject;
					details.SetActiveRecursively (true);
					
					avatar = _lobbyUnitManager.avatarTexture;
					avatar.SetActiveRecursively (false);
					
					details.transform.Find ("Level").gameObject.SetActiveRecursively (false);
					
					unitName = details.transform.Find ("Name").gameObject;
					_label = unitName.GetComponent<UILabel>();
					_label.text = "Empty";
					
					trainingIcon = _lobbyUnitManager.childTrainIcon;
					trainingIcon.SetActiveRecursively (false);

					level = _lobbyUnitManager.goLevel;
					level.SetActiveRecursively (false);
					_lobbyUnitManager.ClearSlotData ();
					
					_spriteUnitSlot = unitSlot.GetComponent<UISprite>();
					_spriteUnitSlot.spriteName = blankSlot;
					_spriteUnitSlot.MakePixelPerfect ();
					
					unlock = charaterUnit[i].transform.Find ("Unlock").gameObject;
					unlock.SetActiveRecursively (false);
				}
				else
				{
					isRelease = unitSlot.GetComponent<CharacterControl> ().isRelease;
					if ( isRelease )
					{
						unlock = charaterUnit[i].transform.Find ("Unlock").gameObject;
						unlock.SetActiveRecursively (true);

						// The last slot keeps its unlock marker only while slot 3 is not itself
						// released. If slot 3 is released, slot 4's release flag is cleared and
						// its marker hidden, so the two markers are not shown together.
						if ( i == 4 ) //5 is always the last character
						{
							unitSlot = charaterUnit[i-1].transform.Find ("UnitSlot").gameObject;
							if ( unitSlot.GetComponent<CharacterControl> ().isRelease )
							{
								unitSlot = charaterUnit[i].transform.Find ("UnitSlot").gameObject;
								unitSlot.GetComponent<CharacterControl> ().isRelease = false;
								
								unlock = charaterUnit[i].transform.Find ("Unlock").gameObject;
								unlock.SetActiveRecursively (false);
							}
							else
							{
								unitSlot = charaterUnit[i].transform.Find ("UnitSlot").gameObject;
								unitSlot.GetComponent<CharacterControl> ().isRelease = true;
								unlock = charaterUnit[i].transform.Find ("Unlock").gameObject;
								unlock.SetActiveRecursively (true);
							}

						}
					}
					else
					{
						unlock = charaterUnit[i].transform.Find ("Unlock").gameObject;
						unlock.SetActiveRecursively (false);
					}
				}
			}
		}
		
	}

	/// <summary>
	/// The column order written here must match what RetrieveSlotData reads back.
	/// </summary>
	public	void	SaveSlotData ()
	{
		for ( int i = 0; i < charaterUnit.Length; i++ )
		{
			GameObject slot = charaterUnit[i].transform.Find ("UnitSlot").gameObject;
			slotData[i, 0] = slot.GetComponent<CharacterControl>().isLock;
			slotData[i, 1] = slot.GetComponent<CharacterControl>().isEmpty;
			slotData[i, 2] = slot.GetComponent<CharacterControl>().isRelease;
		}

		SaveTempData();
	}

	/// <summary>
	/// On later calls this skips prefs and reuses the in-memory table, so changes made since the
	/// last load survive a refresh.
	/// </summary>
	private	void	RetrieveSlotData (bool isTempDataExist, bool isFirstLoad)
	{
		if ( isFirstLoad )
		{
			// Called before any prefs key is built here, since the key prefixes come from
			// _prefsName.
			_prefsName.GetGameSlot();
			if ( isTempDataExist )
			{
				LoadFromTempData();
			}
			else
			{
				LoadFromActualData();
			}
		}

		for ( int i = 0; i < charaterUnit.Length; i++ )
		{
			charaterUnit[i].GetComponent<LobbyUnitManager>().isLock = slotData[i, 0];
			charaterUnit[i].GetComponent<LobbyUnitManager>().isEmpty = slotData[i, 1];

			GameObject slot = charaterUnit[i].transform.Find ("UnitSlot").gameObject;
			slot.GetComponent<CharacterControl>().isLock = slotData[i, 0];
			slot.GetComponent<CharacterControl>().isEmpty = slotData[i, 1];
			slot.GetComponent<CharacterControl>().isRelease = slotData[i, 2];
		}
	}

	/// <summary>
	/// Each of the five rows is stored under the temp prefix plus its index, as three '/'-separated
	/// numbers. Only 1 gives true. An empty stored string leaves that row unchanged. A row with
	/// fewer than three parts, or any part that is not a number, throws.
	/// </summary>
	private	void	LoadFromTempData ()
	{
		string tempPos = string.Empty;
		string tempPosData = string.Empty;
		//Dividing into 15 pieces; 0-2 row1, 3-5 row2, 6-8 row3, etc...
		for ( int i = 0; i < 5; i++ )
		{
			tempPos = _prefsName.TempSlotData() + i.ToString();
			tempPosData = PreviewLabs.PlayerPrefs.GetString (tempPos);
			string[] positionData = tempPosData.Split ('/');
			
			if ( tempPosData != string.Empty )
			{
				for ( int j = 0; j < 3; j++ )
				{
					if ( int.Parse (positionData[j]) == 1 )
					{
						slotData[i, j] = true;
					}
					else
					{
						slotData[i, j] = false;
					}
				}
			}
		}
	}

	/// <summary>
	/// Same parsing as LoadFromTempData, but it reads the committed keys instead of the temporary
	/// ones.
	/// </summary>
	private	void	LoadFromActualData ()
	{
		string tempPos = string.Empty;
		string tempPosData = string.Empty;
		//Dividing into 15 pieces; 0-2 row1, 3-5 row2, 6-8 row3, etc...
		for ( int i = 0; i < 5; i++ )
		{
			tempPos = _prefsName.SlotData() + i.ToString();
			tempPosData = PreviewLabs.PlayerPrefs.GetString (tempPos);
			string[] positionData = tempPosData.Split ('/');
			
			if ( tempPosData != string.Empty )
			{
				for ( int j = 0; j < 3; j++ )
				{
					if ( int.Parse (positionData[j]) == 1 )
					{
						slotData[i, j] = true;
					}
					else
					{
						slotData[i, j] = false;
					}
				}
			}
		}
	}

	/// <summary>
	/// Writes each row as "1/0/1"-style text under the temp key. The loop builds "1/0/1/", and the
	/// trailing slash is removed before saving. The buffer is reset after each row so rows do not
	/// accumulate.
	/// </summary>
	public	void	SaveTempData ()
	{
		string tempPos = string.Empty;
		string tempPosData = string.Empty;

		_prefsName.GetGameSlot();
		//Dividing into 15 pieces; 0-2 row1, 3-5 row2, 6-8 row3, etc...
		for ( int i = 0; i < 5; i++ )
		{
			tempPos = _prefsName.TempSlotData() + i.ToString();
			for ( int j = 0; j < 3; j++ )
			{
				if ( slotData[i, j] )
				{
					tempPosData += 1 + "/";
				}
				else
				{
					tempPosData += 0 + "/";
				}
			}
			tempPosData = tempPosData.Remove (tempPosData.Length-1);
			PreviewLabs.PlayerPrefs.SetString (tempPos, tempPosData);
			tempPosData = string.Empty;
		}

		// After the flags are saved, each slot's unit data is also pushed back to PlayerManager.
		SaveDataIntoPlayerManager();
	}

	/// <summary>
	/// Each unit manager commits its own temporary data first, then the five slot rows are copied
	/// from their temp keys to their committed keys unchanged.
	/// </summary>
	public	void	SaveTempDataIntoActualData ()
	{
		_prefsName.GetGameSlot();
		foreach (GameObject gameObject in charaterUnit)
		{
			gameObject.GetComponent<LobbyUnitManager>().SaveTempDataIntoActualData();
		}
		for ( int i = 0; i < 5; i++ )
		{
			PreviewLabs.PlayerPrefs.SetString (_prefsName.SlotData() + i.ToString(), PreviewLabs.PlayerPrefs.GetString (_prefsName.TempSlotData() + i.ToString()));
		}
	}

	/// <summary>
	/// Returns the base day count for a training type straight from TrainingManager.
	/// </summary>
	private	int	SetBaseTrainingDay (int iType)
	{
		int baseTrainingDays = 0;
		
		baseTrainingDays = _trainingManager.trainingDays[iType];
		
		return baseTrainingDays;
	}

	/// <summary>
	/// Goes through every slot, including empty ones, and lets each LobbyUnitManager decide what to
	/// write.
	/// </summary>
	public	void	SaveDataIntoPlayerManager ()
	{
		for ( int i = 0; i < charaterUnit.Length; i++ )
		{
			charaterUnit[i].GetComponent<LobbyUnitManager>().UpdateUnitDataInPlayerManager ();
		}
	}

	/// <summary>
	/// Puts the shared table back to its defaults, with slots 3 and 4 locked and released. Without
	/// this, the static flags carry over to the next use in the same process.
	/// </summary>
	public	void	ClearStatic ()
	{
		slotData = new bool[,] {{false, false, false},
														{false, false, false},
														{false, false, false},
														{true, false, true},
														{true, false, true}};
	}
}
