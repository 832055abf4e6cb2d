using UnityEngine;
using System.Collections.Generic;

/// <summary>
/// Keeps the player's roster and battle party. Both lists are static, so they outlive the lobby and
/// are what the battle scene reads. A unit is saved as one string per index under Unit (or TempUnit)
/// plus the index, the party as the PkIds under BattleUnit, separated by '/'.
/// </summary>
public class PlayerManager : BaseManager<PlayerManager>
{
	/// <summary>
	/// Every unit the player owns.
	/// </summary>
	public static List<Unit> playerUnits = new List<Unit>();
	/// <summary>
	/// The units in the lobby slots. They are the same objects as in playerUnits, so a change made
	/// through one list shows in the other.
	/// </summary>
	public static List<Unit> playerBattleUnits = new List<Unit>();

	/// <summary>
	/// Count of units ever recruited. A new unit takes this count plus one as its PkId, so PkIds
	/// stay unique even after units are dismissed.
	/// </summary>
	public int iTotalRecruitedUnits = 0;

	// Fields of a saved unit are separated by ';' because UnitDetailsAry already holds '/'.
	private const char unitSeparator = ';';
	private const char battleUnitSeparator = '/';

	private PrefsName _prefsName = PrefsName.GetInstance();

	void Awake()
	{
		_instance = this;
	}

	/// <summary>
	/// Adds the unit to the roster and counts it as recruited.
	/// </summary>
	public void AddUnit(Unit unit)
	{
		playerUnits.Add(unit);
		iTotalRecruitedUnits++;
	}

	/// <summary>
	/// Puts a roster unit into the battle party.
	/// </summary>
	public void AddBattleUnit(Unit unit)
	{
		playerBattleUnits.Add(unit);
	}

	/// <summary>
	/// Takes the unit with this PkId out of the battle party; it stays in the roster.
	/// </summary>
	public void RemoveBattleUnit(int pkId)
	{
		for(int i = 0; i < playerBattleUnits.Count; i++)
		{
			if(playerBattleUnits[i].PkId == pkId)
			{
				playerBattleUnits.RemoveAt(i);
				break;
			}
		}
	}

	/// <summary>
	/// A new game starts with no units. Otherwise the roster and party are read from the temp keys
	/// when temp data exists (a return from battle or a weekly save), else from the actual keys.
	/// </summary>
	public void LoadData(bool isNewGame, bool isTempDataExist)
	{
		_prefsName.GetGameSlot();

		playerUnits.Clear();
		playerBattleUnits.Clear();
		iTotalRecruitedUnits = 0;

		if(isNewGame)
		{
			return;
		}

		string prefsTotalUnits;
		string prefsTotalRecruitedUnits;
		string prefsUnit;
		string prefsBattleUnit;

		if(isTempDataExist)
		{
			prefsTotalUnits = _prefsName.TempTotalUnits();
			prefsTotalRecruitedUnits = _prefsName.TempTotalRecruitedUnits();
			prefsUnit = _prefsName.TempUnit();
			prefsBattleUnit = _prefsName.TempBattleUnit();
		}
		else
		{
			prefsTotalUnits = _prefsName.TotalUnits();
			prefsTotalRecruitedUnits = _prefsName.TotalRecruitedUnits();
			prefsUnit = _prefsName.Unit();
			prefsBattleUnit = _prefsName.BattleUnit();
		}

		int iTotalUnits = PreviewLabs.PlayerPrefs.GetInt(prefsTotalUnits);
		iTotalRecruitedUnits = PreviewLabs.PlayerPrefs.GetInt(prefsTotalRecruitedUnits);

		for(int i = 0; i < iTotalUnits; i++)
		{
			string unitData = PreviewLabs.PlayerPrefs.GetString(prefsUnit + i.ToString());
			if(unitData != string.Empty)
			{
				playerUnits.Add(StringToUnit(unitData));
			}
		}

		// The party is stored by PkId and rebuilt from the roster's own objects.
		string battleUnitData = PreviewLabs.PlayerPrefs.GetString(prefsBattleUnit);
		if(battleUnitData != string.Empty)
		{
			string[] pkIds = battleUnitData.Split(battleUnitSeparator);
			foreach(string sPkId in pkIds)
			{
				int pkId = int.Parse(sPkId);
				foreach(Unit unit in playerUnits)
				{
					if(unit.PkId == pkId)
					{
						playerBattleUnits.Add(unit);
						break;
					}
				}
			}
		}
	}

	/// <summary>
	/// Writes the roster and party under the temp keys of the current slot.
	/// </summary>
	public void SaveTempData()
	{
		_prefsName.GetGameSlot();

		PreviewLabs.PlayerPrefs.SetInt(_prefsName.TempTotalUnits(), playerUnits.Count);
		PreviewLabs.PlayerPrefs.SetInt(_prefsName.TempTotalRecruitedUnits(), iTotalRecruitedUnits);

		for(int i = 0; i < playerUnits.Count; i++)
		{
			PreviewLabs.PlayerPrefs.SetString(_prefsName.TempUnit() + i.ToString(), UnitToString(playerUnits[i]));
		}

		string battleUnitData = string.Empty;
		for(int i = 0; i < playerBattleUnits.Count; i++)
		{
			if(i > 0)
			{
				battleUnitData += battleUnitSeparator;
			}
			battleUnitData += playerBattleUnits[i].PkId.ToString();
		}
		PreviewLabs.PlayerPrefs.SetString(_prefsName.TempBattleUnit(), battleUnitData);
	}

	/// <summary>
	/// Commits the temp keys into the actual keys, unit by unit.
	/// </summary>
	public void SaveTempDataIntoActualData()
	{
		_prefsName.GetGameSlot();

		int iTotalUnits = PreviewLabs.PlayerPrefs.GetInt(_prefsName.TempTotalUnits());

		PreviewLabs.PlayerPrefs.SetInt(_prefsName.TotalUnits(), iTotalUnits);
		PreviewLabs.PlayerPrefs.SetInt(_prefsName.TotalRecruitedUnits(), PreviewLabs.PlayerPrefs.GetInt(_prefsName.TempTotalRecruitedUnits()));

		for(int i = 0; i < iTotalUnits; i++)
		{
			PreviewLabs.PlayerPrefs.SetString(_prefsName.Unit() + i.ToString(), PreviewLabs.PlayerPrefs.GetString(_prefsName.TempUnit() + i.ToString()));
		}

		PreviewLabs.PlayerPrefs.SetString(_prefsName.BattleUnit(), PreviewLabs.PlayerPrefs.GetString(_prefsName.TempBattleUnit()));
	}

	/// <summary>
	/// Empties both lists, so a wiped or newly chosen slot starts without the old slot's units.
	/// </summary>
	public static void ResetData()
	{
		playerUnits = new List<Unit>();
		playerBattleUnits = new List<Unit>();
	}

	/// <summary>
	/// Field order: PkId, Id, SortingId, Name, UnitName, Level, Strength, Stamina, Intelligence,
	/// Agility, Salary, Rarity, Upgraded, UnitDetails, UnitDetailsAry, IsInTraining, DaysTrained,
	/// TrainingType, IdleDays.
	/// </summary>
	private string UnitToString(Unit unit)
	{
		string[] fields = new string[] {
			unit.PkId.ToString(),
			unit.Id.ToString(),
			unit.SortingId.ToString(),
			unit.Name,
			unit.UnitName,
			unit.Level.ToString(),
			unit.Strength.ToString(),
			unit.Stamina.ToString(),
			unit.Intelligence.ToString(),
			unit.Agility.ToString(),
			unit.Salary.ToString(),
			unit.Rarity.ToString(),
			unit.Upgraded.ToString(),
			unit.UnitDetails.ToString(),
			unit.UnitDetailsAry,
			unit.IsInTraining.ToString(),
			unit.DaysTrained.ToString(),
			unit.TrainingType.ToString(),
			unit.IdleDays.ToString()
		};
		return string.Join(unitSeparator.ToString(), fields);
	}

	private Unit StringToUnit(string unitData)
	{
		string[] fields = unitData.Split(unitSeparator);
		return new Unit(int.Parse(fields[0]),
		                int.Parse(fields[1]),
		                int.Parse(fields[2]),
		                fields[3],
		                fields[4],
		                int.Parse(fields[5]),
		                int.Parse(fields[6]),
		                int.Parse(fields[7]),
		                int.Parse(fields[8]),
		                int.Parse(fields[9]),
		                int.Parse(fields[10]),
		                int.Parse(fields[11]),
		                bool.Parse(fields[12]),
		                int.Parse(fields[13]),
		                fields[14],
		                bool.Parse(fields[15]),
		                int.Parse(fields[16]),
		                int.Parse(fields[17]),
		                int.Parse(fields[18]));
	}
}
