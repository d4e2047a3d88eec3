/*
 * On click, hides Q_Button and JumpButtonL by zero scale and shows Q_ButtonL and JumpButton at
 * full scale. It also points the player's CancelButtonCD at Q_ButtonL's cooldown child and saves
 * QButtonSet as 1.
 */
using UnityEngine;

//Q按钮显示在右边事件
public class QButtonSet1 : MonoBehaviour {
	//定义一个AudioClip
	public AudioClip QbuttonClip;
	//定义右侧激活脚本
	private Transform qset1;
	//定义左侧激活脚本
	private Transform qset2;
	//定义右侧跳跃按钮
	private Transform jset1;
	//定义左侧跳跃按钮
	private Transform jset2;
	//定义火箭道具按钮的事件脚本
	private CancelButtonCD cancelcd;
	// Use this for initialization
	void Start () {
		//设置cd
		cancelcd = GameObject.FindGameObjectWithTag("Player").transform.FindChild("Effect").GetComponent<CancelButtonCD>();
		//初始化左右按钮
		qset1 = transform.parent.parent.FindChild("PlayMenu").FindChild("Q_Button");
		// A missing PlayMenu throws here, but a missing button surfaces only on click.
		qset2 = transform.parent.parent.FindChild("PlayMenu").FindChild("Q_ButtonL");
		jset1 = transform.parent.parent.FindChild("PlayMenu").FindChild("JumpButton");
		jset2 = transform.parent.parent.FindChild("PlayMenu").FindChild("JumpButtonL");
		//判断是否已经按过这个按钮
		if(PlayerPrefs.GetInt("QButtonSet") == 1){
			// Only checks the toggle; the saved layout is not reapplied here.
			GetComponent<UIToggle>().value = true;
		}
	}
	//被点击之后事件
	void OnClick(){
		//播放点击声音
		PlayUIAudio.PlayUISound(QbuttonClip);
		//把Q按钮右侧关闭
		qset1.localScale = new Vector3(0,0,1);
		//打开Q按钮左侧
		qset2.localScale = new Vector3(1,1,1);
		//关闭左侧跳跃按钮
		jset2.localScale = new Vector3(0,0,1);
		//开启右侧跳跃按钮
		jset1.localScale = new Vector3(1,1,1);
	
		//设置cd按钮
		cancelcd.SetQButton(qset2.FindChild("ButtonQ_cd").gameObject);

		//保存已经按过这个按钮
		PlayerPrefs.SetInt("QButtonSet",1);
	}
}
