/*
 * Hearts buy button: plays a sound, shows backdrop and loading objects, sets the "BackScreen"
 * preference to 1, and requests an in-app purchase of one unit.
 */
using UnityEngine;

public class BuyMoreHearts : MonoBehaviour {

    /// <summary>
    /// 购买按钮声音
    /// </summary>
    public AudioClip buyClip;

    public GameObject backScreen;
    public GameObject loading;

    void OnClick()
    {
        PlayUIAudio.PlayUISound(buyClip);
        backScreen.SetActive(true);
        loading.SetActive(true);
        PlayerPrefs.SetInt("BackScreen", 1);
        //去商店购买
        StoreKitBinding.purchaseProduct("com.brarivel.garenrun.moreHearts", 1);
    }
}
