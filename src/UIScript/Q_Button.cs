/*
 * Q skill button. Awake picks one of two mirrored layouts and Start caches the controller, the
 * animator and the sibling controls. Presses are routed by the controller's gameMode, and mode 2
 * throws a projectile and starts a fill-based cooldown that ButtonCD runs down.
 */
using UnityEngine;

public class Q_Button : MonoBehaviour 
{

	public GameObject axe;
	public GameObject knife;

	private Animator anim;
	private GarenControl garenc;
	private int gameMode;
	private bool isAxe;
	private float cd = 1.0f;
	private UISprite uiSprite;
	private GameObject garen;

	private Transform qset1;
	private Transform qset2;
	private Transform jset1;
	private Transform jset2;

	private BoxCollider jump;
	private BoxCollider barbutton;
	private GameObject tapRight;
	// Use this for initialization


	void Awake()
	{
		qset1 = transform.parent.FindChild("Q_Button");
		qset2 = transform.parent.FindChild("Q_ButtonL");
		jset1 = transform.parent.FindChild("JumpButton");
		jset2 = transform.parent.FindChild("JumpButtonL");

		// An unset key reads as 0, so the default layout pairs Q_Button with JumpButtonL; any
		// nonzero value swaps both, and a scale of 0 hides a button.
		int temp = PlayerPrefs.GetInt("QButtonSet");

		if (temp == 0)
		{
			qset1.localScale = new Vector3(1, 1, 1);
			qset2.localScale = new Vector3(0, 0, 1);
			jset1.localScale = new Vector3(0, 0, 1);
			jset2.localScale = new Vector3(1, 1, 1);
		}
		else
		{
			qset1.localScale = new Vector3(0, 0, 1);
			qset2.localScale = new Vector3(1, 1, 1);
			jset2.localScale = new Vector3(0, 0, 1);
			jset1.localScale = new Vector3(1, 1, 1);
		}
	}

	void  Start ()
	{
		anim = GarenControl.GetGarenControl ().anim;
		garenc = GarenControl.GetGarenControl ();
		garen = GarenControl.GetGaren ();
		uiSprite = gameObject.GetComponent<UISprite> ();
		jump = transform.parent.FindChild ("JumpButtonL").GetComponent<BoxCollider>();
		barbutton = transform.parent.FindChild ("BarButton").GetComponent<BoxCollider>();
		tapRight = transform.parent.FindChild ("TapRight").gameObject;
	}


	void OnPress (bool isPressed)
	{
		if (!garenc.isOutControl)
		{
			// A press while Map_Begin still exists begins the run: the hint, the other inputs and
			// this collider are disabled before ChangeVelocityX(2) is called.
			if(isPressed && GameObject.Find ("Map_Begin") != null)
			{
				tapRight.SetActive(false);
				jump.enabled = false;
				barbutton.enabled = false;
				GetComponent<BoxCollider>().enabled = false;

				GarenControl.GetGarenControl().ChangeVelocityX(2);
			}

			gameMode = garenc.gameMode;

			// Modes 0, 1 and 3 only mirror the press state into the isDown_Q animator bool.
			if (gameMode == 0 || gameMode == 3)
			{
				if (isPressed)
				{
					anim.SetBool ("isDown_Q", true);
				}

				else
				{
					anim.SetBool("isDown_Q", false);
				}
			}
			else if (gameMode == 1)
			{
				if (isPressed)
				{
					anim.SetBool ("isDown_Q", true);
				}
				
				else
				{
					anim.SetBool("isDown_Q", false);
				}
			}
			else if (gameMode == 2)
			{
				isAxe = garenc.isAxe;

				if(isPressed)
				{
					// The axe arcs with gravity scale 10 from velocity (55, 35), spins, and is
					// removed after 4 s; the knife flies straight at 40 and is removed after 1 s.
					if (isAxe)
					{
						Vector3 pos = garen.transform.position;
						GameObject bullet_Clone = (GameObject)Instantiate(axe, pos, garen.transform.rotation);
						bullet_Clone.rigidbody2D.gravityScale = 10;
						bullet_Clone.rigidbody2D.velocity = Vector2.right * 55 + Vector2.up * 35;
						bullet_Clone.rigidbody2D.angularVelocity = -720;
						Destroy(bullet_Clone, 4);
					}
					else
					{
						Vector3 pos = garen.transform.position;
						GameObject bullet_Clone = (GameObject)Instantiate(knife, pos, garen.transform.rotation);
						bullet_Clone.rigidbody2D.velocity = Vector2.right * 40;
						Destroy(bullet_Clone, 1);
					}
	

					uiSprite.type = UISprite.Type.Filled;
					// The collider stays off until ButtonCD re-enables it, so no second throw can
					// start during the cooldown.
					GetComponent<BoxCollider>().enabled = false;
					InvokeRepeating("ButtonCD", 0.01f, 0.05f);
				}
			}
		}
	}// End OnPress(...)
	
	
	/// <summary>
	/// Runs every 0.05 s, showing cd and then lowering it by 0.05. Starting from 1.0 it takes about
	/// 21 ticks, roughly one second, to reach about 0, and the 0.01 threshold absorbs float drift.
	/// At that point the fill and collider are restored and the repeat is cancelled.
	/// </summary>
	void ButtonCD()
	{
		uiSprite.fillAmount = cd;
		
		if (cd > 0.01f)
			cd -= 0.05f;
		else
		{
			cd = 1.0f;
			uiSprite.fillAmount = 1.0f;
			GetComponent<BoxCollider>().enabled = true;
			CancelInvoke("ButtonCD");
		}
	}

}
