/*
 * Pauses gameplay on a click or when the application pauses. It mutes the listener, sets
 * Time.timeScale to 0, shows the Pause panel with its scale tween and the BlackScreen overlay, and
 * sets the hero animator's isPause. Start must run first, since it finds these UI objects by tag
 * and name.
 */
using UnityEngine;

//点击按钮暂停游戏
public class PauseButton : MonoBehaviour {

	//定义一个点击按钮声音
	public AudioClip pauseClip;
	//定义 双倍宝石文字动画组件
	public TweenTransform doubleCoins;
	//定义 双倍积分文字动画组件
	public TweenTransform doublescore;
	//定义得分文字动画组件
	public TweenTransform scoreUp;
	//定义一个暂停界面物体
	private GameObject pause;
	//定义一个暂停游戏界面物体
	private GameObject pauseBack;
	//定义一个动画组件
	private TweenScale ts;
	//定义主设置物体
	private GameObject setmenu;
	private GameObject skip;
	
	void Start(){
		//初始化暂停物体
		pause = GameObject.FindGameObjectWithTag("UI_Root").transform.FindChild("Pause").gameObject;
		//初始化暂停游戏界面物体
		pauseBack = GameObject.FindGameObjectWithTag("UI_Root").transform.FindChild("BlackScreen").gameObject;
		//初始化主设置物体
		setmenu = GameObject.FindGameObjectWithTag("UI_Root").transform.FindChild("SetMenu").gameObject;
		//得到动画组件
		ts = pause.GetComponent<TweenScale>();
		skip = transform.parent.parent.FindChild("ResurgenceSKIP").gameObject;
	}
	
	//执行点击事件
	private void OnClick(){
		//暂停时把声音变为0
		AudioListener.volume = 0f;
		//播放点击按钮声音
		PlayUIAudio.PlayUISound(pauseClip);
		//时间停止 
		Time.timeScale = 0;
		
		pause.SetActive(true);
		//暂停动画组件执行动画
		ts.Play();
		//执行等待动作
		GarenControl.GetGarenControl().anim.SetBool("isPause",true);
		//打开暂停游戏界面
		pauseBack.SetActive(true);
	}
	
	void OnApplicationPause(){
		// Auto-pause needs Start to have run (pause set), no SetMenu found at Start,
		// ResurgenceSKIP hidden, and no Map_Begin object in the scene.
		if(pause != null && setmenu == null && !skip.activeInHierarchy && GameObject.Find("Map_Begin") == null){
			AudioListener.volume = 0f;
			//时间停止 
			Time.timeScale = 0;
			
			pause.SetActive(true);
			//暂停动画组件执行动画
			ts.Play();
			//打开暂停游戏界面
			pauseBack.SetActive(true);
			GarenControl.GetGarenControl().anim.SetBool("isPause",true);
		}
	}
	
	/// <summary>
	/// Invoke runs on scaled time, so these 5-second delays stall while timeScale is 0. The double
	/// banners retract only when their PlayerPrefs flag is 1.
	/// </summary>
	public void DoublePlayBack(){
		if(PlayerPrefs.GetInt("doubleScore") == 1){
			Invoke("DoubleScorePlayBack",5);
		}
		if(PlayerPrefs.GetInt("doubleCoin") == 1){
			Invoke("DoubleCoinsPlayBack",5);
		}
		Invoke("ScoreUpPlayBack",5);
	}
	void DoubleCoinsPlayBack(){
		doubleCoins.PlayReverse();
	}
	void DoubleScorePlayBack(){
		doublescore.PlayReverse();
	}
	void ScoreUpPlayBack(){
		scoreUp.PlayReverse();
	}
}
