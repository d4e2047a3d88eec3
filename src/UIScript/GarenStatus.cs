/*
 * Garen preview on a toggle: each click selects the parent UIToggle and flips the animator's
 * "isDown_Q" flag, true on odd clicks, false on even ones.
 */
using UnityEngine;

public class GarenStatus : MonoBehaviour {

	private Animator garen;
	private int click;

	// Use this for initialization
	void Start()
	{
		garen = transform.FindChild("Garen").GetComponent<Animator>();
		garen.SetBool("isStart", true);
		click = 0;
	}

	void OnClick()
	{
        transform.parent.GetComponent<UIToggle>().value = true;
	    click++;

		if (click % 2 == 0)
		{
			garen.SetBool("isDown_Q", false);
		}
		else
		{
			garen.SetBool("isDown_Q", true);
		}
	}
}
