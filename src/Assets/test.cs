/*
 * Closes the purchase overlay when tapped, but only while the BackScreen flag is 0. It destroys
 * every PopBan-tagged object, hides itself and the loading sibling, and refreshes the coin label.
 * It then greys out each of three one-time purchases whose saved flag is 1.
 */
using UnityEngine;

public class test : MonoBehaviour {
	
    public Transform doubleCoin;
    public Transform newplayer;
    public Transform removeAd;
    
	void OnClick()
	{
        // coin2 sets this flag to 1 when a purchase starts, so taps made while it is 1 do nothing.
        if (PlayerPrefs.GetInt("BackScreen") == 0)
        {
            GameObject[] objects = GameObject.FindGameObjectsWithTag("PopBan");
            if (objects != null)
            {
                foreach (GameObject go in objects)
                {
                    Destroy(go);
                }
            }
            gameObject.SetActive(false);
            transform.parent.FindChild("loading").gameObject.SetActive(false);
            transform.parent.FindChild("Window").FindChild("Top").FindChild("myMoney").FindChild("Getmoney").GetComponent<MoneyLabel>().ChangeCoinTest();
            // A bought item has its click collider turned off, its sprite swapped to button_pay3
            // and its price hidden, so it no longer takes clicks.
            if (PlayerPrefs.GetInt("CoinStoreDoubleCoin") == 1)
            {
                doubleCoin.GetComponent<BoxCollider>().enabled = false;
                doubleCoin.GetComponent<UISprite>().spriteName = "button_pay3";
                doubleCoin.FindChild("money").gameObject.SetActive(false);
            }
            if (PlayerPrefs.GetInt("NewPlayerBag") == 1)
            {
                newplayer.GetComponent<BoxCollider>().enabled = false;
                newplayer.GetComponent<UISprite>().spriteName = "button_pay3";
                newplayer.FindChild("money").gameObject.SetActive(false);
            }
            if (PlayerPrefs.GetInt("HadAd") == 1)
            {
                removeAd.GetComponent<BoxCollider>().enabled = false;
                removeAd.GetComponent<UISprite>().spriteName = "button_pay3";
                removeAd.FindChild("money").gameObject.SetActive(false);
            }
        }

	}
}
