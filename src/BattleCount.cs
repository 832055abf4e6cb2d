using UnityEngine;

/// <summary>
/// Shows the battlethon win count on its label.
/// </summary>
public class BattleCount : MonoBehaviour {

	public UILabel label;

	private int _battleCountValue;

	public int BattleCountValue
	{
		get
		{
			return _battleCountValue;
		}
		set
		{
			_battleCountValue = value;
			label.text = _battleCountValue.ToString();
		}
	}
}
