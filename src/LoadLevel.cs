using UnityEngine;

public class LoadLevel : MonoBehaviour {

public string level = string.Empty;

	// Use this for initialization
	void Start () {
		// Loads the scene immediately on start. Set level in the Inspector.
		Application.LoadLevel(level);
	}
}
