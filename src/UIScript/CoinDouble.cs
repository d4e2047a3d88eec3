/*
 * Double-coin button in the coin store. When "CoinStoreDoubleCoin" is 1, the button is shown as
 * bought and its collider is disabled; otherwise a click shows the backdrop and loading objects
 * and requests the in-app purchase.
 */
using UnityEngine;

public class CoinDouble : MonoBehaviour
{

    /// <summary>
    /// 购买按钮声音
    /// </summary>
    public AudioClip buyClip;

    public GameObject backScreen;
    public GameObject loading;

    void Start()
    {
        if (PlayerPrefs.GetInt("CoinStoreDoubleCoin") == 1)
        {
            GetComponent<BoxCollider>().enabled = false;
            GetComponent<UISprite>().spriteName = "button_pay3";
            transform.FindChild("money").gameObject.SetActive(false);
        }
    }

    void OnClick()
    {

        // GetInt returns 0 for an unset key, so a player who never bought falls into the purchase
        // branch.
        if (PlayerPrefs.GetInt("CoinStoreDoubleCoin") == 0)
        {

            PlayUIAudio.PlayUISound(buyClip);
            backScreen.SetActive(true);
            loading.SetActive(true);
            PlayerPrefs.SetInt("BackScreen", 1);
            //去商店购买	
           StoreKitBinding.purchaseProduct("com.brarivel.garenrun.doubleCoin", 1);
        }
        else
        {
            GetComponent<BoxCollider>().enabled = false;
            GetComponent<UISprite>().spriteName = "button_pay3";
            transform.FindChild("money").gameObject.SetActive(false);
        }
    }
}
