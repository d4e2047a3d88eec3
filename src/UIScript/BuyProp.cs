/*
 * Sells one daily prop per shop item, chosen by the object's name. State lives in the preference
 * "<name>Got": today's date text, an underscore, and 1 if bought today or 0. Start finds the UI
 * objects and calls UpdateProp, which locks the item or starts a new day. OnClick charges from
 * "Player Coins", or opens the coin store when the balance is short.
 */
using UnityEngine;
using System;

public class BuyProp : MonoBehaviour {

	//购买声音播放
	public AudioClip buyClip;
	//点击后No Money声音播放
	public AudioClip noMoneyClip;


	private GameObject productlight;
	private GameObject price;
	private GameObject back;
	private	GameObject tomorrow;
	private TweenScale buyPropSuccess;
	private UISprite mysprite;
	private UISprite childsprite;
	private string propname;
	private UILabel mymoney;
	private int playerCoins;
	private int propPrice;
	private GameObject tostore;

	// Use this for initialization
	void Start () {
		if(!PlayerPrefs.HasKey("reviveOnceGot"))
		{
			PlayerPrefs.SetString("reviveOnceGot",System.DateTime.Now.Date.ToString() + "_0");
			PlayerPrefs.SetString("doubleScoreGot",System.DateTime.Now.Date.ToString() + "_0");
			PlayerPrefs.SetString("doubleCoinGot",System.DateTime.Now.Date.ToString() + "_0");
		}
		
		propPrice = 0;
		playerCoins = 0;
		// These paths climb four parents to the shop root, so the item must stay at that depth.
		mymoney = transform.parent.parent.parent.parent.FindChild("Top").FindChild ("getmoney").FindChild ("MyMoney").GetComponent<UILabel>();
		tostore = transform.parent.parent.parent.parent.FindChild("ToCoinStore").gameObject;
		back = transform.parent.parent.parent.parent.FindChild("BackScreen").gameObject;
		buyPropSuccess = transform.parent.parent.parent.parent.FindChild("BuySuccessPanel").GetComponent<TweenScale>();
		productlight = transform.FindChild ("Productlight").gameObject;
		price = transform.FindChild ("price").gameObject;
		tomorrow = transform.FindChild ("tomorrow").gameObject;
		mysprite = transform.GetComponent<UISprite>();
		childsprite = transform.FindChild ("prop").GetComponent<UISprite>();
		propname = gameObject.name;
		
		UpdateProp();


	}
	
	void OnClick()
	{	

		// Price comes from the object's name, e.g. "doubleCoin" costs 2000, so a player holding
		// 2500 coins is left with 500.
		if(propname == "reviveOnce")
		{
			propPrice = 1000;
		}

		if(propname == "doubleScore")
		{
			propPrice = 3000;
		}

		if(propname == "doubleCoin")
		{
			propPrice = 2000;
		}
		
		playerCoins = PlayerPrefs.GetInt("Player Coins");

		if(playerCoins < propPrice)
		{
			PlayUIAudio.PlayUISound(noMoneyClip);
			back.SetActive(true);
			tostore.SetActive(true);
		}
		else
		{
			PlayUIAudio.PlayUISound(buyClip);
			// Applies the same locked look as UpdateProp and stores today's date with flag 1, so
			// the item stays locked until the date changes.
			PlayerPrefs.SetInt(propname, 1);
			buyPropSuccess.gameObject.SetActive(true);
			buyPropSuccess.PlayForward();
			back.SetActive(true);
			mymoney.text = (playerCoins - propPrice).ToString();
			PlayerPrefs.SetInt("Player Coins",playerCoins - propPrice);
			GetComponent<BoxCollider>().enabled = false;
			productlight.SetActive(false);
			price.SetActive(false);
			tomorrow.SetActive(true);
			mysprite.spriteName = "product02";
			childsprite.spriteName = propname + "1";
			PlayerPrefs.SetString(propname+"Got",System.DateTime.Now.Date.ToString()+"_1");

		}
	}
	//定时道具更新
	void UpdateProp ()
	{
		// Text before the underscore is the date. A match with today plus flag 1 locks the item,
		// while any other date rewrites the key to today with flag 0.
		string propData = PlayerPrefs.GetString(propname+"Got");
		string[] temp = propData.Split('_');
		//刷新道具
		
		if(System.DateTime.Now.Date.ToString().Equals(temp[0]))
		{
			if(temp[1] == "1")
			{
				GetComponent<BoxCollider>().enabled = false;
				productlight.SetActive(false);
				price.SetActive(false);
				tomorrow.SetActive(true);
				mysprite.spriteName = "product02";
				childsprite.spriteName = propname + "1";
			}
		}
		else
		{
			PlayerPrefs.SetString(propname+"Got",System.DateTime.Now.Date.ToString()+"_0");
		}
	}

}
