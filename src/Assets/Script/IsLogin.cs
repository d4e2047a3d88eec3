/*
 * A click plays a button sound, then opens the Game Center all-time leaderboard view.
 */
using UnityEngine;

public class IsLogin : MonoBehaviour {
    public AudioClip buttonClip;
	void OnClick () {
        PlayUIAudio.PlayUISound(buttonClip);
        UnityEngine.SocialPlatforms.GameCenter.GameCenterPlatform.ShowLeaderboardUI("111", UnityEngine.SocialPlatforms.TimeScope.AllTime);
	}
}
