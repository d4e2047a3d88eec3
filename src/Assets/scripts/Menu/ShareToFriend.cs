/*
 * Shares the image at the path Share saved under "imgPath", sending it through Weixin to a chat
 * session.
 */
using UnityEngine;

public class ShareToFriend : MonoBehaviour {
	public AudioClip buttonClip;
	
	void OnClick () {		
		PlayUIAudio.PlayUISound(buttonClip);
		string imgPath0 = PlayerPrefs.GetString("imgPath");
		Weixin.instance.ShareWithImage(imgPath0, WXScene.WXSceneSession);
	}
}
