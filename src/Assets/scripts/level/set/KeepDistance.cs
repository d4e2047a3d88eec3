/*
 * Keeps this object at least distance ahead of the player on x. For the first 3 s it eases there,
 * and after that it snaps there.
 */
using UnityEngine;

public class KeepDistance : MonoBehaviour 
{

	public float distance;
	private GameObject garen;
	private bool isReady;
	private float time;

	void Start()
	{
		garen = GarenControl.GetGaren ();
		isReady = false;
		time = Time.time;
	}

	private void FixedUpdate()
	{
		if(transform.position.x > garen.transform.position.x + distance) return;

		if (Time.time - time > 3)
						transform.position = new Vector3 (garen.transform.position.x + distance, transform.position.y, 0);						
				else
						if (transform.position.x < garen.transform.position.x + distance) {
								// The factor rises from 0 to 1 over 3 s. At 1.5 s each step covers
								// half the remaining gap to the target.
								float velocity = Mathf.Lerp (transform.position.x, garen.transform.position.x + distance, (Time.time - time) / 3);
								transform.position = new Vector3 (velocity, transform.position.y, transform.position.z);
						}
	}

		
}
