/*
 * Restarts play by reloading Main. It clears the interstitial ad when HadAd is 0, restores time
 * and volume, sets Replay to 1, and zeroes the revive and double flags.
 */
using UnityEngine;

//再玩一次按钮点击事件
public class ReplayButton : MonoBehaviour {
	
	//定义一个AudioClip
	public AudioClip buttonClip;

	void OnClick(){
		if(PlayerPrefs.GetInt("HadAd") == 0){
			DMUnityManager.DomobRemoveInterstitialsAd("Interstitial");
		}
		PlayUIAudio.PlayUISound(buttonClip);
		//恢复时间流逝
		Time.timeScale = 1;
		AudioListener.volume = 1;
		//记录重玩一次(用于判断初始化地图时不删除地图块)
		PlayerPrefs.SetInt("Replay",1);
		//再玩一次游戏后复活一次道具状态改为null
		PlayerPrefs.SetInt("reviveOnce",0);
		PlayerPrefs.SetInt("doubleScore",0);
		PlayerPrefs.SetInt("doubleCoin",0);
		//重新开始游戏map_begin
		Application.LoadLevel("Main");
	}
}
