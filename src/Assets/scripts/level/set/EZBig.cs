/*
 * Once the player is within 40 units on x, plays a sound and slides left at 25 units per second.
 * Impact and Steped only return 2.
 */
using UnityEngine;

public class EZBig : Deathable, Collisionable {

	private Animator anim;
	private playAudio pla;

	void Start()
	{
		pla = GetComponent<playAudio> ();
		anim = GetComponent<Animator> ();
		InvokeRepeating ("Check_Move", 0.5f, 0.1f);
	}
	private void Check_Move()
	{
		if (transform.position.x - GarenControl.GetGaren().transform.position.x <= 40) {				
			Move ();
			pla.PlayC1();
			CancelInvoke("Check_Move");
		}
	}
	private void Move()
	{
		rigidbody2D.velocity = Vector2.right * -25;
	}

	public override void Death()
	{

		Destroy (this.gameObject);
	}

	public int Impact() {
		return 2;
	}	
	public int Steped() {
		return 2;
	}

}
