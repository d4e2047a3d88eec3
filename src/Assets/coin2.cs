/*
 * Starts a coin purchase: it plays a sound, shows a backdrop and a loading indicator, sets the
 * BackScreen flag to 1, then asks StoreKit for one unit.
 */
using UnityEngine;

public class coin2 : MonoBehaviour {
	
	public AudioClip buyClip;
	public GameObject backScreen;
	public GameObject loading;
	
	private void OnClick()
    {
        PlayUIAudio.PlayUISound(buyClip);
        backScreen.SetActive(true);
        loading.SetActive(true);
        PlayerPrefs.SetInt("BackScreen", 1);
        StoreKitBinding.purchaseProduct("com.example.garenrun.Coin2", 1);
    }
}
