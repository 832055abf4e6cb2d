using UnityEngine;

public class TeamNameInput : MonoBehaviour {

	private UIInput input;

	// Use this for initialization
	void Awake () 
	{
		input = GetComponent<UIInput>();
		// Default team name shown at start.
		input.text = "TALTEVIO";
	}

}
