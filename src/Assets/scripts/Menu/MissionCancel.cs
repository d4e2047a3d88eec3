/*
 * Closes the mission panel by playing its scale tween backwards, then hides this button.
 */
using UnityEngine;

public class MissionCancel : MonoBehaviour {
	public AudioClip closeClip;
	TweenScale mission;

	void Start () {
		mission = transform.parent.FindChild("Mission").GetComponent<TweenScale>();
	}

	void OnClick () {
		PlayUIAudio.PlayUISound(closeClip);
		mission.PlayReverse();
		gameObject.SetActive(false);
	}
}
