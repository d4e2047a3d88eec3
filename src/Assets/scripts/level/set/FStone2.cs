/*
 * Becomes solid once the object named SidePenetrate enters it. 0.1 s after the player collides
 * with it, its body stops being kinematic so physics moves it.
 */
using UnityEngine;

public class FStone2 : MonoBehaviour {

	private Vector2 garenVelocity;
	private GameObject garen;
	void Start()
	{
		garen = GameObject.FindGameObjectWithTag ("Player");
	}
	void OnTriggerEnter2D(Collider2D coll)
	{			
		if (coll.transform.name == "SidePenetrate") {
			collider2D.isTrigger = false;		
		}
	}	
	void OnCollisionEnter2D(Collision2D coll)
	{		
		if(coll.gameObject.tag=="Player")
		{
			Invoke("FallFloating",0.1f);		
		}
	}	
	private void FallFloating()
	{
		transform.rigidbody2D.isKinematic=false;
	}
}
