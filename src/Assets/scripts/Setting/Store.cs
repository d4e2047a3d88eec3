/*
 * Remembers the scene it was loaded in. On click it opens the Store scene and saves that name as
 * previousScene.
 */
using UnityEngine;

public class Store : MonoBehaviour {
	
	public AudioClip storeClip;
	string previousScene;
	
	void Awake () 
	{
		previousScene = Application.loadedLevelName;
	}
	
	void OnClick()
	{
		PlayUIAudio.PlayUISound(storeClip);
		Application.LoadLevel("Store");
		PlayerPrefs.SetString("previousScene", previousScene);
	}
}
