using UnityEngine;

//任务排行榜按钮的点击事件
public class MIssionButton : MonoBehaviour {

	//定义一个AudioClip
	public AudioClip buttonClip;
	//定义一个任务菜单
	public GameObject missionPanel;
	//定义一个奖杯菜单
	public GameObject mission;
	//定义一个排行榜菜单
	public GameObject leaderboards;
	//定义一个好友排行榜
	public GameObject gamecenter;
	
	
	//点击按钮事件
	private void OnClick(){
		//播放按钮声音
		PlayUIAudio.PlayUISound(buttonClip);
		//打开任务奖杯菜单
		mission.SetActive(true);
		//关闭排行榜菜单
		leaderboards.SetActive(false);
		//打开任务菜单
		missionPanel.SetActive(true);
		//关闭排行榜好友菜单
		gamecenter.SetActive(false);
	}
}
