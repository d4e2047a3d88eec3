using UnityEngine;

public class PropTime : MonoBehaviour {

	//定义道具时间UISprite
	private UISprite proptime;
	//定义改变时间
	private float changetime;
	//定义流逝时间
	private float passtime;
	//定义道具是否开始计时
	private bool isStart;
	//定义动画组件
	private TweenAlpha parentTa;
	// Use this for initialization
	void Start () {
		//初始化道具时间UISprite
		proptime = GetComponent<UISprite>();
		parentTa = transform.parent.GetComponent<TweenAlpha>();
		//初始化改变时间
		changetime = 5;
		//初始化流逝时间
		passtime = 0;
		//初始化道具是否开始计时
		isStart = false;
	}
	
	// Update is called once per frame
	void Update () {
		//判断是否开始计时
		if(isStart){
			//累加流逝时间
			passtime += Time.deltaTime;
			//计算流逝时间与改变时间大小
			float timecount = passtime/changetime;
			//根据百分比计算道具UISprite的位置
			proptime.fillAmount = Mathf.Lerp(1,0,timecount);
			//当道具时间UISprite消失或者位置为0时 结束计时
			if(proptime.fillAmount == 0){
				//重新设置时间信息
				isStart = false;
				proptime.fillAmount = 1;
				//动画组件播放反向动画 隐藏
				parentTa.PlayReverse();
				passtime = 0;
			}
		}	
	}
	//吃到道具时方法
	public void GetProp(float tem){
		//设置开启时间
		isStart = true;
		proptime.fillAmount = 1;
		//初始化动画组件播放动画
		parentTa.PlayForward();
		//设置流逝时间
		passtime = 0;
		
		//设置改变时间
		changetime = tem;
	}
	//关闭道具时
	public void PropCancel(){
		isStart = false;
		proptime.fillAmount = 1;
		//隐藏  动画组件播放反向动画
		parentTa.PlayReverse();
		passtime = 0;
	}
}
