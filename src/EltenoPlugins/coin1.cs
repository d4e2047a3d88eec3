/*
 * OnClick plays buyClip, shows backScreen and loading, saves BackScreen as 1 in PlayerPrefs, then
 * requests one Coin1 purchase through StoreKitBinding.
 */
using UnityEngine;

public class coin1 : MonoBehaviour {

	public AudioClip buyClip;
	public GameObject backScreen;
	public GameObject loading;

	void OnClick()
	{
		PlayUIAudio.PlayUISound(buyClip);
		backScreen.SetActive(true);
		loading.SetActive(true);
		PlayerPrefs.SetInt("BackScreen", 1);
		StoreKitBinding.purchaseProduct("com.dmg.garenrun.Coin1", 1); //coin1
	}
}
