using UnityEngine;

public class Set2 : MonoBehaviour {

	int z;
	
	// Update is called once per frame
	void Update () {
		z++;
		transform.localEulerAngles = new Vector3(0,0,z);
	}
}
