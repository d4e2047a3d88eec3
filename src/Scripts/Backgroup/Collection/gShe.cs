/*
 * Each frame, keeps a sprite at the player's x and rests it on ground found by a 2-unit downward
 * raycast, scaling and fading it with the player's height above it. When no Map ground is hit, it
 * is hidden and placed just under the player. When the player runs more than 3 units up, it is
 * also snapped under the player.
 */
using UnityEngine;

public class gShe : MonoBehaviour {
    RaycastHit2D hit;
    Vector3 position;
    GameObject Garen;
    float height;
    Animator anim;
    bool isRunning;
    Color c;
	// Use this for initialization
	void Start () {
        isRunning = true;
        Garen = GarenControl.GetGaren();
        anim = Garen.transform.FindChild("Garen").GetComponent<Animator>();
        c = gameObject.GetComponent<SpriteRenderer>().color;
	}
	
	// Update is called once per frame
	void Update () {
        hit = Physics2D.Raycast(transform.position, -Vector2.up, 2, 1 << LayerMask.NameToLayer("Foregdroun"));
        height = Garen.transform.position.y - transform.position.y;
        // Example: at height 2 the scale is (1.9, 2.7), and it shrinks further as the player
        // rises.
        transform.localScale = new Vector3(height * (-0.15f) + 2.2f, height * (-0.15f) + 3, 1);
        position.x = Garen.transform.position.x;
        isRunning = anim.GetCurrentAnimatorStateInfo(0).IsName("Run");
        if (hit && hit.collider.tag == "Map" && height > 0)
        {
            if (hit.collider.name == "a" || hit.collider.name == "Goupfloor")
            {
                // Alpha falls 0.06 per unit of height, for example 0.5 at height 5.
                c.a = -0.06f * height + 0.8f;
                position.y = hit.point.y;
                gameObject.GetComponent<SpriteRenderer>().color = c;
            }
            else if (hit.collider.name == "Step")
            {
                gameObject.GetComponent<SpriteRenderer>().color = new Color(255, 255, 255, 0);
            }
            if (isRunning && height > 3)
            {
                position.y = Garen.transform.position.y - 0.5f;
            }
        }
        else
        {
            gameObject.GetComponent<SpriteRenderer>().color = new Color(255, 255, 255, 0);
            position.y = Garen.transform.position.y - 0.5f;
        }
        transform.position = position;
	
	}
}
