/*
 * Switches the result board between this run's result and the stored best. A click plays the board
 * out; half a second later ShowBest swaps its content and plays it back in.
 */
using UnityEngine;

public class ToHistory : MonoBehaviour {
	public AudioClip scoreBoardUp;
	public AudioClip scoreBoardDown;

	Data data;
	UISprite tohistory;
	TweenPosition finalScore;
	UISprite finalScoreBG; 
	UILabel score;
	UILabel coins;
	UILabel distance;

	void Start () {
		data = Data.GetData();
		tohistory = transform.GetComponent<UISprite>();
		finalScore = transform.parent.GetComponent<TweenPosition>();
		finalScoreBG = transform.parent.GetComponent<UISprite>();
		score = transform.parent.FindChild("Score").GetComponent<UILabel>();
		coins = transform.parent.FindChild("Gold").GetComponent<UILabel>();
		distance = transform.parent.FindChild("Distance").GetComponent<UILabel>();
	}

	void OnClick() {
		PlayUIAudio.PlayUISound(scoreBoardUp);
		finalScore.PlayReverse();
		// Cancelling first leaves rapid clicks with just one pending swap.
		CancelInvoke("ShowBest");
		Invoke("ShowBest" , 0.5f);
	}

	void ShowBest() {
		// The current background sprite picks the next view, so each swap flips between
		// final_score and final_score_history.
		if(finalScoreBG.spriteName.Equals("final_score")){
			finalScoreBG.spriteName = "final_score_history";
			tohistory.spriteName = "historyback";
			score.text = PlayerPrefs.GetInt("Player Score").ToString();
			coins.gameObject.SetActive(false);
			distance.text = PlayerPrefs.GetInt("PlayerDistance") + "m";
			distance.gameObject.SetActive(true);
			// The grade follows whichever score is shown. Here it comes from "Player Score"; in
			// the other branch it is parsed from Data's score string.
			finalScore.GetComponent<GetResult>().ShowGrade(PlayerPrefs.GetInt("Player Score"));
		}else{
			finalScoreBG.spriteName = "final_score";
			tohistory.spriteName = "checkhistory";
			score.text = data.GetScore();
			distance.gameObject.SetActive(false);
			coins.gameObject.SetActive(true);
			coins.text = "+" + data.GetCoins() + "$";
			finalScore.GetComponent<GetResult>().ShowGrade(int.Parse(data.GetScore()));
		}
		PlayUIAudio.PlayUISound(scoreBoardDown);
		finalScore.PlayForward();
	}
}
