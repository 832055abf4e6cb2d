/*
 * Tweens this object's colour to one of three preset dim colours, chosen by iColorDarkness. The
 * tween is instant when isImmediateEffect is set and one second long otherwise, and the block
 * input controller sets both fields before calling DimControl.
 */
using UnityEngine;

public class DimBackground : MonoBehaviour
{

	private Color dimColor = new Color(0.2f, 0.3f, 0.4f, 0.5f);
	private Color dimColor2 = new Color(0.2f, 0.3f, 0.4f, 0.8f); 
	private Color dimColor3 = new Color(0.0f, 0.0f, 0.0f, 0.0f); 
	
    public int iColorDarkness;
    public bool isImmediateEffect;

	private float fTween;
	float[] fTweeningDuration = new float[] { 
	    0, 1f}
	;
	
    public void DimControl() {
		
		if (isImmediateEffect)
			fTween = fTweeningDuration[0];
		else
			fTween = fTweeningDuration[1];
		
        // 0 selects the bluish tint at alpha 0.5 and 1 the same tint at alpha 0.8. 2 selects fully
        // transparent black, and any other value falls back to case 0.
        switch (iColorDarkness) {
			case 0:
				TweenColor.Begin(gameObject, fTween, dimColor);
				break;
			case 1:
				TweenColor.Begin(gameObject, fTween, dimColor2);
				break;
			case 2:
				TweenColor.Begin(gameObject, fTween, dimColor3);
				break;
			default:
				TweenColor.Begin(gameObject, fTween, dimColor);
				break;
		}
    }
	void OnDisable()
	{
		// Fades to transparent black over one second whenever the object is disabled.
		TweenColor.Begin(gameObject, 1f, new Color(0,0,0,0));
	}
}
