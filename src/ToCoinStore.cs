/*
 * Plays a click sound and loads the "CoinStore" scene.
 */
using UnityEngine;

public class ToCoinStore : MonoBehaviour {
	public AudioClip storeClip;

	void OnClick () {
		PlayUIAudio.PlayUISound(storeClip);
		Application.LoadLevel("CoinStore");
	}
}
