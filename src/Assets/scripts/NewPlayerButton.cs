using UnityEngine;

//新手教程按钮点击事件
public class NewPlayerButton : MonoBehaviour {
	//定义一个AudioClip
	public AudioClip buttonClip;
	//定义一个前景物体
	public GameObject foreground;
	//定义一个地图物体
	public GameObject mapbegin;
	//定义一个Q按钮左手
	public GameObject qbutton;
	//定义一个Q按钮右手
	public GameObject qbuttonL;
	//定义一个跳跃按钮左手
	public GameObject jbutton;
	//定义一个跳跃按钮右手
	public GameObject jbuttonL;
	//定义一个黑屏界面
	public GameObject blackscreen;
	//定义地图出场脚本
	public Start_In startin;
	//定义跳跃按钮碰撞盒
	public BoxCollider jump;
	//定义QUI按钮碰撞盒
	public BoxCollider qbuttoncoll;
	//定义火箭道具按钮碰撞盒
	public BoxCollider barbutton;
	//定义暂停按钮物体
	public GameObject pauseButton;
	//定义新手教程对话动画
	public TweenAlpha newPlayerSay;
	//定义怒气值脚本
	public FeverBar feverbar;
	
	//判断是否为首次游戏
	void Start () {
		if(PlayerPrefs.GetInt("FirstPlay") == 0){
			PlayNewMap();
			PlayerPrefs.SetInt("FirstPlay",1);
		}
	}
	
	//点击开始新手教程
	void OnClick(){
		PlayNewMap();
	}
	
	void PlayNewMap(){
		//播放按钮声音
		PlayUIAudio.PlayUISound(buttonClip);
		//关闭暂停按钮
		pauseButton.SetActive(false);
		//关闭跳跃碰撞
		jump.enabled = false;
		//关闭Q按钮碰撞
		qbuttoncoll.enabled = false;
		//关闭火箭道具按钮碰撞
		barbutton.enabled = false;
		//关闭背景
		foreground.SetActive(false);
		//打开新手教程物体
		mapbegin.SetActive(true);
		//关闭游戏开始时的黑屏界面
		blackscreen.SetActive(false);
		//怒气值开始充满并且保存新手值
		feverbar.ISNewPlayer();
		//Q接钮的缩放大小为0
		qbutton.transform.localScale = new Vector3(0,0,1);
		//Q按钮左手大小为0
		qbuttonL.transform.localScale = new Vector3(0,0,1);
		//跳跃按钮（左手）大小为0
		jbuttonL.transform.localScale = new Vector3(0,0,1);
		//跳跃按钮大小为0
		jbutton.transform.localScale = new Vector3(0,0,1);
		//新手练习内容1
		newPlayerSay.transform.FindChild("Content").GetComponent<UISprite>().spriteName = "tt01";
		//播放提醒动画
		newPlayerSay.PlayForward();
		//保存不是第一次游戏
		PlayerPrefs.SetInt("FirstPlay" , 0);
		//开始播放新建教程
		startin.Run();
	}
}
