/*
 * Plays the player's sounds on one AudioSource: each Play method sets its clip and starts it,
 * replacing whatever clip was playing. Start registers this script with the AudioSubject on
 * SetMenu under the object tagged UI_Root, which later calls ChangeState to mute or unmute the
 * source.
 */
using UnityEngine;

//Garen的音效，声音设置的观察者
public class Garen_Audio : MonoBehaviour, Observer
{
    public AudioClip coinClip;
    public AudioClip addSpeedClip;
    public AudioClip propCoinClip;
    public AudioClip bigCoinClip;
    public AudioClip injuryClip;
    public AudioClip deathClip;
    private AudioSource garenAudio;

    void Start()
    {
        garenAudio = GetComponent<AudioSource>();
        GameObject.FindGameObjectWithTag("UI_Root").transform.FindChild("SetMenu").GetComponent<AudioSubject>().RegisterObserver(this);
    }

    public void PlayCoin() { Play(coinClip); }
    public void PlayAddSpeed() { Play(addSpeedClip); }
    public void PlayProPCoin() { Play(propCoinClip); }
    public void PlayBigPCoin() { Play(bigCoinClip); }
    public void PlayInjuryAudio() { Play(injuryClip); }
    public void PlayDeathAudio(string deathBy) { Play(deathClip); }

    //true为关闭声音
    public void ChangeState(bool state)
    {
        garenAudio.mute = state;
    }

    private void Play(AudioClip clip)
    {
        garenAudio.clip = clip;
        garenAudio.Play();
    }
}
