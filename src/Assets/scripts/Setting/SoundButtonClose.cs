/*
 * The sound-off option starts checked when the stored SoundButton value is 0, which is also what
 * GetInt returns when nothing is saved. A click stores 0 and notifies the parent's AudioSubject
 * with true.
 */
using UnityEngine;

public class SoundButtonClose : MonoBehaviour {
	
	public AudioClip QbuttonClip;
	
	private AudioSubject audioSubject;
	
	// Use this for initialization
	void Start () 
	{
		if(PlayerPrefs.GetInt("SoundButton") == 0)
			GetComponent<UIToggle>().value = true;
		
		audioSubject = transform.parent.GetComponent<AudioSubject>();
	}
	
	
	void OnClick()
	{
		PlayUIAudio.PlayUISound(QbuttonClip);
		
		PlayerPrefs.SetInt("SoundButton",0);
		audioSubject.NotifyObserver(true);//not on , it is off 
		
		
	}

	
}
