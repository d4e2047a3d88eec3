/*
 * Closes a prop content panel by playing a sound and scaling its object to zero.
 */
using UnityEngine;

public class BackPropContent : MonoBehaviour {

	/// <summary>
    /// 关闭按钮声音
    /// </summary>
    public AudioClip closeClip;
	
	void OnClick()
    {
        PlayUIAudio.PlayUISound(closeClip);
		transform.localScale = new Vector3(0, 0, 0);

	}
}
