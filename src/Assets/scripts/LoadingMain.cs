/*
 * Loads the Main scene asynchronously and mirrors its progress in the bar fill, keeping the bar
 * empty below 5%.
 */
using UnityEngine;
using System.Collections;

public class LoadingMain : MonoBehaviour {
	
	AsyncOperation async ;
	UISprite bar;

	void Start () {
		bar = transform.FindChild("Bar").GetComponent<UISprite>();
		StartCoroutine(loadScene());		
	}
	
	void Update () {
		if (async.progress < 0.05) {
			bar.fillAmount = 0.00f;
		} else {
			bar.fillAmount = async.progress;
		}
	}

	IEnumerator loadScene() {
		async = Application.LoadLevelAsync("Main");
		yield return async;
	}
}
