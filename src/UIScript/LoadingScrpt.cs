using UnityEngine;

public class LoadingScrpt : MonoBehaviour {
	int z;
	// Update is called once per frame
	void Update () {
		z += 5;
		transform.localEulerAngles = new Vector3(0,0,-z);
	}
}
