/*
 * Turns background music off by disabling the shared music AudioSource and storing MusicButton as
 * 0. Start checks this toggle for 0, which includes a never-saved key.
 */
using UnityEngine;

//打开声音按钮点击事件
public class MusicButtonClose : MonoBehaviour {
	//定义一个AudioClip
	public AudioClip QbuttonClip;
	// Use this for initialization
	void Start () {
		if(PlayerPrefs.GetInt("MusicButton") == 0){
			GetComponent<UIToggle>().value = true;
		}
	}
	
	void OnClick(){
		PlayUIAudio.PlayUISound(QbuttonClip);
		Data.GetData().GetComponent<AudioSource>().enabled = false;
		PlayerPrefs.SetInt("MusicButton",0);
	}
}
