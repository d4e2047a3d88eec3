/*
 * Start enables the move tweens of sibling cards Card1 to Card3 and plays getCardClip; a click
 * reruns AgainCard on the chosen card.
 */
using UnityEngine;

public class DrawFullScreen : MonoBehaviour {

	// Use this for initialization
    public AudioClip getCardClip; 
	void Start () {
        transform.parent.FindChild("Card1").GetComponent<TweenTransform>().enabled = true;
        transform.parent.FindChild("Card2").GetComponent<TweenTransform>().enabled = true;
        transform.parent.FindChild("Card3").GetComponent<TweenTransform>().enabled = true;
        PlayUIAudio.PlayUISound(getCardClip);
	}
    void OnClick()
    {
        // The OnclickCard index picks both names, so a value of 2 resolves Card2 and then card2.
        StartCoroutine(transform.parent.FindChild("Card" + PlayerPrefs.GetInt("OnclickCard")).FindChild("card"+ PlayerPrefs.GetInt("OnclickCard")).GetComponent<Card>().AgainCard());
    }
}
