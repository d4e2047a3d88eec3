/*
 * Shows a random tip sprite while the Main scene loads asynchronously. The integer Random.Range
 * excludes its upper bound, so the tip is one of Tip2 to Tip7.
 */
using UnityEngine;
using System.Collections;

public class Waiting : MonoBehaviour {

	private AsyncOperation async;
	
    void Start()
	{
        transform.FindChild("Tip").GetComponent<UISprite>().spriteName = "Tip" + Random.Range(2, 8);
		
		StartCoroutine(loadScene());
	}
	IEnumerator loadScene()
	{
		async = Application.LoadLevelAsync("Main");
        yield return async;
	}
}
