/*
 * An empty component that runs in edit mode and holds no behaviour.
 */
using UnityEngine;

[ExecuteInEditMode]
public class ColorButton : MonoBehaviour {
	
}
