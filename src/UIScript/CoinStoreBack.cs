/*
 * Back button of the coin store: plays a sound and loads the Store scene.
 */
using UnityEngine;

public class CoinStoreBack : MonoBehaviour {

	/// <summary>
    /// 返回按钮声音
    /// </summary>
    public AudioClip buttonClip;
	
	void OnClick () {
		PlayUIAudio.PlayUISound(buttonClip);
		Application.LoadLevel ("Store");
	}
}
