/*
 * Confirms a rune purchase from the buy-rune panel. The rune comes from the "NameOfBuyRune"
 * preference, read as rune name, hyphen, button name. IsPayFinish looks up the price and, if
 * "Player Coins" covers it, deducts it and updates the coin label. The click then increments the
 * rune's count, refreshes the matching RuneButton and closes the panels, or else opens the coin
 * store.
 */
using UnityEngine;

public class BuyRune : MonoBehaviour {
	private UILabel mymoney;
	private string name;
	private string runeButtonName;
	private string[] names;

	public AudioClip buyClip;
	private GameObject getRune;
	private GameObject back;
	private GameObject tostore;
	private GameObject runeMessage;

	private int playerCoins;
	private int runePrice;
	// Use this for initialization
	void Start () {
		getRune = transform.parent.gameObject;
		back = getRune.transform.parent.parent.FindChild ("BackScreen").gameObject;
		mymoney = transform.parent.parent.parent.FindChild("Top").FindChild("getmoney").FindChild("MyMoney").GetComponent<UILabel>();
		runePrice = 0;
		tostore = transform.parent.parent.parent.FindChild ("ToCoinStore").gameObject;
		runeMessage = transform.parent.parent.FindChild ("BottomRuneMessage").gameObject;
	}

	void OnClick()
    {
		PlayUIAudio.PlayUISound(buyClip);
		playerCoins = PlayerPrefs.GetInt("Player Coins");

		//根据符文判断消耗的音乐分
		names = PlayerPrefs.GetString ("NameOfBuyRune").Split('-');
		// The stored value must contain a hyphen, or index 1 is out of range; the part after it
		// names the child holding the RuneButton.
		runeButtonName = names [1];
		name = names [0];

		if(IsPayFinish())
		{		
			PlayerPrefs.SetInt (name, PlayerPrefs.GetInt (name) + 1);
			transform.parent.parent.FindChild(runeButtonName).GetComponent<RuneButton>().UpdateRune();
			runeMessage.SetActive(false);
			getRune.SetActive(false);
			back.SetActive(false);
		}
		else
		{
			tostore.SetActive(true);
			runeMessage.SetActive(false);
			getRune.SetActive(false);
		}
    }

	//支付完成
	bool IsPayFinish()
	{
		if (name == "FSZJ")
			runePrice = 40000;
		else if (name == "NLXH")
			runePrice = 40000;
		else if (name == "JBZJ")
			runePrice = 40000;
		else if (name == "NLHF")
			runePrice = 50000;
		else if (name == "JSSH")
			runePrice = 50000;
		else if (name == "YDSD")
			runePrice = 30000;
		else if (name == "GZZB")
			runePrice = 30000;
		else if (name == "FXGD")
			runePrice = 30000;
		else if (name == "FSJC")
			runePrice = 100000;
		else if (name == "JBJC")
			runePrice = 100000;
		else if (name == "CJCC")
			runePrice = 100000;
			
		// Worked case: 45000 coins buying "NLHF" at 50000 fails, while buying "YDSD" at 30000
		// leaves 15000.
		if (playerCoins < runePrice)
		{
			return false;
		}
		else
		{
			mymoney.text = (playerCoins - runePrice).ToString ();
			PlayerPrefs.SetInt ("Player Coins", playerCoins - runePrice);
			return true;
		}	
	}
}
