/*
 * On click, plays a sound and switches the panels under the grandparent so the prop panel and its
 * top bar show while the rune and character panels hide.
 */
using UnityEngine;

public class PropButton : MonoBehaviour {
	public AudioClip buttonClip;
	private GameObject prop;
	private GameObject rune;
	private GameObject topOfProp;
	private GameObject character;
	void Start () {
		// All four panels must exist under the grandparent, or the .gameObject access throws.
		prop = transform.parent.parent.FindChild("PropPanel").gameObject;
		rune = transform.parent.parent.FindChild("Rune").gameObject;
		topOfProp = transform.parent.parent.FindChild("TopOfProp").gameObject;
		character = transform.parent.parent.FindChild("Character").gameObject;
	}
	void OnClick () {
		PlayUIAudio.PlayUISound(buttonClip);
		prop.SetActive(true);
		rune.SetActive(false);
		topOfProp.SetActive(true);
		character.SetActive(false);
	}
}
