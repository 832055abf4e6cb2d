/*
 * Swaps a tab's background sprite and sizes it between an idle and a selected look as the pointer
 * hovers, presses and releases. On the first Update after each enable, only the width is applied
 * and the current height is kept. Hover and release then choose the sprite and height from
 * isSelected, while press-down always shows the selected look. The width is 192 only for the
 * object named "Unit5" when RecruitmentListControl's enableUnit5_192 flag is on; otherwise it is
 * 191.
 */
using UnityEngine;

public class ImageButtonControl : MonoBehaviour
{
	public bool isSelected;
	//An Image button UIWidget!
	UISprite spriteUnitNameTab;

	bool isInit;
	float fWidthNormal = 191f;
	float fWidthUnit5 = 192f;
	float fHeigthIdle = 46f;
	float fHeigthSelected = 49f;
	float fHeight = 46f;

	/// <summary>
	/// Index 0 is the selected sprite and index 1 the idle one; every method that picks a sprite
	/// depends on this order.
	/// </summary>
	string[] buttonSprite = {"ui_recruitTab_selected_3x3x3_W191","ui_recruitTab_idle_5x5x5_W191"};
	string btnSpriteName = string.Empty;

	void Start () {
		spriteUnitNameTab = transform.Find ("Background").GetComponent<UISprite> ();
	}
	
	void OnEnable () {
		// Clearing the flag makes the width be applied again on the first Update after each
		// re-enable.
		isInit = false;
	}
	
	void Update () {
		if(!isInit){
			isInit = true;
			ForceScale(true);
		}
	}
	
	void OnHover(bool isOver){
		ForceScale(false);
	}
	
	void OnPress(bool isDown){
		if(isDown){
			ChangeSpriteIdleToSelected();
		}else{
			ForceScale(false);
		}
	}
	
	/// <summary>
	/// Stores the sprite name and height only; nothing is shown until ChangeSprite runs on a later
	/// hover or release.
	/// </summary>
	public void SetState()
	{
		if(!isSelected)
		{
			btnSpriteName = buttonSprite[1];
			fHeight = fHeigthIdle;
		}
		else
		{
			btnSpriteName = buttonSprite[0];
			fHeight = fHeigthSelected;
		}
	}
	
	void ForceScale(bool init){
		if(init)
		{
			// With init true, only the x-scale changes and the y-scale is kept as it is.
			if(RecruitmentListControl.instance.enableUnit5_192)
			{
				if(name != "Unit5")
				{
					spriteUnitNameTab.transform.localScale = new Vector3(fWidthNormal, spriteUnitNameTab.transform.localScale.y, 1f);
				}
				else
				{
					spriteUnitNameTab.transform.localScale = new Vector3(fWidthUnit5, spriteUnitNameTab.transform.localScale.y, 1f);
				}
			}
			else
			{
				spriteUnitNameTab.transform.localScale = new Vector3(fWidthNormal, spriteUnitNameTab.transform.localScale.y, 1f);
			}
		}
		else
		{
			if(!isSelected)
			{
				btnSpriteName = buttonSprite[1];
				fHeight = fHeigthIdle;
			}
			else
			{
				btnSpriteName = buttonSprite[0];
				fHeight = fHeigthSelected;
			}
			
			ChangeSprite();
		}
		
	}
	
	void ChangeSprite()
	{
		if(RecruitmentListControl.instance.enableUnit5_192)
		{
			if(name != "Unit5")
			{
				spriteUnitNameTab.transform.localScale = new Vector3(fWidthNormal, fHeight, 1f);
			}
			else
			{
				spriteUnitNameTab.transform.localScale = new Vector3(fWidthUnit5, fHeight, 1f);
			}
		}
		else
		{
			spriteUnitNameTab.transform.localScale = new Vector3(fWidthNormal, fHeight, 1f);	
		}
		
		spriteUnitNameTab.spriteName = btnSpriteName;
	}
	
	void ChangeSpriteIdleToSelected()
	{
		btnSpriteName = buttonSprite[0];
		fHeight = fHeigthSelected;
		ChangeSprite();	
	}
}
