/*
 * A target that bobs with one of three randomly chosen animations. When struck by a knife or axe
 * clone, it knocks its two child bodies away and throws coins.
 */
using UnityEngine;

public class ShootTarget : MonoBehaviour {

 
  
    Rigidbody2D target01;
    Rigidbody2D target02;
    float gravity ;
    int random;
    // Use this for initialization
	void Start () {

        // Random.Range(1, 4) yields 1, 2 or 3, which selects TargetUpDown1 to TargetUpDown3 and
        // the coin count below.
        random = Random.Range(1, 4);
        // Despite its name, this only scales the pieces' spin, from 1 to 5.
        gravity = Random.Range(1f, 5f);
        gameObject.GetComponent<Animator>().Play("TargetUpDown" + random);
        target01 = transform.FindChild("taget01").gameObject.rigidbody2D;
        target02 = transform.FindChild("taget02").gameObject.rigidbody2D;

	
	}
	
    void OnTriggerEnter2D(Collider2D coll) {//2d

        string name = coll.name;
        if (name == "knife(Clone)"||name == "axe(Clone)") {
            // Disabling the box collider and animator stops further trigger hits from it and
            // leaves the pieces to physics.
            gameObject.GetComponent<BoxCollider2D>().enabled =false;
            transform.gameObject.GetComponent<Animator>().enabled = false;
            target02.gravityScale = 8f;
            target02.velocity = new Vector2(1, 0) * 25+Vector2.up*5;
            target02.angularVelocity = gravity * 100;
            target01.gravityScale = 10f;
            target01.velocity = new Vector2(1, 0) * 30;
            target01.angularVelocity = gravity * 160;
            // Animations 1 and 3 throw 10 coins; animation 2 throws 15.
            if (random == 1 || random == 3)
            {
                ThrowCoin.ThrowCoins(gameObject.transform.position, 10);
            }
            else if (random == 2 || random == 4) {
                ThrowCoin.ThrowCoins(gameObject.transform.position, 15);
            }
        
        }
    
    
    
    }
}
