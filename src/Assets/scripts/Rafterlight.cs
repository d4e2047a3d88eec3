using UnityEngine;

public class Rafterlight : MonoBehaviour {

	private int z;
	private float myTime;

	// Update is called once per frame
	void Update () {
		myTime += Time.deltaTime;

		z += 1;
		transform.localEulerAngles = new Vector3(0, 0, -z);
	}
}
