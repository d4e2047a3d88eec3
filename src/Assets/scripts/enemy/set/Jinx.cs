/*
 * An enemy worth 500 points. Its Death gives combo and score, plays the death animation and a
 * clip, then throws the body up and right under heavy gravity and destroys it after five seconds.
 */
using UnityEngine;

public class Jinx : Deathable {	

	private Animator anim;
	private ScoreBiaoXian sco;
	private int point;
	private playAudio pla;	

	void Start()
	{
		pla = GetComponent<playAudio> ();
		anim = GetComponent<Animator> ();	
		sco = ScoreBiaoXian.GetScoreBiaoXian ();
		point = 500;
	}

	public override void  Death()
	{
		// Calls StopFire on the X_fire component only while its isVibrant flag is set.
		if(gameObject.GetComponent<X_fire>().isVibrant)	gameObject.GetComponent<X_fire>().StopFire();
		GarenCombo.ThrowCombo (transform.position, point);
		StartCoroutine(sco.CountScore (point));
		anim.Play ("jinxDead");
		pla.PlayC1();
		rigidbody2D.velocity = new Vector2 (20, 20);
		rigidbody2D.gravityScale=10;
		Destroy (gameObject, 5);				
	}
}
