/*
 * Cancel button on the buy-prop panel: plays a sound and hides both its parent panel and the
 * sibling backdrop found in Start.
 */
using UnityEngine;

public class BuyPropPanelCancel : MonoBehaviour {
	/// <summary>
    /// 关闭按钮声音
    /// </summary>
    public AudioClip cancelClip;

	private GameObject buyProp;
	private GameObject back;
	// Use this for initialization
	void Start () {
		back = transform.parent.parent.FindChild("BackScreen").gameObject;
		buyProp = transform.parent.gameObject;
	}

	void OnClick()
    {
		PlayUIAudio.PlayUISound(cancelClip);
		buyProp.SetActive(false);
		back.SetActive(false);
    }
}
