/*
 * Clicks one to seven only count up; the eighth adds 20000 gold and 500 Kurestal, refills TP and
 * resets the count.
 */
using UnityEngine;

public class GoldBooster : MonoBehaviour
{
    private GoldManager _goldManager;
    private int iClickCount;

	// Use this for initialization
	void Start ()
    {
        _goldManager = GoldManager.instance;
	}

    void OnClick()
    {
        if (iClickCount < 7)
        {
            iClickCount++;
        }
        else
        {
            _goldManager.UpdateGold(20000);
            _goldManager.UpdateKurestal(500);
            _goldManager.refreshTP();
            
            iClickCount = 0;          
        }
    }

}
