/*
 * Plays the mission sound on click and does nothing else.
 */
using UnityEngine;

public class MissionRule : MonoBehaviour {
	public AudioClip missionClip;
    void OnClick() {
		 PlayUIAudio.PlayUISound(missionClip);
	}
}
