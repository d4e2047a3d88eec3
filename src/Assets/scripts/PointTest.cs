using UnityEngine;

public class PointTest : MonoBehaviour {

	// Update is called once per frame
	void Update () {
		transform.position = new Vector3(Screen.width / 40f , -Screen.height / 40f , 1);
	}
}
