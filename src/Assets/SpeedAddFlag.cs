/*
 * Polls every 0.05 s until this flag is less than 10 units ahead of the player on x, then plays
 * SpeedupBoard once and stops polling.
 */
using UnityEngine;

public class SpeedAddFlag : MonoBehaviour {
    GameObject garen;
    Animator anim;
	// Use this for initialization
	void Start () {
        garen = GarenControl.GetGaren();
        anim = this.GetComponent<Animator>();
        InvokeRepeating("Check_Dis", 0.2f, 0.05f);
	
	}

    void Check_Dis()
    {
        if (transform.position.x - garen.transform.position.x < 10)
        {
            anim.Play("SpeedupBoard");
            CancelInvoke("Check_Dis");
        }
    }
}
