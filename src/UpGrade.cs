/*
 * Upgrade button for one skill, whose level is stored under the skill sprite's name. Start lights
 * one marker per stored level, clamps the level at 5 and shows the next cost. A click with too few
 * coins plays a warning and shows the coin store link. Otherwise it raises the level, updates the
 * cost, saves the level, deducts the coins and opens the success popup.
 */
using UnityEngine;

public class UpGrade : MonoBehaviour {
	public AudioClip buyClip;
	public AudioClip noMoneyClip;
	private UILabel mymoney;
	private int level;
	private int playerCoins;
	private int upGradeCoins;
	private UILabel needCoins;
	private string upGradename;
	private GameObject upGradeSuccess;
	private GameObject back;
	private GameObject tostore;

	void Start () {
		playerCoins = 0;
		upGradeCoins = 0;
		back = transform.parent.parent.parent.parent.FindChild("BackScreen").gameObject;
		upGradeSuccess = transform.parent.parent.parent.parent.FindChild("UpGradeSuccess").gameObject;
		upGradename = transform.parent.FindChild("Skill").GetComponent<UISprite>().spriteName;
		level = PlayerPrefs.GetInt(upGradename);
		needCoins = transform.FindChild("needCoins").GetComponent<UILabel>();
		mymoney = transform.parent.parent.parent.parent.FindChild("Top").FindChild("getmoney").FindChild("MyMoney").GetComponent<UILabel>();
		tostore = transform.parent.parent.parent.parent.FindChild("ToCoinStore").gameObject;
		// Example: a stored level of 7 lights Level1 to Level5, then at i = 6 clamps the level to
		// 5 and saves it.
		for(int i=1;i<level+1;i++)
		{
			if(i > 5)
			{
				level = 5;
				PlayerPrefs.SetInt(upGradename,level);
				break;
			}
			transform.parent.FindChild("Level").FindChild("Level"+i).gameObject.SetActive(true);
		}
		NeedCost(level);
	}

	void OnClick () {
		playerCoins = PlayerPrefs.GetInt("Player Coins");
		// The price is parsed from the label that NeedCost wrote, so the label must match the
		// current level.
		upGradeCoins = int.Parse(needCoins.text);
		if(playerCoins < upGradeCoins)
		{
			PlayUIAudio.PlayUISound(noMoneyClip);
			tostore.SetActive(true);
		}
		else
		{
			PlayUIAudio.PlayUISound(buyClip);
			level = PlayerPrefs.GetInt(upGradename);			
			level ++;
			transform.parent.FindChild("Level").FindChild("Level"+level).gameObject.SetActive(true);
			// NeedCost gets the new level, so reaching 5 switches the button to the Max sprite and
			// disables it.
			NeedCost(level);
			PlayerPrefs.SetInt(upGradename,level);
			upGradeSuccess.SetActive(true);
			back.SetActive(true);
			upGradeSuccess.GetComponent<TweenScale>().PlayForward();	
			// Example: 12000 coins at level 2 (cost 10000) leaves 2000 coins, level 3 and a new
			// cost of 20000.
			mymoney.text = (playerCoins - upGradeCoins).ToString();
			PlayerPrefs.SetInt("Player Coins",playerCoins - upGradeCoins);
		}
	}
	/// <summary>
	/// Levels outside 0 to 5 match no case and leave the label unchanged.
	/// </summary>
	void NeedCost(int grade)
	{
		switch(grade)
		{
		case 0:needCoins.text = "1000";
			break;
		case 1:needCoins.text = "5000";
			break;
		case 2:needCoins.text = "10000";
			break;
		case 3:needCoins.text = "20000";
			break;
		case 4:needCoins.text = "50000";
			break;
		case 5:
			GetComponent<UIImageButton>().enabled = false;
			GetComponent<UISprite>().spriteName = "Max";
			needCoins.gameObject.SetActive(false);
			GetComponent<BoxCollider>().enabled = false;
			break;
		}
	}
}
