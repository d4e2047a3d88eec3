/*
 * Turns a press into a jump. Releases are ignored, as are presses while the player is out of
 * control or dead. While Map_Begin exists, a press also hides TapLeft, disables the Q, bar and
 * jump colliders, and sets the velocity. A jump_Times of 0 or 1 picks Jump_1 or Jump_2; any other
 * count gives no jump.
 */
using UnityEngine;

public class Jump_Button : MonoBehaviour {

	Animator anim;
	BoxCollider qbutton;
	BoxCollider barbutton;
	GameObject tapLeft;

	void Start () {
		anim = GarenControl.GetGarenControl().anim;
		qbutton = transform.parent.FindChild("Q_Button").GetComponent<BoxCollider>();
		barbutton = transform.parent.FindChild("BarButton").GetComponent<BoxCollider>();
		tapLeft = transform.parent.FindChild("TapLeft").gameObject;
	}

	void OnPress (bool press) {
		if (!press)
			return;
		if(GarenControl.GetGarenControl().isOutControl || GarenControl.GetGarenControl().isDeath)
			return;
		if (GameObject.Find("Map_Begin") != null) {
			tapLeft.SetActive(false);
			qbutton.enabled = false;
			barbutton.enabled = false;
			GetComponent<BoxCollider>().enabled = false;
			GarenControl.GetGarenControl().ChangeVelocityX(2);
		}
		if (anim.GetInteger("jump_Times") == 0) {
			anim.Play ("Jump_1");
			anim.ResetTrigger("land");
		} else if (anim.GetInteger("jump_Times") == 1) {
			anim.Play("Jump_2");
			anim.ResetTrigger("land");
		}
	}
}
