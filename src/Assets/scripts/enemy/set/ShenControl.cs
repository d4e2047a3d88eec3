/*
 * An enemy worth 300 points that stays dormant until the player is within 20 units in x. Then it
 * sets the Active animator flag, shows its shenfei child and plays a clip. Death undoes this: it
 * sets Dead, hides shenfei, gives combo and score, records the kill in Data, moves the object to
 * layer 18, and destroys it after one second.
 */
using UnityEngine;

public class ShenControl : Deathable {

	private GameObject garen;
	private Animator anim;
	private Data data;
	private ScoreBiaoXian sco;
	private int point;
	private playAudio pla;
	private GameObject fei;
	/// <summary>
	/// The distance that Check tests. The test also passes when the player is already past this
	/// enemy, because the difference goes negative.
	/// </summary>
	private float distance =  20f;
	void Start()
	{
		pla = GetComponent<playAudio> ();
		garen =GameObject.FindGameObjectWithTag("Player");
		anim = GetComponent<Animator> ();	
		data = Data.GetData ();
		sco = ScoreBiaoXian.GetScoreBiaoXian ();
		point = 300;
		InvokeRepeating ("Check", 0.5f, 0.1f);
	}
	
	private void Check() {
		if (gameObject.transform.position.x - garen.transform.position.x <=distance) {
			anim.SetBool ("Active", true);
			transform.FindChild("shenfei").gameObject.SetActive(true);
			pla.PlayC1();
			CancelInvoke("Check");
		}
	}

	public override void Death()
	{
		pla.PlayC2();
		GetComponent<Animator> ().SetBool ("Dead", true);		
		GarenCombo.ThrowCombo (transform.position, point);
		StartCoroutine(sco.CountScore (point));		
		rigidbody2D.velocity = new Vector2 (20, 20);
		rigidbody2D.gravityScale=10;	
		data.SetShen();
		transform.FindChild ("shenfei").gameObject.SetActive (false);
		gameObject.layer=18;
		Destroy (gameObject, 1);
	}
}
