using UnityEngine;
using System.Collections;

/// <summary>
/// Coroutine manager.  Feed it generic functions, and it takes care of the delay and excecution for you.
/// No need to add the component to your objects! Just like calling a static function
/// </summary>
public class CoroutineManager : BaseManager <CoroutineManager>
{
	public delegate void GenericFunction();
	
	
	public CoroutineManager ()
	{
	}
	
	/// <summary>
	/// Runs functionA after delay seconds of real time, so timeScale does not affect it.
	/// </summary>
	public void Init(GenericFunction functionA, float delay)
	{
		CoTask task = new CoTask ();
		task.Init (functionA, delay, 0);
		StartCoroutine (RunGenericFunction(task));
	}
	
	public void Init(GenericFunction functionA, int frameDelay)
	{
		CoTask task = new CoTask ();
		task.Init (functionA, 0, frameDelay);
		StartCoroutine (RunGenericFunction (task));
	}
	
	IEnumerator RunGenericFunction(CoTask coTask)
	{
		// A frame delay takes priority over a time delay. The frame loop runs until the count
		// passes frameDelay or 1000 frames, e.g. frameDelay 3 yields 4 frames.
		if(coTask.frameDelay > 0)
		{
			int frameCount = 0;
			while(true)
			{
				if(coTask.frameDelay < frameCount || frameCount > 1000)
				{
					break;
				}
				frameCount++;
				yield return (0);
			}
		}
		else if(coTask.delay > 0)
		{
			float originalAppStartTime = Time.realtimeSinceStartup;
			while(true)
			{
				if(Time.realtimeSinceStartup > originalAppStartTime + coTask.delay)
				{
					break;
				}
				else if(Time.realtimeSinceStartup - originalAppStartTime > 10)
				{
					break;
				}
				yield return (0);
			}
		}
		
		coTask.functionA();
		// Releases the delegate after its single call.
		coTask.functionA = null;
		yield break;
	}
}

public class CoTask
{
	public CoroutineManager.GenericFunction functionA;
	public float delay;
	public int frameDelay;
	
	public void Init(CoroutineManager.GenericFunction functionA, float delay, int frameDelay)
	{
		this.functionA = functionA;
		this.delay = delay;
		this.frameDelay = frameDelay;
	}
}
