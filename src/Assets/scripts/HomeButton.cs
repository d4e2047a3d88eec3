/*
 * Leaves play for the Main scene. It clears the interstitial ad when HadAd is 0, zeroes the revive
 * and double flags, restores time, and restarts music with mainmenuClip.
 */
using UnityEngine;

//点击回到主菜单
public class HomeButton : MonoBehaviour {

	//定义一个AudioClip
	public AudioClip buttonClip;
	//定义一个AudioClip
	public AudioClip mainmenuClip;
	
	private void OnClick(){
		if(PlayerPrefs.GetInt("HadAd") == 0){
			DMUnityManager.DomobRemoveInterstitialsAd("Interstitial");
		}
		PlayerPrefs.SetInt("reviveOnce",0);
		PlayerPrefs.SetInt("doubleScore",0);
		PlayerPrefs.SetInt("doubleCoin",0);
		//播放按钮声音
		PlayUIAudio.PlayUISound(buttonClip);
		//恢复时间流逝
		Time.timeScale = 1;
		// Needed because pausing sets AudioListener.volume to 0.
		AudioListener.volume = 1;
		Application.LoadLevel("Main");

		//换BGM
		Data.GetData().GetComponent<AudioSource>().clip = mainmenuClip;
		Data.GetData().GetComponent<AudioSource>().Play();
	}
}
