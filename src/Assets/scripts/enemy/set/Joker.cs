/*
 * An enemy worth 300 points. On Death it plays a clip, spawns the joker prefab two units below its
 * own position at z -2, gives combo and score, and destroys itself in the same call.
 */
using UnityEngine;

public class Joker : Deathable {

	public GameObject joker;
	private Animator anim;
	private ScoreBiaoXian sco;
	private int point;
	private playAudio playAudio;	
	void Start()
	{
		this.playAudio = GetComponent<playAudio> ();
		anim = GetComponent<Animator> ();
		sco = ScoreBiaoXian.GetScoreBiaoXian ();
		point = 300;
	}

	public override void Death()
	{		
		Vector3 pos = new Vector3 (transform.position.x, transform.position.y-2, -2);
		playAudio.PlayC1();
		Instantiate(joker, pos, joker.transform.rotation);
		GarenCombo.ThrowCombo (transform.position, point);
		StartCoroutine(sco.CountScore (point));
		Destroy (gameObject);
	}
}
