/*
 * On click, covers the screen with the back screen and loading indicator, then asks the StoreKit
 * binding to restore completed transactions.
 */
using UnityEngine;

public class ReStore : MonoBehaviour {
	public AudioClip buttonClip;
	public GameObject backScreen;
	public GameObject loading;
	
	void OnClick () {
		PlayUIAudio.PlayUISound(buttonClip);
		backScreen.SetActive(true);
		loading.SetActive(true);
		// BackScreen = 1 makes SetBackScreen show the overlay again when a scene starts.
		PlayerPrefs.SetInt("BackScreen",1);
		PlayerPrefs.SetInt("ReStore",0);
		StoreKitBinding.restoreCompletedTransactions();
	}
}
