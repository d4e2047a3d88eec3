/*
 * Shows the saved "Player Coins" count on this label, reading it in Awake and again on every
 * ChangeCoinTest call.
 */
using UnityEngine;

public class MoneyLabel : MonoBehaviour {
	private UILabel money;
	private string coinText;

	void Awake () {
		money = GetComponent<UILabel>();
		ChangeCoinTest();
	}

	void Start () {
		money.text = coinText;
	}
	public void ChangeCoinTest()
	{
		coinText = PlayerPrefs.GetInt("Player Coins").ToString();
		money.text = coinText;
	}
}
