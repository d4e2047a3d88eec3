/*
 * On click, clears the interstitial ad when HadAd is 0, unpauses time, loads the Main scene and
 * restarts the shared music source with mainmenuClip.
 */
using UnityEngine;

//开始按钮点击事件
public class GameStartButton : MonoBehaviour {

	//定义一个AudioClip
	public AudioClip buttonClip;
	//定义一个AudioClip
	public AudioClip mainmenuClip;
	
	private void OnClick(){
		if(PlayerPrefs.GetInt("HadAd") == 0){
			DMUnityManager.DomobRemoveInterstitialsAd("Interstitial");
		}
		//播放按钮声音
		PlayUIAudio.PlayUISound(buttonClip);
		//恢复时间流逝
		Time.timeScale = 1;
		Application.LoadLevel("Main");

		//换BGM
		Data.GetData().GetComponent<AudioSource>().clip = mainmenuClip;
		Data.GetData().GetComponent<AudioSource>().Play();
		
		
	}
}
