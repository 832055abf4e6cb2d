/*
 * Base combat values for units, held as float constants.
 */
using UnityEngine;

public class UnitBattleBase 
{

	/// <summary>
	/// Const values are compiled into each caller, so code built against them must be rebuilt to
	/// pick up a change.
	/// </summary>
	public const float ratio = 1;

	public const float BaseHp = 20 ;
	public const float BaseMovementSpd = 138 ;
	public const float BaseCriticalRate = 10 ;
	public const float BaseCriticalDmg = 1.5f ;
	public const float BaseKnockBackPower = 180 ;
	public const float BaseKnockBackPower_Range = 90 ;
	public const float BaseArcherRange = 380 ;
	public const float BaseMageRange = 300 ;
	public const float BaseHealerRange = 420 ;
	public const float BaseArcherAttSpeed = 90 ;
	public const float BaseMageAttSpeed = 110 ;

}
