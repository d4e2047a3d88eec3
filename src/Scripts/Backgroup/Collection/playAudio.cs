/*
 * Plays one of five clips on request at the player's x and y, with z fixed at -20. A clip plays
 * only when the saved SoundButton setting is 1.
 */
using UnityEngine;

public class playAudio : MonoBehaviour {

    private AudioSource MyAudio;
    public AudioClip C1;
    public AudioClip C2;
    public AudioClip C3;
    public AudioClip C4;
    public AudioClip C5;
    GameObject garen;

    void Start()
    {
        // The player object is cached once here, so the PlayC methods rely on Start having run
        // before they are called.
        garen = GarenControl.GetGaren();
       
    }
    public void PlayC1()
    {
        if (PlayerPrefs.GetInt("SoundButton") == 1)
        {
            Vector3 pos = new Vector3(garen.transform.position.x, garen.transform.position.y, -20);
            // PlayClipAtPoint creates a temporary audio source that is removed after the clip
            // ends, so overlapping calls do not cut each other off.
            AudioSource.PlayClipAtPoint(C1, pos);
        }
    }
    public void PlayC2()
    {
        if (PlayerPrefs.GetInt("SoundButton") == 1)
        {
            Vector3 pos = new Vector3(garen.transform.position.x, garen.transform.position.y, -20);
            AudioSource.PlayClipAtPoint(C2, pos);
        }
    }
    public void PlayC3()
    {
        if (PlayerPrefs.GetInt("SoundButton") == 1)
        {
            Vector3 pos = new Vector3(garen.transform.position.x, garen.transform.position.y, -20);
            AudioSource.PlayClipAtPoint(C3, pos);
        }
    }
    public void PlayC4()
    {
        if (PlayerPrefs.GetInt("SoundButton") == 1)
        {
            Vector3 pos = new Vector3(garen.transform.position.x, garen.transform.position.y, -20);
            AudioSource.PlayClipAtPoint(C4, pos);
        }
    }
    public void PlayC5()
    {
        if (PlayerPrefs.GetInt("SoundButton") == 1)
        {
            Vector3 pos = new Vector3(garen.transform.position.x, garen.transform.position.y, -20);
            AudioSource.PlayClipAtPoint(C5, pos);
        }
    }
    
}
