/*
 * After the close sound and a 0.2 s wait, brings the menu back and hides the share panel and black
 * screen.
 */
using UnityEngine;
using System.Collections;

public class ShareCancel : MonoBehaviour {
	public GameObject share,blackScreen,menu;
	public AudioClip closeClip;

	 IEnumerator OnClick () {
		 PlayUIAudio.PlayUISound(closeClip);
		yield return new WaitForSeconds(0.2f);
		menu.SetActive(true);
		share.SetActive(false);
		blackScreen.SetActive(false);
	}
}
