/*
 * Cancel button on the buy-rune panel: plays a sound and hides the panel itself, the backdrop two
 * levels above it and the rune message, leaving coins and rune counts unchanged.
 */
using UnityEngine;

public class BuyRuneCancel : MonoBehaviour {
	/// <summary>
    /// 关闭按钮声音
    /// </summary>
    public AudioClip cancelClip;

	private GameObject back;
	private GameObject getRune;
	private GameObject runeMessage;

	// Use this for initialization
	void Start () {
		runeMessage = transform.parent.parent.FindChild ("BottomRuneMessage").gameObject;
		getRune = transform.parent.gameObject;
		back = getRune.transform.parent.parent.FindChild("BackScreen").gameObject;
	}
	
	void OnClick()
    {
		PlayUIAudio.PlayUISound(cancelClip);

		getRune.SetActive(false);
		back.SetActive(false);
		runeMessage.SetActive(false);
		
    }
}
