/*
 * Plays one of three random idle animations (Random.Range(1,4) gives 1 to 3). Once the player is
 * within 20 units it turns, leaps, and then jumps every second. Death records the sheep in Data,
 * stops the jumping, knocks it back and retags it. Landing afterwards switches to the second death
 * animation.
 */
using UnityEngine;

public class Sheep : Deathable {

	private GameObject garen;
	private Animator anim;
	private playAudio playAudio;	
	private Data data;
	public PhysicsMaterial2D material;

	void Start()
	{
		data = Data.GetData();
		garen = GarenControl.GetGaren ();
		anim = GetComponent<Animator> ();	
		playAudio = GetComponent<playAudio> ();			
		anim.Play ("Sheep0"+Random.Range(1,4));
		InvokeRepeating ("Check_Move", 0.5f, 0.1f);
	}
	private void Check_Move()
	{
		if (transform.position.x -garen.transform.position.x < 20) {				
			// Multiplying x by its own sign gives -|x|, so the parent always ends up flipped
			// toward negative x, whichever way it faced before.
			transform.parent.localScale = new Vector2 (-transform.parent.localScale.x * Mathf.Sign(transform.parent.localScale.x), transform.parent.localScale.y);
			anim.Play ("Sheep_jump2");
			rigidbody2D.AddForce (new Vector2 (500, 1300));
			CancelInvoke ("Check_Move");
			InvokeRepeating ("Jump", 1, 1);
		}
	}
	
	private void OnCollisionEnter2D()
	{
		if(anim.GetCurrentAnimatorStateInfo(0).IsName("SheepDeath1")) {
			anim.Play("SheepDeath2");					
		}	
	}	

	private void Jump()
	{
		rigidbody2D.AddForce (new Vector2 (500, 1300));
	}	
	
	public override void Death()
	{
		data.SetSheep();
		playAudio.PlayC1 ();
		anim.Play("SheepDeath1");
		CancelInvoke ("Jump");				
		rigidbody2D.velocity = new Vector2 (23, 20);
		collider2D.sharedMaterial = material;                     		
		tag = "Finished";
	}

	private void ChangeDeath()
	{
		if (rigidbody2D.velocity.x <= 0) {
			anim.Play("SheepDeath2");
			CancelInvoke("ChangeDeath");
		}
	}
}
