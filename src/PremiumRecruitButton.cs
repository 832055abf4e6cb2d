/*
 * Opens the premium shop for one unit: a click sets the shop's unitEnum, activates the shop and
 * hides the parent panel at frame end, and a tap-down plays a click sound.
 */
using System.Collections;
using UnityEngine;

public class PremiumRecruitButton : MonoBehaviour {
    public GameObject parent;
    public GameObject premiumShop;
    public UnitEnum unitEnum = UnitEnum.Dragoon;
    private SoundManager _soundManager = SoundManager.GetInstance();

    private void OnPress(bool isTapDown) {
        if(isTapDown)
            _soundManager.PlayClicked();
    }
    private void OnClick()
    {
        // This is set before activating the shop, because the shop's OnEnable runs Init, which
        // reads unitEnum.
        premiumShop.GetComponent<PremiumShopManager>().unitEnum = unitEnum;
        premiumShop.SetActive(true);
        StartCoroutine(SetActiveDelay());
    }

    private IEnumerator SetActiveDelay()
    {
        yield return new WaitForEndOfFrame();
        parent.SetActive(false);
    }
}
