/*
 * An enemy worth 500 points that waits until it is less than 60 units ahead of the player in x,
 * then charges left at speed 30. On Death it hides the LeeSin_wugui child, plays the death
 * animation, throws coins, gives combo and score, records the kill in Data, and is removed after
 * two seconds.
 */
using UnityEngine;

public class LeeSin : Deathable, Collisionable {

	private Data data;
	private Animator anim;
	private ScoreBiaoXian sco;
	private int point;
	private playAudio play;	
	void Start()
	{		
		anim = transform.FindChild ("LeeSin").GetComponent<Animator> ();
		play = transform.GetComponent<playAudio> ();			
		data = Data.GetData ();
		sco = ScoreBiaoXian.GetScoreBiaoXian ();
		point = 500;
		// Polls every 0.1 s after a 0.5 s delay. Check_Move cancels the poll once it fires, so the
		// charge starts only once.
		InvokeRepeating ("Check_Move", 0.5f, 0.1f);
	}
	private void Check_Move()
	{
		// The difference goes negative once the player is past this enemy, so that case also
		// starts the charge.
		if (transform.position.x - GarenControl.GetGaren().transform.position.x < 60) {				
			Move ();
			CancelInvoke("Check_Move");
		}
	}
	private void Move()
	{
		play.PlayC1 ();
		rigidbody2D.velocity = Vector2.right * -30;
	}
	
	public override void Death()
	{			
		transform.FindChild("LeeSin").FindChild("LeeSin_wugui").gameObject.SetActive(false);
		anim.Play ("LeeSin_dead");		
		rigidbody2D.velocity = new Vector2 (20, 20);
		rigidbody2D.gravityScale=10;
		ThrowCoin.ThrowCoins (transform.position);
		GarenCombo.ThrowCombo (transform.position, point);
		play.PlayC3();
		data.SetLee ();
		StartCoroutine(sco.CountScore (point));
		Destroy (gameObject,2);
	}		
	
	/// <summary>
	/// Impact and Steped both play the second clip and return 6.
	/// </summary>
	public int Impact() {
		play.PlayC2();
		return 6;
	}
	
	public int Steped() {
		play.PlayC2();
		return 6;
	}

}
