/*
 * Switches the grandparent's panels to the rune view and hides the prop panel, the top bar and the
 * character panel.
 */
using UnityEngine;

public class RightRuneButton : MonoBehaviour {
	public AudioClip buttonClip;
	private GameObject prop;
	private GameObject rune;
	private GameObject topOfProp;
	private GameObject character;
	void Start () {
		prop = transform.parent.parent.FindChild("PropPanel").gameObject;
		rune = transform.parent.parent.FindChild("Rune").gameObject;
		topOfProp = transform.parent.parent.FindChild("TopOfProp").gameObject;
		character = transform.parent.parent.FindChild("Character").gameObject;
	}
	void OnClick () {
		PlayUIAudio.PlayUISound(buttonClip);
		// The first click only opens the rune panel; a click while it is already open also selects
		// RuneButton1, refreshes it and plays this button's tween.
		if(rune.activeInHierarchy)
		{
			PlayerPrefs.SetString("RuneOnClickButton","RuneButton1");
			transform.parent.parent.FindChild("Rune").FindChild("RuneButton1").GetComponent<RuneButton>().UpdateRune();
			transform.GetComponent<UIPlayTween>().Play(true);
		}
		rune.SetActive(true);
		prop.SetActive(false);
		topOfProp.SetActive(false);
		character.SetActive(false);
	}
}
