/*
 * An object worth 600 points. On contact with the player it spawns the blood prefab 3 units left
 * of and 1.5 units above the player, and it plays its AudioSource only while the player is nearby.
 * PlayAudio polls until the gap is under 35. It then hands off to StopAudio, which stops the sound
 * once the gap falls below -10 or rises above 35.
 */
using UnityEngine;

public class Jie : Deathable {

	private GameObject garen;
	public GameObject blood;
	private bool isBlood;
	private playAudio pla;
	private ScoreBiaoXian sco;
	private int point;

	void Start()
	{
		garen = GarenControl.GetGaren ();
		pla = GetComponent<playAudio> ();
		sco = ScoreBiaoXian.GetScoreBiaoXian ();
		point = 600;
		InvokeRepeating ("PlayAudio", 0.1f, 0.5f);
	}
	void OnTriggerEnter2D(Collider2D coll)
	{		
		if (coll.transform.tag == "Player" && !isBlood) {
			// isBlood blocks any further blood spawns until NoBlood clears it half a second later.
			GameObject bloodObj = (GameObject)Instantiate (blood, new Vector3( garen.transform.position.x-3, garen.transform.position.y+1.5f, garen.transform.position.z), blood.transform.rotation);
			bloodObj.GetComponent<Animator>().Play("Garenblood");
			isBlood = true;
			pla.PlayC2();
			Invoke("NoBlood",0.5f);
		}
			
	}
	private void PlayAudio()
	{
		if (transform.position.x-garen.transform.position.x < 35f) {
			// Playback starts and stops only when the SoundButton preference is 1, but the poll
			// handoff happens either way.
			if(PlayerPrefs.GetInt("SoundButton") == 1)	base.GetComponent<AudioSource>().Play();
			InvokeRepeating("StopAudio",0.1f,0.2f);
			CancelInvoke("PlayAudio");
		}
	}
	private void StopAudio()
	{
		if (transform.position.x-garen.transform.position.x < -10f || transform.position.x-garen.transform.position.x > 35f) {
			if(PlayerPrefs.GetInt("SoundButton") == 1)	base.GetComponent<AudioSource>().Stop();
			CancelInvoke("StopAudio");
		}
	}
	private void NoBlood()
	{
		isBlood = false;
	}
	public override void Death()
	{
		GarenCombo.ThrowCombo (transform.position, point);
		StartCoroutine(sco.CountScore (point));
		// A large force knocks the object away. Turning off its CircleCollider2D stops further
		// trigger contacts before it is removed after five seconds.
		gameObject.rigidbody2D.AddForce (new Vector2 (10000, 6000));
		pla.PlayC1();
		transform.GetComponent<CircleCollider2D> ().enabled = false;
		Destroy(gameObject, 5);
	}
}
