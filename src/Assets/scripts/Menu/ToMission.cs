/*
 * Opens the mission panel, found two levels up, by playing its scale tween, and shows the black
 * screen behind it.
 */
using UnityEngine;

public class ToMission : MonoBehaviour {
	public AudioClip buttonClip;
	TweenScale mission;
	GameObject mission_blackScreen;

	void Start () {
		mission = transform.parent.parent.FindChild("Mission").GetComponent<TweenScale>();
		mission_blackScreen = transform.parent.parent.FindChild("Mission_BlackScreen").gameObject;
	}
	
	void OnClick() {
		PlayUIAudio.PlayUISound(buttonClip);
		mission.Play();
		mission_blackScreen.SetActive(true);
	}
}
