/*
 * Animates a character button. The eye tween alternates every three seconds. A click squeezes the
 * button, pauses the blinking and shows one of five talk sprites, which fades out four seconds
 * later.
 */
using UnityEngine;
using System;
using System.Collections;
using System.Collections.Generic;

public class NoMissionButton : MonoBehaviour {
	public AudioClip foxClip;

	GameObject talk;
	GameObject slct;
	TweenAlpha eye;
	TweenAlpha talk_ta;
	UISprite content;

	bool isclose;
	int random1;
	int random2;
	
	void Start () {
		talk = transform.FindChild("Alitalk").gameObject;
		slct = transform.FindChild("slct").gameObject;
		eye = transform.FindChild("alldone").FindChild("eye").GetComponent<TweenAlpha>();
		talk_ta = transform.FindChild("Alitalk").GetComponent<TweenAlpha>();
		content = talk.transform.FindChild("content").GetComponent<UISprite>();
		isclose = false;
		random1 = 0;
		random2 = 0;
		InvokeRepeating ("Eye", 0, 3);
	}

    IEnumerator OnClick() {
		PlayUIAudio.PlayUISound(foxClip);
		talk_ta.duration = 0.1f;
		slct.SetActive(true);
		// Cancelling both invokes stops blinking and any pending fade during the press; blinking
		// restarts once the squeeze ends.
		CancelInvoke("Eye");
		CancelInvoke("Talk_Ta");
		eye.PlayForward();
		TweenScale.Begin(gameObject, 0.05f, new Vector3(0.98f, 0.98f, 0.98f));
		yield return new WaitForSeconds(0.05f);
		TweenScale.Begin(gameObject, 0.05f, new Vector3(1f, 1f, 1f));
		yield return new WaitForSeconds(0.05f);
		slct.SetActive(false);
		eye.PlayReverse();
		InvokeRepeating ("Eye", 0, 3);
		random1 = UnityEngine.Random.Range(1,6);
		// Rerolls until the pick differs from the previous one, so the same line never shows twice
		// in a row. Random.Range(1,6) yields 1 to 5.
		for (int i = 0; i < 1;) {
			if (random1 == random2) {
				random1 = UnityEngine.Random.Range(1,6);
				i = -1;
			}
			i++;
		}
		content.spriteName = "Alitalk0" + random1;
		random2 = random1;
		talk_ta.PlayForward();
		Invoke("Talk_Ta", 4f);
	}

	void Talk_Ta(){
		talk_ta.duration = 1f;
		talk_ta.PlayReverse();
	}

	void Eye () {
		if (isclose)
			eye.PlayReverse();
		else
			eye.PlayForward();

		isclose = !isclose;
	}
}
