/*
 * Holds one unit's data: ids, display strings and an in-battle flag.
 */
using UnityEngine;

public class RecruitmentUnitManager : MonoBehaviour {
	public int pkId;
	public int unitId;
	public string strLevel = string.Empty;
	public string strName = string.Empty;
	public string strClass = string.Empty;
	public bool inBattle;
}
