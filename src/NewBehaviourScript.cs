/*
 * When checkCollider is set, the next Update adds a kinematic, gravity-free Rigidbody to the
 * object of every non-static Collider in the scene. It then clears the flag, so each request runs
 * once.
 */
using UnityEngine;

public class NewBehaviourScript : MonoBehaviour {
    public bool checkCollider = false;
	
	void Update () {
        if(checkCollider) {
			Collider[] allTriggers = ((Collider[])FindObjectsOfType(typeof(Collider)) as Collider[]);
			foreach(Collider child in allTriggers)
			{
				if(child.gameObject.isStatic == true) {
					continue;
				}
				
				Rigidbody rigidBody = (Rigidbody) child.gameObject.AddComponent(typeof(Rigidbody));
				
				if (rigidBody != null)
				{
				rigidBody.isKinematic = true;
				rigidBody.useGravity = false;
				}
			}
            
            checkCollider = false;
        }
    }
}
