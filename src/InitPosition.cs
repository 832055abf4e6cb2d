/*
 * Moves the object to desiredPosition at Awake unless isDelay is set; PanelManager also reads
 * desiredPosition.
 */
using UnityEngine;

public class InitPosition : MonoBehaviour {
	public Vector3 desiredPosition;
	public bool isDelay;
	void Awake(){
		if(!isDelay){
			transform.localPosition = desiredPosition;
		}
	}
}
