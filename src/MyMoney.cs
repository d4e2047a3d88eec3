/*
 * Writes the saved "Player Coins" count into this object's label once, at start.
 */
using UnityEngine;

public class MyMoney : MonoBehaviour {

	void Start () {
		transform.GetComponent<UILabel>().text = PlayerPrefs.GetInt("Player Coins").ToString();
	}
}
