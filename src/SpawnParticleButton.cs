/*
 * When pressed, clones the particle object at this button's position and rotation, then plays this
 * object's particleSystem.
 */
using UnityEngine;

public class SpawnParticleButton : MonoBehaviour {
	
	[SerializeField]
	private Transform particle;
	
	void OnPress (bool isPressed)
	{
		if (isPressed) {
			Instantiate (particle.gameObject, transform.position, transform.rotation);
			particleSystem.Play();
		}
	}
}
