/*
 * Plain data record for a unit, with identifiers, level, four core stats, salary, rarity and
 * training counters. The stat properties clamp every assignment to 0 through 99, and both the full
 * constructor and Init assign through them.
 */
using UnityEngine;

public class Unit
{
	public int PkId;
	public int Id;
	public int SortingId;
	public string Name;
	public string UnitName;
	public int Level;

	int _strength;
	public int Strength
	{	
		get
		{
			return _strength;
		}
		
		set
		{
			// For example 120 is stored as 99, and -5 as 0.
			_strength = Mathf.Clamp(value, 0, 99); 
		}
	}

	/// <summary>
	/// This backing field is public, so writing it directly skips the clamp in Stamina; the same
	/// holds for intelligence and agility, while strength's field is private.
	/// </summary>
	public int _stamina;
	public int Stamina
	{	
		get
		{
			return _stamina;
		}
		
		set
		{
			_stamina = Mathf.Clamp(value, 0, 99); 
		}
	}

	public int _intelligence;
	public int Intelligence
	{
		get
		{
			return _intelligence;
		}
		
		set
		{
			_intelligence = Mathf.Clamp(value, 0, 99); 
		}
	}

	public int _agility;
	public int Agility
	{
		get
		{
			return _agility;
		}
		
		set
		{
			_agility = Mathf.Clamp(value, 0, 99); 
		}
	}

	public int Salary;
	public int Rarity;

	public bool Upgraded;
	
	public int UnitDetails;
	public string UnitDetailsAry;

	public bool IsInTraining;
	public int DaysTrained;
	public int TrainingType;

	public int IdleDays;

	public Unit() { }
	
	public Unit(int pkid,
	            int id, 
	            int sortingId,
	            string name, 
	            string unitName, 
	            int level,
	            int strength, 
	            int stamina, 
	            int intelligence, 
	            int agility,
	            int salary,
	            int rarity,
	            bool upgrade,
	            int unitDetails,
	            string unitDetailsAry,
	            bool isInTraining,
	            int daysTrained,
	            int trainingType,
	            int idleDays)
	{
		PkId = pkid;
		Id = id;
		SortingId = sortingId;
		Name = name;
		UnitName = unitName;
		Level = level;
		Strength = strength;
		Stamina = stamina;
		Intelligence = intelligence;
		Agility = agility;
		Salary = salary;
		Rarity = rarity;
		Upgraded = upgrade;
		UnitDetails = unitDetails;
		UnitDetailsAry = unitDetailsAry;
		IsInTraining = isInTraining;
		DaysTrained = daysTrained;
		TrainingType = trainingType;
		IdleDays = idleDays;
	}

	public static Unit Init(UnitEnum id, string name, int strength, int stamina, int intelligence, int agility)
	{
		Unit unit = new Unit();
		
		unit.PkId = 0;
		unit.Id = (int) id;
		// Looks up the UnitEnumSorting member with the same name as id; Enum.Parse throws if that
		// enum has no such name.
		unit.SortingId = (int)System.Enum.Parse(typeof(UnitEnumSorting), id.ToString());
		unit.Name = name;
		unit.UnitName = string.Empty;
		unit.Level = 1;
		unit.Strength = strength;
		unit.Stamina = stamina;
		unit.Intelligence = intelligence;
		unit.Agility = agility;
		unit.Salary = 0;
		unit.Rarity = 0;
		unit.Upgraded = false;
		unit.UnitDetails = 0;
		unit.UnitDetailsAry = string.Empty;
		unit.IsInTraining = false;
		unit.DaysTrained = 0;
		unit.TrainingType = 0;

		unit.IdleDays = 0;

		return unit;
	}

	public int GetTotalStats()
	{
		// Each stat is clamped, so the sum ranges from 0 to 396; for example 10, 20, 30 and 40
		// give 100.
		int value = Strength + Stamina + Intelligence + Agility;
		return value;
	}
}
