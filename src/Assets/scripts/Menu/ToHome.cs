/*
 * Loads the Waiting scene on click. When "HadAd" is 0, it first calls the interstitial removal.
 */
using UnityEngine;

public class ToHome : MonoBehaviour {
	public AudioClip buttonClip;
	
	void OnClick() {
		if (PlayerPrefs.GetInt("HadAd") == 0)
		DMUnityManager.DomobRemoveInterstitialsAd("Interstitial");
		PlayUIAudio.PlayUISound(buttonClip);
		Application.LoadLevel("Waiting");
	}
}
