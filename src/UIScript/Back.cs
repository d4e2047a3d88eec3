/*
 * Back button for a store screen: plays an entry sound on start, then on click returns to the
 * scene saved under "previousScene", sending "Main" to "Waiting" instead.
 */
using UnityEngine;

public class Back : MonoBehaviour {

    //点击声音
    public AudioClip buttonClip;

    //进入操作界面声音
    public AudioClip storeStartClip;

    string scene;

	// Use this for initialization
	void Start () {
       
        scene = string.Empty;

        //播放音效
        PlayUIAudio.PlayUISound(storeStartClip);
    }

    void OnClick()
    {
         PlayUIAudio.PlayUISound(buttonClip);

         scene = PlayerPrefs.GetString("previousScene");

         if (scene.Equals("Main"))
         {
            Application.LoadLevel("Waiting");
        }
        else
        {
            Application.LoadLevel(scene);
        }
    }
}
