/*
 * On click, shows a prop's description: the Back object is scaled to full size and the content
 * sprite becomes this button's sprite name plus "Content".
 */
using UnityEngine;

public class ShowPropContent : MonoBehaviour {
	public AudioClip propClip;
	private UISprite content;
	private Transform back;
	void Start () {
		// The content path is fixed relative to the fourth ancestor.
		content = transform.parent.parent.parent.parent.FindChild("PropContent").FindChild("contentBG").FindChild("content").GetComponent<UISprite>();
		back = content.transform.parent.parent.FindChild("Back");
	}
	void OnClick()
	{
		PlayUIAudio.PlayUISound(propClip);
		back.localScale = new Vector3(1f,1f,1f);
		content.spriteName = transform.GetComponent<UISprite>().spriteName+"Content";
	}
}
