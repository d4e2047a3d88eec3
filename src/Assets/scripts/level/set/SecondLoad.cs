/*
 * Turns its collider solid once the object named SidePenetrate enters it.
 */
using UnityEngine;

public class SecondLoad : MonoBehaviour {

	void OnTriggerEnter2D(Collider2D coll)
	{			
		if (coll.transform.name == "SidePenetrate") {
			collider2D.isTrigger = false;		
		}
	}
}
