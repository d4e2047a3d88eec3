/*
 * Each click flips the eye tween, forward then backward, and count tracks which direction comes
 * next.
 */
using UnityEngine;

public class EyeButton : MonoBehaviour {

	TweenAlpha eye;
	int count;

	void Start () {
		eye = transform.FindChild("alldone").FindChild("eye").GetComponent<TweenAlpha>();
		count = 0;
	}

	void OnClick () {
		if (count == 0) {
			eye.PlayForward();
			count = 1;
		}else {
			eye.PlayReverse();
			count = 0;
		}
	}
}
