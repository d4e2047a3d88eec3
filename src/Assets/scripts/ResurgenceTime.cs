/*
 * Runs the revive countdown and the heart-paid revive for the player. Start caches scene objects
 * found by tag and by child path, and the countdown stays idle until reset is called. Update
 * drains the sprite's fill over changeTime, and if the fill empties, the game-over flow runs and a
 * new scene loads. A click runs OnClick, which spends hearts saved in PlayerPrefs under "revive",
 * stops the countdown, refills the sprite, plays the heart and panel tweens and then calls
 * GarenResurgence.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;


public class ResurgenceTime : MonoBehaviour 
{
	/// <summary>
	/// Number of paid revives so far; it sets the price of the next one and which heart slots
	/// ResurgenceCount and OnClick show.
	/// </summary>
	public int clickCount { get; set; }
	public GameObject revive, reviveParticle;
	
	GameObject garen;
	TweenPosition tweenPosition;
	Animator anim;
	TweenTransform skinTween;
	TweenPosition smallResurgence;
	UISprite time;
	float passTime;
	float changeTime;
	TweenPosition tp;
	bool isTimeUp;
	bool isOnClick;
	float filla;
	float resurgenceTime; 
	TweenAlpha ta;
	Data data;
	BoxCollider boxColl;
	TweenColor tColor;
	GameObject slk;
	
	GameObject resurgence;
	GameObject resurgenceSkip;
	
	UIPlayTween[] hearts;
	GameObject resEmpty1;
	GameObject resEmpty2;
	GameObject resEmpty3;
	GameObject resEmpty4;
	GameObject resEmpty5;
	UILabel heartCount;
	BoxCollider skipColl;
	BoxCollider pausebutton;
	
	void Start () 
	{
		// Starting true keeps Update's countdown idle until reset is called.
		isTimeUp = true;
		passTime = 0;			
		// Countdown and refill lengths in seconds; with 3.5 the button locks once fill drops to
		// 0.04, about 3.36 s in.
		changeTime = 3.5f;
		resurgenceTime = 0.2f;
		clickCount = 0;  	

		time = transform.GetComponent<UISprite>();
		tp = transform.parent.parent.GetComponent<TweenPosition>();
		isOnClick = false;
		ta = transform.FindChild("Afterlight").GetComponent<TweenAlpha>();
		resurgence = GameObject.FindGameObjectWithTag("UI_Root").transform.FindChild("Resurgence").gameObject;
		resurgenceSkip = GameObject.FindGameObjectWithTag("UI_Root").transform.FindChild("ResurgenceSKIP").gameObject; 
		garen = GameObject.FindGameObjectWithTag("Player");
		tweenPosition = GameObject.FindGameObjectWithTag("UI_Root").transform.FindChild("Resurgence").GetComponent<TweenPosition>();
		anim = garen.GetComponent<Animator>();
		skinTween = GameObject.FindGameObjectWithTag("UI_Root").transform.FindChild("ResurgenceSKIP").FindChild("Skip").GetComponent<TweenTransform>();
		smallResurgence = GameObject.FindGameObjectWithTag("UI_Root").transform.FindChild("Resurgence").FindChild("ResurgenceBG").FindChild("ResurgenceSmallMain").GetComponent<TweenPosition>();
		data = GameObject.FindGameObjectWithTag("Data").GetComponent<Data>();
		
		boxColl = transform.GetComponent<BoxCollider>();
		tColor = transform.GetComponent<TweenColor>();
		slk = transform.parent.FindChild("SLK").gameObject;
		
		hearts = transform.parent.GetComponents<UIPlayTween>();
		resEmpty1 = transform.parent.FindChild("ResurgenceEmpty01").gameObject;
		resEmpty2 = transform.parent.FindChild("ResurgenceEmpty02").gameObject;
		resEmpty3 = transform.parent.FindChild("ResurgenceEmpty03").gameObject;
		resEmpty4 = transform.parent.FindChild("ResurgenceEmpty04").gameObject;
		resEmpty5 = transform.parent.FindChild("ResurgenceEmpty05").gameObject;
		heartCount = GameObject.FindGameObjectWithTag("UI_Root").transform.FindChild("Resurgence")
			.FindChild("ResurgenceBG").FindChild("ResurgenceSmallMain").FindChild("HeartCount")
			.GetComponent<UILabel>();
		skipColl = transform.parent.parent.parent.FindChild("ResurgenceSKIP").FindChild("Skip").GetComponent<BoxCollider>();
		pausebutton = GameObject.FindGameObjectWithTag("UI_Root").transform.FindChild("PlayMenu")
			.FindChild("Pause_Button").GetComponent<BoxCollider>();
	}
	
	void Update () 
	{
		if(isTimeUp == false)
		{
			passTime += Time.deltaTime;
			float t = passTime/changeTime;
			time.fillAmount = Mathf.Lerp(1, 0 , t);
		    
			// Disables the button just before the end, so a click cannot start a revive as the
			// countdown expires.
			if(time.fillAmount<=0.04)
			{
				boxColl.enabled=false;
				
			}
			// From the frame the fill hits zero, the game-over calls repeat each frame while the
			// panels close in steps at 0.1, 0.3 and 0.4 s past changeTime; isTimeUp turns true
			// only at the last step, which ends the repeats.
			if(time.fillAmount <= 0)
			{
				data.SetGameO();
				PlayerPrefs.SetInt("reviveOnce",0);
				PlayerPrefs.SetInt("doubleCoin",0);
				skinTween.PlayReverse();
				if(passTime >= changeTime + 0.1f)
				    smallResurgence.PlayReverse();
				if(passTime >= changeTime + 0.3f)
					tweenPosition.PlayReverse();
				if(passTime >= changeTime + 0.4f)
				{
					isTimeUp = true;
					// Players with draw coins go to DrawCard, with the Data object's audio stopped
					// first; others go straight to GameOver.
					if(data.GetDrawCoins() <= 0)
                  		Application.LoadLevel("GameOver");
					else
					{
						Data.GetData().GetComponent<AudioSource>().Stop();
						Application.LoadLevel("DrawCard");
					}
				}
			}
		}
		
		// Refill phase started by OnClick: fill rises from its value at the click (filla) to 1
		// over resurgenceTime, then the Afterlight alpha tween plays and both phases are off.
		if(isOnClick)
		{
			tColor.enabled=false;
			time.color=Color.white;
			passTime += Time.deltaTime;
			float t = passTime/resurgenceTime;
			time.fillAmount = Mathf.Lerp(filla, 1 ,t);
			if(time.fillAmount >= 1)
			{
				isOnClick=false;
				isTimeUp = true;
				passTime = 0;
				ta.Play();
			}
		}
	}
	
	/// <summary>
	/// Starts a fresh countdown from full fill and clears any refill in progress.
	/// </summary>
	public void reset()
	{
		time.fillAmount = 1;
		passTime = 0;
		isTimeUp = false;
		isOnClick = false;
	}
	
	public void SetIsTimeUp(bool timeUp)
	{
		isTimeUp = timeUp;
	}
		
	/// <summary>
	/// Cost uses clickCount after the increment: 1 heart first, 3 second, 5 after that. E.g. with 2
	/// hearts saved, a second click gives -1, so nothing is spent and clickCount is rolled back,
	/// keeping the price unchanged.
	/// </summary>
	IEnumerator OnClick()
    {
		clickCount++;
		int heartsLeft = PlayerPrefs.GetInt("revive");
		
		if(clickCount == 1)
			heartsLeft -= 1;
		else if(clickCount == 2)
			heartsLeft -= 3;
		else if(clickCount > 2)
			heartsLeft -= 5;

		// Both buttons stay locked for the whole coroutine and are re-enabled at the end on either
		// path, along with the pause button.
		boxColl.enabled = false;
		skipColl.enabled = false;
		if(heartsLeft > -1)
		{
			heartCount.text = "x" + heartsLeft;
			PlayerPrefs.SetInt("revive",heartsLeft);
			filla = time.fillAmount;
			
			TweenScale.Begin(this.gameObject, 0.1f, new Vector3(0.9f, 0.9f, 0.9f));
			yield return new WaitForSeconds(0.1f);
			TweenScale.Begin(this.gameObject, 0.1f, new Vector3(1f, 1f, 1f));
			yield return new WaitForSeconds(0.1f);
			
			// Stopping the countdown and starting the refill together hands Update from one phase
			// to the other; passTime is reset because both phases use it.
			isTimeUp=true;
			isOnClick = true;
			passTime = 0;
			
			yield return new WaitForSeconds(0.5f);
			// Lights the slots matching the price just paid: slot 3 for one heart, slots 2–4 for
			// three, all five for five, 0.1 s apart; hearts[0..4] serve as the tweens for slots
			// 01–05.
			if(clickCount == 1)
			{
				resEmpty3.transform.FindChild("heart").gameObject.SetActive(true);
				hearts[2].Play(true);
			}
			else if(clickCount == 2)
			{
				resEmpty2.transform.FindChild("heart").gameObject.SetActive(true);
				hearts[1].Play(true);
				yield return new WaitForSeconds(0.1f);
				resEmpty3.transform.FindChild("heart").gameObject.SetActive(true);
				hearts[2].Play(true);
				yield return new WaitForSeconds(0.1f);
				resEmpty4.transform.FindChild("heart").gameObject.SetActive(true);
				hearts[3].Play(true);
			}
			else
			{
				resEmpty1.transform.FindChild("heart").gameObject.SetActive(true);
				hearts[0].Play(true);
				yield return new WaitForSeconds(0.1f);
				resEmpty2.transform.FindChild("heart").gameObject.SetActive(true);
				hearts[1].Play(true);
				yield return new WaitForSeconds(0.1f);
				resEmpty3.transform.FindChild("heart").gameObject.SetActive(true);
				hearts[2].Play(true);
				yield return new WaitForSeconds(0.1f);
				resEmpty4.transform.FindChild("heart").gameObject.SetActive(true);
				hearts[3].Play(true);
				yield return new WaitForSeconds(0.1f);
				resEmpty5.transform.FindChild("heart").gameObject.SetActive(true);
				hearts[4].Play(true);
			}
			
			// After the hearts show, the panels slide back, then the heart tweens reverse and the
			// icons hide 0.2 s later.
			yield return new WaitForSeconds(0.5f);
			ta.PlayReverse();
			skinTween.PlayReverse();
			smallResurgence.PlayReverse();
			tweenPosition.PlayReverse();
			
			yield return new WaitForSeconds(0.2f);
			if(clickCount == 1)
			{
				hearts[2].Play(false);
				yield return new WaitForSeconds(0.2f);
				resEmpty3.transform.FindChild("heart").gameObject.SetActive(false);
			}
			else if(clickCount == 2)
			{
				hearts[1].Play(false);
				hearts[2].Play(false);
				hearts[3].Play(false);
				yield return new WaitForSeconds(0.2f);
				resEmpty2.transform.FindChild("heart").gameObject.SetActive(false);
				resEmpty3.transform.FindChild("heart").gameObject.SetActive(false);
				resEmpty4.transform.FindChild("heart").gameObject.SetActive(false);
			}
			else
			{
				hearts[0].Play(false);
				hearts[1].Play(false);
				hearts[2].Play(false);
				hearts[3].Play(false);
				hearts[4].Play(false);
				yield return new WaitForSeconds(0.2f);
				resEmpty1.transform.FindChild("heart").gameObject.SetActive(false);
				resEmpty2.transform.FindChild("heart").gameObject.SetActive(false);
				resEmpty3.transform.FindChild("heart").gameObject.SetActive(false);
				resEmpty4.transform.FindChild("heart").gameObject.SetActive(false);
				resEmpty5.transform.FindChild("heart").gameObject.SetActive(false);
			}
			
			resurgence.SetActive(false);
			resurgenceSkip.SetActive(false);
			tColor.enabled=true;
			slk.SetActive(false);
			GarenResurgence();
		}	
		else
			clickCount--;
		boxColl.enabled=true;
		skipColl.enabled=true;
		pausebutton.enabled=true;
		
	}
	
	/// <summary>
	/// Shows empty slots for the next revive's price, one step behind OnClick: clickCount 0 shows
	/// slot 3 (cost 1), 1 shows slots 2–4 (cost 3), higher shows all five.
	/// </summary>
	public void ResurgenceCount()
	{
		if(clickCount == 0)
		{
			resEmpty3.SetActive(true);
		}
		else if(clickCount == 1)
		{
			resEmpty2.SetActive(true);
			resEmpty3.SetActive(true);
			resEmpty4.SetActive(true);
		}
		else if(clickCount > 1)
		{
			resEmpty1.SetActive(true);
			resEmpty2.SetActive(true);
			resEmpty3.SetActive(true);
			resEmpty4.SetActive(true);
			resEmpty5.SetActive(true);
		}
	}
	
	/// <summary>
	/// Spawns the revive prefab at y 6.5, lifts the player to y 10, and spawns the particle effect
	/// at y 2.3, destroying it after 5 s.
	/// </summary>
	public void GarenResurgence()
	{
		Instantiate(revive, new Vector3(garen.transform.position.x,6.5f,0), garen.transform.rotation);
		garen.transform.position = new Vector3(garen.transform.position.x,10f,garen.transform.position.z);
		GameObject reviveParticleClone = (GameObject)Instantiate(reviveParticle, new Vector3(garen.transform.position.x,2.3f,0), garen.transform.rotation);

		GetComponent<playAudio>().PlayC1();
		Destroy(reviveParticleClone,5f);
		
		// Then plays Killall on the Track object and restores the player through GarenControl: 0.5
		// fever energy with auto-add, zero horizontal velocity, control back, death flag cleared,
		// dance animation, jump count reset, layer 8.
		GameObject.Find("Track").transform.FindChild("Killall").gameObject.GetComponent<Animator>().Play("Killall");
		
		GarenControl.GetGarenControl().fever.AddEnergy(0.5f);
		GarenControl.GetGarenControl().fever.AutoAdd(true);
		GarenControl.GetGarenControl().ChangeVelocityX(0);
		GarenControl.GetGarenControl().RecoverControl();
		GarenControl.GetGarenControl().isDeath = false;
		GarenControl.GetGarenControl().anim.SetBool("isStart", false);
		GarenControl.GetGarenControl().anim.Play("Garendance");
		GarenControl.GetGarenControl().anim.SetInteger("jump_Times", 0);
		
		GarenControl.GetGarenControl().isOutControl = true;
		GarenControl.GetGaren().layer = 8;
		
	}
	
}
