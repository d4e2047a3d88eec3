/*
 * Plays the first clip once when a Player-tagged collider enters the trigger. isCross then stays
 * false until that collider leaves, so staying inside or moving around within the trigger plays
 * nothing more.
 */
using UnityEngine;

public class Grass_cross : MonoBehaviour {

	private GameObject garen;
	private playAudio play;
	private bool isCross = true;
	void Start()
	{
		garen=GarenControl.GetGaren();
		play= GetComponent<playAudio>();
	}
	void OnTriggerEnter2D(Collider2D coll)
	{
		if (coll.transform.tag == "Player" && isCross) {
			play.PlayC1();		
			isCross =false;
		}
	}	
	void OnTriggerExit2D(Collider2D coll)
	{
		if (coll.transform.tag == "Player" && !isCross) {		
			isCross =true;
		}
	}
}
