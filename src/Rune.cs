/*
 * A rune sitting in a slot, handled in two clicks: the first selects the slot, shows the rune's
 * message and dims the rune; the second removes it, adds one to the stock saved under its sprite
 * name and saves 0 under the slot's key. The selected slot is shared through the
 * "RuneOnClickButton" pref, which RuneBar reads.
 */
using UnityEngine;

public class Rune : MonoBehaviour {
	public AudioClip runeClickClip;
	[HideInInspector]
	public int count;
	private Color32 color;
	private Color32 normalColor;
	private string clickName;
	private UISprite rune;
	private bool isBlack;
	private GameObject runeMessage;
	private UISprite message;

	void Start () {
		runeMessage = transform.parent.parent.FindChild("BottomRuneMessage").gameObject;
		message = runeMessage.transform.FindChild("message").GetComponent<UISprite>();
		// The parent's name is both the slot's PlayerPrefs key and the value stored as the
		// selection.
		clickName = transform.parent.gameObject.name;
		count = 0;
		color = new Color32(128,128,128,128);
		normalColor = new Color32(255,255,255,255);
		rune = transform.FindChild("effect").GetComponent<UISprite>();
		isBlack = false;
	
	}
	
	void Update () {
		// When another slot becomes selected, the dimming and the click count are reset, so the
		// next click here starts again at the first stage.
		if(PlayerPrefs.GetString("RuneOnClickButton") != clickName && count != 0)
		{
			transform.GetComponent<UISprite>().color = normalColor;
			count = 0;
		}
	}
	void OnClick () {
		PlayUIAudio.PlayUISound(runeClickClip);
		PlayerPrefs.SetString("RuneOnClickButton",clickName);
		count++;
		if(count == 1)
		{
			message.spriteName = rune.spriteName+"Message";
			runeMessage.SetActive(true);
			transform.GetComponent<UISprite>().color = color;
			transform.parent.GetComponent<RuneButton>().UpdateRune();
		}
		else if(count == 2)
		{
			runeMessage.SetActive(false);
			GetComponent<UISprite>().color = new Color(255,255,255,0);
			GetComponent<TweenScale>().PlayReverse();
			transform.parent.GetComponent<TweenAlpha>().enabled = true;
			// Example: a stock of 2 for this rune's effect sprite becomes 3, and the slot key is
			// set to 0.
			PlayerPrefs.SetInt(rune.spriteName,PlayerPrefs.GetInt(rune.spriteName)+1);
			PlayerPrefs.SetInt(clickName,0);
			transform.parent.GetComponent<RuneButton>().UpdateRune();
			count = 0;
		}
	}
}
