/*
 * Spawns bullets that fly left from a fixed point near this object while the player is within
 * distance, until num shots are used up. Update starts a repeating Fire schedule and cancels it
 * once ammo runs out or the player is more than 10 units past. StopFire ends firing early.
 */
using UnityEngine;

public class X_fire : MonoBehaviour {
	
	public GameObject bullet;
	public float distance = 50.0f;
	public int num = 100;
	
	public float interval;
	public float offset_x;
	public float offset_y;
	public bool isVibrant;
	
	private Vector3 newP;
	private AudioSource pla;
    private bool isAudioPlayed;
    private GameObject bulletInstance;
	
	void Awake()
	{
	}
	
	void Start()
	{
		pla=GetComponent<AudioSource>();
        isAudioPlayed = false;
		// The spawn point is fixed here, so bullets keep coming from the starting position even if
		// the object moves.
		newP = new Vector3(transform.position.x + offset_x, transform.position.y + offset_y, 
			transform.position.z);
	}
	
	void Update()
	{
		if(gameObject.transform.position.x - GarenControl.GetGaren().transform.position.x < distance)
		{
			if(num>0 && !IsInvoking("Fire"))
			{
				InvokeRepeating("Fire",0.1f,interval);
			}else if(num==0 || (GarenControl.GetGaren().transform.position.x - 
				gameObject.transform.position.x > 10))
			{
				if(pla.isPlaying && PlayerPrefs.GetInt("SoundButton") == 1){
					pla.Stop();
				}
				CancelInvoke();
			}
		}
	}
	
	public void Fire()
	{
        if (!isAudioPlayed)
        {
            if (PlayerPrefs.GetInt("SoundButton") == 1)
            {
                pla.Play();
            }
            isAudioPlayed = true;
        }
		if(num>0)
		{
			if(isVibrant)
			{
				// Vibrant mode jitters the spawn height by up to 0.15 units either way.
				bulletInstance = (GameObject)Instantiate(bullet,new Vector3(newP.x,
					newP.y+Random.Range(-0.15f,0.15f)),Quaternion.identity);
			}else{
				bulletInstance = (GameObject)Instantiate(bullet,newP,Quaternion.identity);
			}
				bulletInstance.transform.parent = gameObject.transform;
				bulletInstance.rigidbody2D.velocity = new Vector2(-20,0);
				Destroy(bulletInstance,5);
				num--;
		}
	}
	
	public void StopFire()
	{
		num = 0;
		CancelInvoke();
	}
}
