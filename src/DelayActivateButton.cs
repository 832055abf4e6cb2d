using UnityEngine;
using System.Collections;

public class DelayActivateButton : MonoBehaviour 
{
	public DelayActivateButton()
	{
		
	}
	
	/// <summary>
	/// Blocks clicks for 30 frames after each enable so a tap that opened the panel cannot also
	/// press this button.
	/// </summary>
	void OnEnable () 
	{
		collider.enabled = false;
		StartCoroutine("ActivateCollider");
	}
	
	
	
	IEnumerator ActivateCollider()
	{
		//The purpose of setting frameCount to an int then manually incrementing it is that
		//the yield null must use up a frame to be able to break from the routine.
		int frameCount = 0;
		while(true)
		{
			frameCount++;
			if(frameCount > 30){break;}
			yield return (null);
		}
		
		collider.enabled = true;
		yield break;
	}
}
