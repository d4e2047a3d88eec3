/*
 * An enemy worth 500 points that starts moving left at speed 25 once the player is 40 units or
 * less behind it in x. On Death it plays its clip and animation, throws coins, gives combo and
 * score, and records the kill in Data. It then turns into a solid body on layer 13 and is flung
 * right.
 */
using UnityEngine;

public class Malphite : Deathable, Collisionable {

	private Animator anim;
	private Data data;
	private ScoreBiaoXian sco;
	private int point;
	private playAudio play;	
	private bool effectTag = true;

	void Start()
	{
		play = GetComponent<playAudio> ();
		anim = GetComponent<Animator> (); 
		data = Data.GetData();
		sco = ScoreBiaoXian.GetScoreBiaoXian ();
		point = 500;
		InvokeRepeating ("Check_Move", 0.5f, 0.1f);
	}
	private void Check_Move()
	{
		if (transform.position.x - GarenControl.GetGaren().transform.position.x <= 40) {				
			Move ();		
			CancelInvoke("Check_Move");
		}

	}
	
	private void Move()
	{
		play.PlayC1();
		rigidbody2D.velocity = Vector2.right * -25;
	}
	
	
	private void DestroySelf()
	{
		Destroy (gameObject);
	}
	
	
	public override void Death()
	{		
		play.PlayC3();
		anim.Play("shitouren_Dead");		
		ThrowCoin.ThrowCoins (transform.position);		
		GarenCombo.ThrowCombo (transform.position, point);
		rigidbody2D.velocity = new Vector2 (30, 20);
		rigidbody2D.gravityScale=10;
		// With isTrigger turned off, the dying body collides physically and no longer only raises
		// trigger events.
		collider2D.isTrigger=false;
		transform.gameObject.layer=13;
		data.SetMalphite ();
		StartCoroutine(sco.CountScore (point));
	}

		
	/// <summary>
	/// Every step spawns hit effect 2 at this enemy's own position and returns 8.
	/// </summary>
	public int Steped() {
		play.PlayC2();
		ThrowCoin.ThrowHitEffect (2, transform.position);		
			return 8;		

	}

	
	
	public int Impact() {
		play.PlayC2();
		// effectTag limits the offset hit effect, 10 units left and 2 units down, to the first
		// Impact. Later impacts only play the clip.
		if (effectTag) {	
			Vector3 pos = new Vector3(transform.position.x - 10,transform.position.y-2,transform.position.z);
			ThrowCoin.ThrowHitEffect(2,pos);
			effectTag=false;
		}
		return 8;				
	}
}
