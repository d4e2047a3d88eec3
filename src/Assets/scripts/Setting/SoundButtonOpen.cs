/*
 * The sound-on option mirrors SoundButtonClose: it starts checked only when SoundButton is 1, and
 * a click stores 1 and notifies the parent's AudioSubject with false.
 */
using UnityEngine;

public class SoundButtonOpen : MonoBehaviour {
	
	public AudioClip QbuttonClip;
	
	AudioSubject audioSubject;
	
	// Use this for initialization
	void Start () 
	{
		if(PlayerPrefs.GetInt("SoundButton") == 1)
			GetComponent<UIToggle>().value = true;
		
		audioSubject = transform.parent.GetComponent<AudioSubject>();
	}
	
	
	void OnClick()
	{
		PlayUIAudio.PlayUISound(QbuttonClip);
		
		PlayerPrefs.SetInt("SoundButton",1);
		
		audioSubject.NotifyObserver(false);//open audio
		
	}
	
}
