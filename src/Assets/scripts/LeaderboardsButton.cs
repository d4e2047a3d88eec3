using UnityEngine;

//排行榜菜单按钮的点击事件
public class LeaderboardsButton : MonoBehaviour {

	//定义一个AudioClip
	public AudioClip buttonClip;
	//定义一个任务菜单物体
	public GameObject missionPanel;
	//定义一个好友排行榜
	public GameObject gamecenter;
	//定义一个奖杯菜单物体
	public GameObject mission;
	//定义一个排行榜菜单物体
	public GameObject leaderboards;

	//按钮点击事件
	private void OnClick(){
		//播放按钮声音
		PlayUIAudio.PlayUISound(buttonClip);
		//关闭任务菜单物体
		missionPanel.SetActive(false);
		//关闭奖杯菜单物体
		mission.SetActive(false);
		//打开排行榜物体
		leaderboards.SetActive(true);
		//打开好友排行榜
		gamecenter.SetActive(true);
	}
	
}
