/*
 * At scene start, shows the back screen and loading indicator when the "BackScreen" pref is 1, as
 * ReStore sets it.
 */
using UnityEngine;

public class SetBackScreen : MonoBehaviour {
	public GameObject backScreen;
	public GameObject loading;
	void Start () {
		int tag = PlayerPrefs.GetInt("BackScreen");
		print("tag == "+tag);
		if(tag == 1)
		{
			backScreen.SetActive(true);
			loading.SetActive(true);
		}
	}
}
