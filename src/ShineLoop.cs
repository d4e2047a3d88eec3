/*
 * Turns the object 3 degrees about z every frame, so the speed depends on frame rate.
 */
using UnityEngine;

public class ShineLoop : MonoBehaviour {

	private float z;

	void Update () {
		z = z-3f;
		transform.localEulerAngles = new Vector3(0f,0f,z);
	}
}
