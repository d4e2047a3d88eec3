/*
 * Handles trigger contacts while this object is active. Anything with a Deathable component is
 * killed and loses its box collider. Bullets and objects named LKS are destroyed, and BLZ_hand1 is
 * moved to layer 19. In game mode 3, hits on ToDeath, Hero or Soldier tags also spawn a
 * short-lived hit effect beside the player object cached in Start.
 */
using UnityEngine;

public class UniqueSkill : MonoBehaviour {

   
    private GameObject garen;

    

	// Use this for initialization
	void Start () {
        garen = GarenControl.GetGaren();
	
	}
	
	void OnTriggerEnter2D (Collider2D coll) {
       

        Deathable deathObj = coll.gameObject.GetComponent<Deathable>();

        if (deathObj != null)
        {
            deathObj.Death();
            // Disabling the box collider keeps that collider from raising further contacts after
            // Death has run.
            if (coll.GetComponent<BoxCollider2D>() != null)
            {
                coll.GetComponent<BoxCollider2D>().enabled = false;
            }
        }

        if (coll.tag == "Bullet")
        {
            Destroy(coll.gameObject);
        }
        if (coll.name == "BLZ_hand1")
        {
            coll.gameObject.layer = 19;
        }
        if (coll.name == "LKS")
        {
            Destroy(coll.gameObject);
        }

        string tag = coll.tag;
        if (GarenControl.GetGarenControl().gameMode == 3)
        {
            if (tag == "ToDeath" || tag == "Hero" || tag == "Soldier")
            {

                string gameName = coll.transform.name;


                string hitName = "Heroskilled";
                if (coll.gameObject.name == "JinxF")
                {
                    hitName = "JinxKilled";
                }
                else if (tag == "Soldier" || gameName == "BOBY" || gameName == "KQ" || gameName == "NewMalphite")
                {
                    // Integer Random.Range excludes the maximum, so this picks Hit01 or Hit02.
                    hitName = "Hit0" + Random.Range(1, 3);
                }
                else
                {
                    hitName = "Heroskilled";
                }
                // The effect appears 5 units right of and 1 unit above the player and is destroyed
                // after one second.
                Vector3 vec = new Vector3(garen.transform.position.x + 5, garen.transform.position.y + 1, garen.transform.position.z);
                GameObject go = (GameObject)Instantiate(Resources.Load<GameObject>(hitName), vec, Quaternion.identity);
                Destroy(go, 1);

            }
        }
	}
}
