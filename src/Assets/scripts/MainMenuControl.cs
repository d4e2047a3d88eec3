/*
 * Plays startSceneClip when this object sits at local x exactly 0, otherwise closeClip.
 */
using UnityEngine;

//主菜单点击开始音乐和返回主菜单音乐
public class MainMenuControl : MonoBehaviour {

	public AudioClip startSceneClip ;
	public AudioClip  closeClip ;


	void OnClick(){
		if(transform.localPosition.x == 0)
			PlayUIAudio.PlayUISound(startSceneClip);
		else
			PlayUIAudio.PlayUISound(closeClip);
	}
}
