using UnityEngine;

public class TextReceive : MonoBehaviour {
	public string testInt;

	// Use this for initialization
	void Start () {

		// Reads 0 when the key is missing and keeps the value as text.
		testInt = PlayerPrefs.GetInt("testInt",0).ToString();
		Debug.Log(testInt);
	}
}
