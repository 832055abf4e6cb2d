using UnityEngine;

/// <summary>
/// Hides its object on first Start; it must be shown later to be seen.
/// </summary>
public class PopupPanel : MonoBehaviour
{

	// Use this for initialization
	void Start () {
        gameObject.SetActive(false);
	}

}
