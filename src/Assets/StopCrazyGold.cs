/*
 * A collidable pickup. On impact it spawns the Bigcoineffect resource at its position, destroys
 * its parent object and returns Flag; stepping on it returns -1.
 */
using UnityEngine;

public class StopCrazyGold : MonoBehaviour,Collisionable   {
    public int Flag;
    private GameObject ss;
    private AudioSource aud;

	void  Awake()
	{
		aud = this.GetComponent<AudioSource>();
		ss = (GameObject)Resources.Load("Bigcoineffect");
	}
	 
    public int Impact ()
	{
		Instantiate(ss,transform.position,transform.rotation);
		Destroy(transform.parent.gameObject);
        return Flag;
	}
	 
    public int Steped ()
	{
		return -1;
	}
	 
}
