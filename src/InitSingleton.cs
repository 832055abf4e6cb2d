/*
 * Awake creates a new GameObject holding a T component and keeps it across scene loads, but only
 * when no T exists yet.
 */
using UnityEngine;

public class InitSingleton<T> : MonoBehaviour where T : BaseManager<T> {
	
	/// <summary>
	/// Stays null when a T already existed, so subclasses must check it before use.
	/// </summary>
	protected GameObject go;	
	protected virtual void Awake(){
		if(FindObjectsOfType(typeof(T))	.Length == 0){
			go = new GameObject();
			go.AddComponent<T>();
			DontDestroyOnLoad(go);
		}
	}
}
