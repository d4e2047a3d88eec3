/*
 * Restarts play. The tutorial hand is shown after each ten seconds. A click sets the "Replay" pref
 * and loads the Waiting scene.
 */
using UnityEngine;

public class PlayAgain : MonoBehaviour {
	public AudioClip buttonClip;
	GameObject hand;
	float mytime;

	void Start () {
		hand = transform.parent.FindChild("Tutorailhand").gameObject;
		mytime = 0;
	}

	void Update () {
		mytime += Time.deltaTime;
		if (mytime > 10f) {
			hand.SetActive (true);
			mytime = 0;
		}
	}

	void OnClick () {
		// GetInt reads 0 for a missing key, so the interstitial call also runs when "HadAd" was
		// never set.
		if (PlayerPrefs.GetInt("HadAd") == 0)
		DMUnityManager.DomobRemoveInterstitialsAd("Interstitial");
		PlayUIAudio.PlayUISound(buttonClip);
		PlayerPrefs.SetInt ("Replay", 1);
		Application.LoadLevel ("Waiting");
	}

}
