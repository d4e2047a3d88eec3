using UnityEngine;

public class IntoLight : MonoBehaviour {

	float myTime;
	int z;
	// Update is called once per frame
	void Update () {
		myTime += Time.deltaTime;
		z += 10;
		transform.localEulerAngles = new Vector3(0,0,z);
		if(myTime >= 0.6f)
		{	
			transform.gameObject.SetActive(false);
			myTime = 0; 	
		}
    }
}
