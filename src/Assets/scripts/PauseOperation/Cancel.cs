/*
 * Closes the settings view. It hides the black overlay and plays every tween on the main menu, but
 * on the control button only the tweens aimed at Setting or Game_Logo.
 */
using UnityEngine;

public class Cancel : MonoBehaviour {
	public AudioClip cancelClip;
	public GameObject settingBlack;
	public GameObject mainMenu;
	public GameObject control_Button;
	UIPlayTween[] playTs;
	UIPlayTween[] con_playTs;
	
	void Awake () {
		playTs = mainMenu.GetComponents<UIPlayTween>();
		con_playTs = control_Button.GetComponents<UIPlayTween>();
	}

	void OnClick() {
		PlayUIAudio.PlayUISound(cancelClip);
		settingBlack.SetActive(false);
		foreach(UIPlayTween playT in playTs) {
			playT.Play(true);
		}
		foreach(UIPlayTween playT in con_playTs) {
			if(playT.tweenTarget.name == "Setting" || playT.tweenTarget.name == "Game_Logo") {
				playT.Play(true);
			}
		}
	}

}
