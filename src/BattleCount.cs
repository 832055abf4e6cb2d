using UnityEngine;

/// <summary>
/// Shows the battlethon win count on its label.
/// </summary>
public class BattleCount : MonoBehaviour {

	public UILabel label;

	public int BattleCountValue
	{
		set
		{
			label.text = value.ToString();
		}
	}
}
