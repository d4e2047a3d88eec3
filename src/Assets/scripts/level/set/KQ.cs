/*
 * An enemy worth 500 points that starts moving left at speed 15 once the player is 40 units or
 * less behind it, playing a clip as it does. Death plays KQdead and a clip, records the kill in
 * Data, throws coins, gives combo and score, and sets gravity to 5. Death does not call Destroy.
 */
using UnityEngine;

public class KQ : Deathable, Collisionable {

	private Animator anim;
	private Data data;
	private ScoreBiaoXian sco;
	private int point;
	private playAudio pla;

	void Start()
	{
		pla = GetComponent<playAudio> ();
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
			pla.PlayC1();
			CancelInvoke("Check_Move");
		}

	}

	private void Move()
	{
		rigidbody2D.velocity = Vector2.right * -15;
	}

	private void KQDeath()
	{
		Destroy (gameObject);
	}
	
	public override void Death()
	{		
		anim.Play("KQdead");		
		data.SetKQ ();
		pla.PlayC2();				
		ThrowCoin.ThrowCoins (transform.position);		
		GarenCombo.ThrowCombo (transform.position, point);
		rigidbody2D.gravityScale = 5;
		StartCoroutine(sco.CountScore (point));

	}

	/// <summary>
	/// Both collision callbacks return 6 with no clip or effect.
	/// </summary>
	public int Steped() {
		return 6;
	}
	
	public int Impact() {
		return 6;
	}

}
