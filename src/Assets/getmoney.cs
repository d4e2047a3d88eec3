/*
 * Plays a button sound, then loads the CoinStore scene.
 */
using UnityEngine;

public class getmoney : MonoBehaviour {
	
	public AudioClip buttonClip;
	
	void OnClick()
	{
	    PlayUIAudio.PlayUISound(buttonClip);
		Application.LoadLevel("CoinStore");
	}
	
}
