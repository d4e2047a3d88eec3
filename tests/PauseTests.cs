/*
 * Tests pausing through the pause button, through OnApplicationPause, and through the buttons on
 * the pause panel. Each test starts a run, advances simulated time or frames through Host, and
 * then reads shared global state. That state is Time.timeScale, AudioListener.volume, the pause
 * panel and black screen, Garen's animator, PlayerPrefs and the interstitial flag. Paused bundles
 * the five pause signals so that each check asserts that all of them agree.
 */
using UnityEngine;
using Xunit;

public class PauseTests : GameTest
{
    const string P = "UI Root/Pause";

    /// <summary>
    /// On means time scale 0, listener volume 0, the pause panel and black screen active, and the
    /// animator's isPause flag set. Off means time scale and volume back at 1, with the panel,
    /// screen and flag all cleared.
    /// </summary>
    static void Paused(bool on)
    {
        Assert.Equal(on ? 0f : 1f, Time.timeScale);
        Assert.Equal(on ? 0f : 1f, AudioListener.volume);
        Assert.Equal(on, At(P).activeSelf);
        Assert.Equal(on, At("UI Root/BlackScreen").activeSelf);
        Assert.Equal(on, GarenControl.GetGarenControl().anim.GetBool("isPause"));
    }

    [Fact]
    public void PauseStopsTheRunAndGoOnResumesIt()
    {
        StartRun();
        At("Map_Begin").SetActive(false);
        At<Rigidbody2D>("Player").velocity = new Vector2(15, 0);
        Click("UI Root/PlayMenu/Pause_Button");
        Paused(true);
        Host.Seconds(1);
        // With time scale 0, a full simulated second leaves the player at x 0 despite the x
        // velocity of 15 set before the pause.
        Assert.Equal(0f, At("Player").transform.position.x);
        Click(P + "/PauseBG/GoOn");
        // The time scale is back to 1 as soon as GoOn is clicked, but the full unpaused state is
        // only checked 0.2 seconds later.
        Assert.Equal(1f, Time.timeScale);
        Host.Seconds(0.2f);
        Paused(false);
        Assert.True(At("Player").transform.position.x > 0);
    }

    [Fact]
    public void AppPausePausesOnlyMidRun()
    {
        // OnApplicationPause is sent four times and pauses only the last time. That is mid-run,
        // with Map_Begin inactive and ResurgenceSKIP inactive. Before the run, with Map_Begin
        // active, or while ResurgenceSKIP shows, nothing changes.
        Load("Main");
        GameObject pause = At("UI Root/PlayMenu/Pause_Button");
        pause.SendMessage("OnApplicationPause");
        Paused(false);
        StartRun();
        pause = At("UI Root/PlayMenu/Pause_Button");
        pause.SendMessage("OnApplicationPause");
        Paused(false);
        At("Map_Begin").SetActive(false);
        At("UI Root/ResurgenceSKIP").SetActive(true);
        pause.SendMessage("OnApplicationPause");
        Paused(false);
        At("UI Root/ResurgenceSKIP").SetActive(false);
        pause.SendMessage("OnApplicationPause");
        Paused(true);
    }

    [Theory]
    [InlineData("Home", 0)]
    [InlineData("Replay", 1)]
    [InlineData("GameStart", 0)]
    public void LeavingButtonsClearPropsAndLoadMain(string button, int hadAd)
    {
        // The hadAd column seeds HadAd, and the three props are set to 1, so the test can see
        // which button clears them.
        StartRun();
        foreach (string k in new[] { "reviveOnce", "doubleScore", "doubleCoin", "HadAd" })
            PlayerPrefs.SetInt(k, k == "HadAd" ? hadAd : 1);
        DMUnityManager.interstitialShowing = true;
        Click("UI Root/PlayMenu/Pause_Button");
        GameObject go = At(P + "/PauseBG/" + button);
        // When the pause panel has no child with this name, a stand-alone object with a
        // GameStartButton and a mainmenu clip is built and clicked instead. Home needs its clip
        // set on the existing HomeButton.
        if (go == null)
        {
            go = new GameObject(button);
            go.AddComponent<GameStartButton>().mainmenuClip = new AudioClip("mainmenu");
        }
        else if (button == "Home")
            go.GetComponent<HomeButton>().mainmenuClip = new AudioClip("mainmenu");
        go.SendMessage("OnClick");
        Assert.Equal(1f, Time.timeScale);
        // interstitialShowing starts true and is still true only when HadAd was 1 (the Replay
        // row). With HadAd 0 the click clears it.
        Assert.Equal(hadAd == 1, DMUnityManager.interstitialShowing);
        // Two frames let the Main level finish loading before its music and animator are read.
        Host.Frames(2);
        Assert.Equal("Main", Application.loadedLevelName);
        Assert.Equal(button == "Replay" ? "gameMusicLoop" : "mainmenu", Data.GetData().GetComponent<AudioSource>().clip.name);
        Assert.Equal(button == "Replay", GarenControl.GetGarenControl().anim.GetCurrentAnimatorStateInfo(0).IsName("Garendance"));
        // Only GameStart keeps all three props (sum 3). Home and Replay reset each of them to 0.
        Assert.Equal(button == "GameStart" ? 3 : 0, PlayerPrefs.GetInt("reviveOnce") + PlayerPrefs.GetInt("doubleScore") + PlayerPrefs.GetInt("doubleCoin"));
        // GameStart leaves the listener volume at 0, while Home and Replay restore it to 1.
        Assert.Equal(button == "GameStart" ? 0f : 1f, AudioListener.volume);
    }
}
