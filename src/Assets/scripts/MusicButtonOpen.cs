/*
 * Turns background music on by enabling the shared music AudioSource and storing MusicButton as 1.
 * Start checks this toggle only when 1 is saved.
 */
using UnityEngine;

//关闭声音按钮点击事件
public class MusicButtonOpen : MonoBehaviour {
	//定义一个AudioClip
	public AudioClip QbuttonClip;
	// Use this for initialization
	void Start () {
		if(PlayerPrefs.GetInt("MusicButton") == 1){
			GetComponent<UIToggle>().value = true;
		}
	}
	
	void OnClick(){
		PlayUIAudio.PlayUISound(QbuttonClip);
		Data.GetData().GetComponent<AudioSource>().enabled = true;
		PlayerPrefs.SetInt("MusicButton",1);
	}
}
