using UnityEngine;
using System.Collections;

public class GoOnButton : MonoBehaviour {

	//定义一个AudioClip
	public AudioClip buttonClip;
	//定义一个游戏暂停界面
	private GameObject pause;
	//定义一个用于变黑游戏界面
	private GameObject pauseBack;
	//定义修改缩放比动画组件
	private TweenScale ts;

	void Start(){
		//初始化暂停界面
		pause = GameObject.FindGameObjectWithTag("UI_Root").transform.FindChild("Pause").gameObject;
		pauseBack = GameObject.FindGameObjectWithTag("UI_Root").transform.FindChild("BlackScreen").gameObject;
		//得到动画组件
		ts = pause.GetComponent<TweenScale>();
	}
	
	//点击按钮事件 协程用于调用动画时间
	IEnumerator OnClick(){
		//取消暂停时的声音
		AudioListener.volume = 1;
		//取消等待动作
		GarenControl.GetGarenControl().anim.SetBool("isPause",false);
		//播放点击按钮声音
		PlayUIAudio.PlayUISound(buttonClip);
		//取消暂停条件
		Time.timeScale = 1f;
		//动画组件调用反向动画
		ts.PlayReverse();
		//等待 0.2秒
		yield return new WaitForSeconds(0.2f);
		//关闭 暂停游戏界面
		pause.SetActive(false);
		//关闭 让游戏界面变黑的界面
		pauseBack.SetActive(false);
	}
}
