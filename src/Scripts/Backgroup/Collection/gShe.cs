using UnityEngine;

public class gShe : MonoBehaviour {
    RaycastHit2D Goo;
    Vector3 b1;
    GameObject Garen;
    float xdis;
    Animator anim;
    bool Temp;
    Color c;
	// Use this for initialization
	void Start () {
        Temp = true;
        Garen = GarenControl.GetGaren();
        anim = Garen.transform.FindChild("Garen").GetComponent<Animator>();
        c = gameObject.GetComponent<SpriteRenderer>().color;
	}
	
	// Update is called once per frame
	void Update () {
        Goo = Physics2D.Raycast(transform.position, -Vector2.up, 2, 1 << LayerMask.NameToLayer("Foregdroun"));
        xdis = Garen.transform.position.y - transform.position.y;
        transform.localScale = new Vector3(xdis * (-0.15f) + 2.2f, xdis * (-0.15f) + 3, 1);
        b1.x = Garen.transform.position.x;
        Temp = anim.GetCurrentAnimatorStateInfo(0).IsName("Run");
        if (Goo && Goo.collider.tag == "Map" && xdis > 0)
        {
            if (Goo.collider.name == "a" || Goo.collider.name == "Goupfloor")
            {
                c.a = -0.06f * xdis + 0.8f;
                b1.y = Goo.point.y;
                gameObject.GetComponent<SpriteRenderer>().color = c;
            }
            else if (Goo.collider.name == "Step")
            {
                gameObject.GetComponent<SpriteRenderer>().color = new Color(255, 255, 255, 0);
            }
            if (Temp && xdis > 3)
            {
                b1.y = Garen.transform.position.y - 0.5f;
            }
        }
        else
        {
            gameObject.GetComponent<SpriteRenderer>().color = new Color(255, 255, 255, 0);
            b1.y = Garen.transform.position.y - 0.5f;
        }
        transform.position = b1;
	
	}
}
