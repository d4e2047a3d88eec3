/*
 * On click, waits 0.2 seconds, plays a sound, hides the back screen and reverses the scale tween,
 * then deactivates the popup 0.2 seconds later.
 */
using UnityEngine;
using System.Collections;

public class UpGradeSuccess : MonoBehaviour {
	public AudioClip closeClip;
	private GameObject back;

	void Start () {
		back = transform.parent.FindChild("BackScreen").gameObject;
	}
	IEnumerator OnClick () {
		yield return new WaitForSeconds(0.2f);
		PlayUIAudio.PlayUISound(closeClip);
		back.SetActive(false);
		GetComponent<TweenScale>().PlayReverse();
		yield return new WaitForSeconds(0.2f);
		this.gameObject.SetActive(false);
	}
}
