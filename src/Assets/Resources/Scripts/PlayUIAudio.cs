using UnityEngine;

public class PlayUIAudio : MonoBehaviour {

	private static Vector3 vec = new Vector3 (0, 0, -10);

	public static void PlayUISound(AudioClip clip){
		if (PlayerPrefs.GetInt ("SoundButton") == 1) {
			
			AudioSource.PlayClipAtPoint (clip, vec);
		}
	}
}
