/*
 * Button that deducts a kurestal, gold and TP cost when clicked. Init sets the cost and enables
 * the collider only when every balance covers its cost.
 */
using UnityEngine;

public class ConsumeResourcesButton : MonoBehaviour
{
	private int kurestalConsume;
	private int goldConsume;
	private int tpConsume;
	
	private void OnClick()
	{
		GoldManager.instance.DeductGold(goldConsume);
		
		GoldManager.instance.DeductKurestal(kurestalConsume);
		
		GoldManager.instance.DeductTP(tpConsume);
	}
	
	public void Init(int kurestal, int gold, int tp)
	{
		kurestalConsume = kurestal;
		goldConsume = gold;
		tpConsume = tp;
		
		// A shortfall in any one resource disables the button. With 100 gold and a gold cost of
		// 150, the collider is off whatever the other balances are.
		if(GoldManager.Gold < goldConsume)
		{
			collider.enabled = false;
		}
		else if(GoldManager.iKurestal < kurestalConsume)
		{
			collider.enabled = false;
		}
		else if(GoldManager.iTP < tpConsume)
		{
			collider.enabled = false;
		}
		else
		{
			collider.enabled = true;
		}
	}
	
	public void Disable()
	{
		collider.enabled = false;
	}
}
