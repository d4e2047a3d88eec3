/*
 * Waits until the player is close, then plays a sound and slides left. Being hit or stepped on
 * plays its death sound and animation.
 */
using UnityEngine;

public class LeeSinBo : Deathable, Collisionable {

	private playAudio play;
	private Animator anim;
	void Start()
	{			
		anim=GetComponent<Animator>();
		play = transform.GetComponent<playAudio> ();
		InvokeRepeating ("Check_Move", 0.5f, 0.1f);
	}
	private void Check_Move()
	{
		// Distance is taken from the parent's x, not from this object's own x.
		if (transform.parent.position.x - GarenControl.GetGaren().transform.position.x < 55) {				
			Move ();
			// Stopping the poll keeps Move from firing again on later checks.
			CancelInvoke("Check_Move");
		}
	}
	
	private void Move()
	{
		play.PlayC1 ();
		rigidbody2D.velocity = Vector2.right * -35;
	}
	private void DeleteSelf()
	{
		Destroy (gameObject);
	}

	
	public int Impact() {
		play.PlayC2();
		anim.Play("Leesinbodead");
		return 2;
	}
	
	public int Steped() {
		play.PlayC2();
		anim.Play("Leesinbodead");
		return 2;
	}
	
	public override void Death()
	{			
		Destroy (gameObject);
	}	


}
