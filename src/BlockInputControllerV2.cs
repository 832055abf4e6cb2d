/*
 * Drives a two-layer input blocker with a dimmed background. DimBackground(layer) activates the
 * object, brings that layer's blocker forward and plays its tween forward. FadeOut plays the tween
 * in reverse and hides the layer when the tween ends. Index 0 of every array is the first layer
 * and index 1 the second, and showing the second layer also keeps the first one active beneath it.
 * The parameterless FadeOut works from lastLayer, which records the latest dim call, so dims and
 * fades are expected to come in matching pairs.
 */
using System.Collections;
using UnityEngine;

public class BlockInputControllerV2 : BaseManager <BlockInputControllerV2>
{
    /// <summary>
    /// 	Invoked when tween for fade out is complete.
    /// </summary>
    public delegate void OnFadeOutFinishEvent();      
    /// <summary>
    /// Raised only when the first layer finishes its reverse tween; the second layer's fade never
    /// raises it. OnDestroy drops all subscribers.
    /// </summary>
    public event OnFadeOutFinishEvent	OnFadeOutFinish;
	
    public GameObject	root;
    public GameObject	dimBackground;
	
    /// <summary>
    /// Element 0 is the first block layer and element 1 the second. Awake reads their transforms,
    /// colliders and tweeners, so both must be assigned before it runs.
    /// </summary>
    public GameObject[]	blockInputGOs = new GameObject[2];
	
    private Transform 	thisTransform;
    private Transform 	firstBlockInputGOTransform;
    private Transform 	secondBlockInputGOTransform;
	
    /// <summary>
    /// Holds the layer passed to the latest DimBackground call, including layers the switch
    /// ignores. The parameterless FadeOut fades this layer.
    /// </summary>
    private BlockLayer 	lastLayer = BlockLayer.Nothing;
	
    private BoxCollider[]	blockInputColliders = new BoxCollider[2];
    private UITweener[] 	tweeners = new UITweener[2];
	
    private void OnDestroy()
    {
        OnFadeOutFinish = null;
    }
	
    private void Reset ()
    {
        // Editor default wiring makes the first two children the layers, so the hierarchy needs at
        // least two children.
        blockInputGOs[0] = transform.GetChild(0).gameObject;
        blockInputGOs[1] = transform.GetChild(1).gameObject;
        root = gameObject;
    }
	
    private void Awake ()
    {
        thisTransform = transform;
        firstBlockInputGOTransform = blockInputGOs[0].transform;
        secondBlockInputGOTransform = blockInputGOs[1].transform;
		
        // Registers this component as the instance that other scripts reach through
        // BaseManager<BlockInputControllerV2>.Instance.
        _instance = this;
		
        // Find throws here if there is no direct child named DimBackground.
        dimBackground = thisTransform.Find ("DimBackground").gameObject;
		
        for (int i = 0; i < blockInputGOs.Length; i++)
        {
            blockInputColliders[i] = blockInputGOs[i].GetComponentInChildren<BoxCollider> ();
            tweeners[i] = blockInputGOs[i].GetComponentInChildren<UITweener> ();
        }
		
        thisTransform.position = Vector3.zero;
        // The object starts hidden, and DimBackground reactivates it on every call.
        gameObject.SetActive (false);
    }
	
    public void DimBackground (BlockLayer blockLayer)
    {
        gameObject.SetActive (true);
        switch (blockLayer)
        {
            case BlockLayer.First:
                // Cancels a first-layer fade-out that is still waiting out its five frames, so
                // dimming again right after a fade is not undone.
                StopCoroutine ("DelayFadeOutFirstLayer");
				
                blockInputGOs[0].SetActive (true);
                firstBlockInputGOTransform.localPosition = new Vector3 (0, 0, -150);
                blockInputColliders[0].center = new Vector3 (blockInputColliders[0].center.x, blockInputColliders[0].center.y, -50);
                tweeners[0].Play (true);
                // Cleared after the forward play so that a hide handler left from an earlier
                // fade-out does not deactivate the layer when this fade-in ends.
                tweeners[0].onFinished = null;
				
                blockInputGOs[1].SetActive (false);
                break;
			
			case BlockLayer.Second:
                // A second-layer dim keeps the first layer active underneath, even if the first
                // layer was never dimmed or was already hidden.
                if (!blockInputGOs[0].activeSelf)
                {
                    blockInputGOs[0].SetActive (true);
                }
                blockInputGOs[1].SetActive (true);
                secondBlockInputGOTransform.localPosition = new Vector3 (0, 0, -390);
                blockInputColliders[1].center = new Vector3 (blockInputColliders[1].center.x, blockInputColliders[1].center.y, 0);
                tweeners[1].Play (true);
                tweeners[1].onFinished = null;
                break;
			
			default:
                break;
			
        }
		
        lastLayer = blockLayer;
    }
	
    /// <summary>
    /// Waits five end-of-frame points before reversing the first layer's tween. FadeOut starts this
    /// only outside the start menu scene.
    /// </summary>
    IEnumerator DelayFadeOutFirstLayer ()
    {
        yield return new WaitForEndOfFrame ();
        yield return new WaitForEndOfFrame ();
        yield return new WaitForEndOfFrame ();
        yield return new WaitForEndOfFrame ();
        yield return new WaitForEndOfFrame ();
        tweeners[0].onFinished = null;
        tweeners[0].Play (false);
        // When the reverse tween ends, CoroutineManager hides the layer 0.05 s later, and
        // OnFadeOutFinish fires at once, before that hide happens.
        tweeners[0].onFinished = tween =>
        {
            BaseManager <CoroutineManager>.Instance.Init (delegate()
            {
                blockInputGOs[0].SetActive (false);
            }, 0.05f);
            if (OnFadeOutFinish != null)
            {
                OnFadeOutFinish();
            }
        };
    }
	
    public void FadeOut (BlockLayer blockLayer)
    {
        switch (blockLayer)
        {
            case BlockLayer.First:
                // The scene name is lowercased, so any casing of StartMenu matches. In that scene
                // the first layer reverses immediately; in other scenes it goes through the
                // five-frame delay.
                if (Application.loadedLevelName.ToLower () == "startmenu")
                {
                    tweeners[0].onFinished = null;
                    tweeners[0].Play (false);
                    tweeners[0].onFinished = tween =>
                    {
                        BaseManager <CoroutineManager>.Instance.Init (delegate()
                        {
                            blockInputGOs[0].SetActive (false);
                        }, 0.05f);
                        if (OnFadeOutFinish != null)
                        {
                            OnFadeOutFinish();
                        }
                    };
                }
                else
                {
                    // Stopping first makes a repeated call restart the delay rather than run two
                    // delayed fades.
                    StopCoroutine ("DelayFadeOutFirstLayer");
                    StartCoroutine ("DelayFadeOutFirstLayer");
                }
                break;
			
            case BlockLayer.Second:
                tweeners[1].onFinished = null;
                tweeners[1].Play (false);
                // The callback is cleared before the reverse play and set after it, so only this
                // handler reacts to the end of this tween.
                tweeners[1].onFinished = tween =>
                {
                    blockInputGOs[1].SetActive (false);
                };
                break;
			
            default:
                break;
        }
    }
	
    /// <summary>
    /// Resets the calendar time when a CalendarManager exists, then fades the last dimmed layer.
    /// </summary>
    public void FadeOut ()
    {
        if (BaseManager <CalendarManager>.Instance != null)
        {
            BaseManager <CalendarManager>.Instance.ResetTime ();
        }
        FadeOut (lastLayer);
        // Stepping back to First makes a Second fade followed by another call fade the first
        // layer. For example, DimBackground(First), DimBackground(Second), FadeOut(), FadeOut()
        // fades layer 1 and then layer 0. After a First fade lastLayer stays First.
        if (lastLayer == BlockLayer.Second)
        {
            lastLayer = BlockLayer.First;
        }
    }
	
    public void BackToNormal ()
    {
        FadeOut ();
    }
    
    /// <summary>
    /// Only stores the darkness index; CallDimFunction applies it.
    /// </summary>
    public void ControlDarkness(int iDarkness) 
	{
    	dimBackground.GetComponent<DimBackground>().iColorDarkness = iDarkness;
    }
	
	public void ImmediateEffect(bool isImmediate) 
	{
    	dimBackground.GetComponent<DimBackground>().isImmediateEffect = isImmediate;
    }
	
	public void CallDimFunction() 
	{
    	dimBackground.GetComponent<DimBackground>().DimControl();
    }
}
