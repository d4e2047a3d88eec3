/*
 * Spins this object every frame; a click plays a sound, shows setingBlack, and plays forward every
 * main menu tween plus the control button tweens aimed at Setting or Game_Logo.
 */
using UnityEngine;

public class Setting : MonoBehaviour {
	
	public AudioClip buttonClip;
	
	public GameObject setingBlack, mainMenu, control_Button;

	int z;
	
	UIPlayTween[] playTs, con_playTs;
	
	void Awake () 
	{
		playTs = mainMenu.GetComponents<UIPlayTween>();
		con_playTs = control_Button.GetComponents<UIPlayTween>();
	}
	
	void Update () {
		// z rises by one per frame, and the negated angle turns this the opposite way to Set2.
		z++;
		transform.localEulerAngles = new Vector3(0,0,-z);
	}
	
	void OnClick()
	{
		PlayUIAudio.PlayUISound(buttonClip);
		
		setingBlack.SetActive(true);
		foreach(UIPlayTween ts in playTs)
		{
			ts.Play(true);
		}
		foreach(UIPlayTween ts in con_playTs)
		{
			if(ts.tweenTarget.name == "Setting" || ts.tweenTarget.name == "Game_Logo")
				ts.Play(true);
		}
		
		
	}
	
	
}
