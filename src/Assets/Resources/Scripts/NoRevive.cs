using UnityEngine;
using System.Collections;

public class NoRevive : MonoBehaviour {
	
	public AudioClip buttonClip;
	private TweenPosition tweenPosition;
	private TweenTransform skinTween;
	private TweenPosition smallResurgence;
	private Data data;
	private BoxCollider resurgenceColl;

	void Start () {
		
		this.tweenPosition = GameObject.FindGameObjectWithTag ("UI_Root").transform.FindChild ("Resurgence").GetComponent<TweenPosition> ();
		this.skinTween = GameObject.FindGameObjectWithTag ("UI_Root").transform.FindChild ("ResurgenceSKIP").FindChild ("Skip").GetComponent<TweenTransform> ();
		this.smallResurgence = GameObject.FindGameObjectWithTag ("UI_Root").transform.FindChild ("Resurgence").FindChild ("ResurgenceBG").FindChild ("ResurgenceSmallMain").GetComponent<TweenPosition> ();
		this.data = GameObject.FindGameObjectWithTag ("Data").GetComponent<Data> ();
		this.resurgenceColl = base.transform.parent.parent.FindChild ("Resurgence").FindChild ("ResurgenceBG").FindChild ("ResurgenceTime").GetComponent<BoxCollider> ();
	}
	
	IEnumerator OnClick(){
		//游戏数据
		
		data.SetGameO ();
		PlayUIAudio.PlayUISound (buttonClip);
		
		resurgenceColl.enabled = false;
		skinTween.PlayReverse ();
		
		yield return new WaitForSeconds(0.1f);
		
		//关闭复活界面
		
		smallResurgence.PlayReverse();
		
		yield return new WaitForSeconds(0.2f);
		
		//收起界面
		tweenPosition.PlayReverse ();
		
		yield return new WaitForSeconds(0.1f);

		if (data.GetDrawCoins () <= 0) {
            Application.LoadLevel("GameOver");
		} else {
			Data.GetData().GetComponent<AudioSource>().Stop();
            Application.LoadLevel("DrawCard");
		}

		resurgenceColl.enabled = true;
		
	}
}
