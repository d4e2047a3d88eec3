/*
 * Start button that turns the title screen into the running game. OnClick reads the tag object's
 * rotation to choose between starting the run and playing the closing tweens. Run shows purchased
 * props and the score bonus from PlayerPrefs, swaps the music and starts the character's intro
 * animation. It then plays the in-game UI tweens and destroys the menu objects, this button
 * included. Start calls Run at once when the Replay flag is set.
 */
using UnityEngine;

public class Start_In : MonoBehaviour
{
    public AudioClip closeClip;
	public AudioClip gameMusicLoop;
    public GameObject tag;
    public GameObject target;
    public GameObject control_Button;
	public TweenAlpha playMenu;
	public GameObject set_button;
	public GameObject setMenu;
	public GameObject gameLogo;
	public TweenAlpha gamelogoTween;
	public TweenPosition gamelogo1;
	public GameObject gamelogo2;
	public GameObject gamelogo3;
	public GameObject propSD;
	public TweenTransform doubleCoins;
	public TweenTransform doublescore;
	public TweenTransform scoreUp;
	public UISprite bestStar;
	public GameObject richGaren;

	private UIPlayTween[] playTs;
	private UIPlayTween[] con_playTs;
	private TweenAlpha tAlpha;
	private BoxCollider boxColl;
	private GameObject thumb;
	private GameObject power01;
	private GameObject power02;
	private GameObject power03;
	private GameObject power04;

	private float destroy;
    // Use this for initialization
    void Start()
    {
		boxColl = transform.GetComponent<BoxCollider>();
        playTs = target.GetComponents<UIPlayTween>();
        tAlpha = target.GetComponent<TweenAlpha>();
        con_playTs = control_Button.GetComponents<UIPlayTween>();
		thumb = transform.parent.FindChild ("PlayMenu").FindChild ("PowerBar").FindChild ("FeverBar").FindChild ("thumb").gameObject;
		power01 = playMenu.transform.FindChild ("PowerBar").FindChild ("FeverBar").FindChild ("Power01").gameObject;
		power02 = playMenu.transform.FindChild ("PowerBar").FindChild ("FeverBar").FindChild ("Power02").gameObject;
		power03 = playMenu.transform.FindChild ("PowerBar").FindChild ("FeverBar").FindChild ("Power03").gameObject;
		power04 = playMenu.transform.FindChild ("PowerBar").FindChild ("FeverBar").FindChild ("Power04").gameObject;

		// Delay before this button and gameLogo are destroyed in Run; on a replay it is 0, so they
		// are removed immediately.
		destroy = 0.4f;

		if (PlayerPrefs.GetInt ("Replay") == 1)
		{
			destroy = 0.0f;
			Run();
			// Cleared after use, so only the next Start skips the menu.
			PlayerPrefs.SetInt("Replay", 0);
		}
    }

    void OnClick()
    {
		// Turned off during handling; every path restores it except Run, which destroys this
		// object.
		boxColl.enabled = false;

        // rotation.y is the quaternion y component, so 0 means unrotated and about -1 means turned
        // 180 degrees; the -0.9999999 bound tolerates float error, and any other value only
        // restores the collider.
        if (tag.transform.rotation.y == 0)
        {
			Run ();
        }
        else if (tag.transform.rotation.y <= -0.9999999)
        {
            PlayUIAudio.PlayUISound(closeClip);

            foreach (var t in playTs)
                t.Play(true);

            foreach (var t in con_playTs)
            {
                if (t.tweenTarget.name == "Setting" || t.tweenTarget.name == "Game_Logo")
                    t.Play(true);
            }

			boxColl.enabled = true;
        }
        else
            boxColl.enabled = true;
    }

	public void Run()
	{
		// The very first play only sets the flag and skips the prop and bonus display.
		if (PlayerPrefs.GetInt ("FirstPlay") == 0)
		{
			PlayerPrefs.SetInt ("FirstPlay", 1);
		}
		else
		{
			if(PlayerPrefs.GetInt ("protect") == 1)
			{
				propSD.SetActive(true);
			}
			
			if(PlayerPrefs.GetInt ("doubleScore") == 1)
			{
				doublescore.PlayForward();
			}

			if(PlayerPrefs.GetInt ("doubleCoin") == 1)
			{
				doubleCoins.PlayForward ();
			}

			if(PlayerPrefs.GetInt ("reviveOnce") == 1)
			{
				playMenu.transform.FindChild ("resurgenceSign").gameObject.SetActive (true);
			}

			ResetData d = Data.GetData ().Redata;
			// Example: FSZJ 2, FSJC 1, GarenLevel 10 and doubleScore 1 give (0.2 + 0.5 + 0.1 +
			// 0.5) * 100 = 130.
			float score = (d.FSZJ* 0.1f + d.FSJC *0.5f + PlayerPrefs.GetInt ("GarenLevel") *0.01f + PlayerPrefs.GetInt ("doubleScore") *0.5f) * 100;
			scoreUp.transform.FindChild ("number").GetComponent<UILabel> ().text = score.ToString();
			scoreUp.PlayForward ();
			playMenu.transform.FindChild ("Pause_Button").GetComponent<PauseButton>().DoublePlayBack();

			if(PlayerPrefs.GetInt ("KingCoins") == 1)
				richGaren.SetActive (true);

			else
				richGaren.SetActive (false);

		}

		Data.GetData ().GetComponent<AudioSource> ().clip = gameMusicLoop;
		Data.GetData ().GetComponent<AudioSource> ().Play ();

		//设置游戏开始动画

		GarenControl.GetGaren ().transform.localScale = new Vector3 (1.1f, 1.1f, 1.1f);
		GarenControl.GetGaren ().transform.FindChild ("Effect").FindChild ("YouArrow").gameObject.GetComponent<Animator> ().Play ("YouArrow");
		GarenControl.GetGarenControl().IsStartRun = true;
		GarenControl.GetGarenControl().anim.SetBool("isStart", false);
		GarenControl.GetGarenControl().anim.Play("Garendance");

		BestStar ();
		tAlpha.Play();
		power01.SetActive(true);
		power02.SetActive(true);
		power03.SetActive(true);
		power04.SetActive(true);
		playMenu.Play ();
		gamelogoTween.Play ();
		// gameLogo and this button wait destroy seconds, while gamelogo2 always waits 0.4 s after
		// its colour tween starts.
		Destroy(setMenu);
		Destroy(set_button);
		Destroy(gameObject, destroy);
		gamelogo1.PlayForward ();
		Destroy (gameLogo, destroy);
		gamelogo2.GetComponent<TweenAlpha>().enabled = false;
		gamelogo2.GetComponent<TweenColor> ().PlayForward ();
		Destroy (gamelogo2, 0.4f);
		Destroy (gamelogo3);
		thumb.SetActive(true);
		GameObject.FindGameObjectWithTag ("UI_Root").transform.FindChild ("SetMenu").GetComponent<AudioSubject>().FirstCheck();
	}

	/// <summary>
	/// Maps the stored score to a star: under 50000 copper, 150000 silver, 300000 gold, 500000
	/// platinum, 1000000 diamond, otherwise king. For example, 200000 gives goldenStar.
	/// </summary>
	private void BestStar()
	{
		int score = PlayerPrefs.GetInt ("Player Score");

		if (score < 50000)
		{
			bestStar.spriteName = "copperStar";
		}
		else if (score < 150000)
		{
			bestStar.spriteName = "silverStar";
		}
		else if (score < 300000)
		{
			bestStar.spriteName = "goldenStar";
		}
		else if (score < 500000)
		{
			bestStar.spriteName = "platinumStar";
		}
		else if (score < 1000000)
		{
			bestStar.spriteName = "diamondStar";
		}
		else
		{
			bestStar.spriteName = "kingStar";
		}
	}
}
