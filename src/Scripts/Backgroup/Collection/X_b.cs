/*
 * Drives an object that wakes once the player comes within distance, optionally moves at a fixed
 * velocity, can expire after lifeTime, and reacts to Death. Start schedules CheckDistance every
 * half second after a one-second delay, and OnEnable stamps the time that lifeTime is measured
 * from. Death picks a reaction by sprite name and clip count, may stop an X_fire emitter on the
 * same object, and scatters coins.
 */
using UnityEngine;

public class X_b : MonoBehaviour
{

    public float lifeTime;
    public float speed_x;
    public float speed_y;
    public int hitLevel;
    public float distance = 50.0f;
    public bool active_Move;
    public GameObject CoinB;
    private float spawnTime;
    private Uni2DSprite self;
    GameObject Coin;
    private bool isActive;
    Vector3 Vec;

    void Start()
    {
        self = gameObject.GetComponent<Uni2DSprite>();
        isActive = false;
        InvokeRepeating("CheckDistance", 1, 0.5f);

    }
    void OnEnable()
    {
        spawnTime = Time.time;
    }

    void Active()
    {
        if (active_Move)
        {
            Move();
        }
    }

    public void Move()
    {
        gameObject.rigidbody2D.velocity = new Vector2(speed_x, speed_y);
    }

    public int Hit()
    {
        return hitLevel;
    }

    public void BeTread()
    {
    }
    public void Death()
    {
        if (self != null)
        {
            if (self.name == "Ziggs_b(Clone)" || self.name == "Ziggs_b")
            {
                self.spriteAnimation.Play(1);
                self.collider2D.isTrigger = true;
                rigidbody2D.velocity = new Vector2(0, 0);
                gameObject.rigidbody2D.gravityScale = 0;
            }
            else if (self.spriteAnimation.ClipCount > 1)
            {
                // With a second clip, the object plays it, is launched upward under stronger
                // gravity, stops firing through X_fire.StopFire and drops coins; if clip 1 is
                // null, only the tag changes.
                if (self.spriteAnimation.GetClipByIndex(1) != null)
                {
                    self.spriteAnimation.Play(1);
                    gameObject.rigidbody2D.gravityScale = 5;
                    rigidbody2D.velocity = new Vector2(0, 20);
                    if (gameObject.GetComponent<X_fire>() != null)
                    {
                        SendMessage("StopFire");
                    }
                    addCoinB();
                }
            }
            else
            {
                Destroy(gameObject);
            }
            // This runs in every branch, including after Destroy, because Unity removes the object
            // only at the end of the frame.
            transform.tag = "Finished";
        }
    }

    public void Destroy_self()
    {
        Destroy(gameObject);
    }

    void CheckDistance()
    {
        if (!isActive)
        {
            // The x difference is also negative once the player is already past, so that activates
            // it too.
            if (gameObject.transform.position.x - GarenControl.GetGaren().transform.position.x < distance)
            {
                isActive = true;
                Active();

            }
        }
        if (lifeTime > 0 && Time.time > spawnTime + lifeTime)
        {
            Destroy(gameObject);
        }
    }

    void addCoinB()
    {
        // Integer Range excludes 4, giving 2 or 3 coins, each placed 0.6 to 1.6 units up and right
        // and thrown at velocity (20, 20).
        int coinAmount = Random.Range(2, 4);
        for (int i = 0; i < coinAmount; i++)
        {
            Vec.x = Random.Range(transform.position.x + 0.6f, transform.position.x + 1.6f);
            Vec.y = Random.Range(transform.position.y + 0.6f, transform.position.y + 1.6f);
            Coin = (GameObject)Instantiate(CoinB, Vec, Quaternion.identity);
            Coin.rigidbody2D.velocity = new Vector2(20, 20);
        }

    }
}
