/*
 * Integer codes 0 through 7 naming a unit's battle states, held as constants.
 */
using UnityEngine;

public class UnitBattleState {

	public const int idle = 0;
	public const int attack = 1;
	public const int moving = 2;
	public const int hold = 3;
	public const int knockBack = 4;
	public const int dead = 5;
	public const int shoot = 6;
	public const int loopHold = 7;
}
