/*
 * On click, saves the screenshot path under the "imgPath" pref, captures the screen, then opens
 * the share panel and black screen.
 */
using UnityEngine;
using System.Collections;


public class Share : MonoBehaviour {

	[HideInInspector]
	public string imgPath;
	public AudioClip runeClickClip;
	public GameObject share,blackScreen,menu;
	
	IEnumerator captureAndShareTimeLine()
	{
		
		imgPath = Application.persistentDataPath + "/capture.png";
		//截取屏幕图片
		PlayerPrefs.SetString("imgPath",imgPath);
		Application.CaptureScreenshot("capture.png");

		print("captureAndShareTimeLine");
		// The wait gives the capture time to finish before the panel appears over the screen.
		yield return new WaitForSeconds(0.3f);
	}
	
	
 	IEnumerator OnClick()
	{
		PlayUIAudio.PlayUISound(runeClickClip);
		print ("test Onclick");
		yield return StartCoroutine(captureAndShareTimeLine());
		print ("test Onclick1");
		share.SetActive(true);
		blackScreen.SetActive(true);
		share.GetComponent<TweenScale>().Play();
	}
	
	
}
