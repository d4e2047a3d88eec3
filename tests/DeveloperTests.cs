/*
 * Checks small developer and decoration scripts on bare objects. The developer scripts write log
 * lines, sum a series on an Add button and reset it on Clear, and ShopControl's click wipes
 * PlayerPrefs and loads Test_Main_00. Decorations turn each frame and IntoLight hides itself, and
 * UI sounds play only with sound on.
 */
using UnityEngine;
using Xunit;

public class DeveloperTests : GameTest
{
    /// <summary>
    /// T needs a parameterless constructor; the object is named after the type.
    /// </summary>
    static T Make<T>() where T : Component, new()
    {
        return new GameObject(typeof(T).Name).AddComponent<T>();
    }

    [Fact]
    public void DeveloperScreensLogAndShopControlWipesPrefs()
    {
        PlayerPrefs.SetInt("testInt", 7);
        PlayerPrefs.SetInt("Player Coins", 9);
        GameObject dev = new GameObject("Dev");
        foreach (System.Type t in new[] { typeof(InitIOSNativePlugin), typeof(DebugTest), typeof(TextReceive),
            typeof(InitKey), typeof(GarenEmpty), typeof(ShopControl) })
            dev.AddComponent(t);
        // Two frames pass so the scripts start before the messages arrive; the log then holds
        // "ssss", "DEBUG_START" and the stored 7 as text.
        Host.Frames(2);
        foreach (string m in new[] { "ResetDown_J", "Stop", "Go", "PlayQ2" })
            dev.SendMessage(m);
        Assert.Equal(new[] { "ssss", "DEBUG_START", "7" }, Host.Log);
        Assert.Equal("7", dev.GetComponent<TextReceive>().testInt);
        // Each Add logs a running total, 45 and then 90; Clear resets it, so the next Add logs 45
        // again. GetRange skips the first three lines.
        foreach (string button in new[] { "Add", "Add", "Clear", "Add" })
        {
            Host.PressButton(button);
            Host.Frame();
        }
        Assert.Equal(new[] { "1+2+3+4+...+10 = 45", "1+2+3+4+...+10 = 90", "1+2+3+4+...+10 = 45" }, Host.Log.GetRange(3, Host.Log.Count - 3));

        dev.SendMessage("OnClick");
        // Two frames after the click, the level has changed and Player Coins is gone.
        Host.Frames(2);
        Assert.Equal("Test_Main_00", Application.loadedLevelName);
        Assert.False(PlayerPrefs.HasKey("Player Coins"));
    }

    [Fact]
    public void DecorationsTurnEachFrameAndIntoLightHidesItself()
    {
        Host.SetScreen(800, 400);
        Transform raft = Make<Rafterlight>().transform, shine = Make<ShineLoop>().transform;
        Transform set1 = Make<Set1>().transform, set2 = Make<Set2>().transform, point = Make<PointTest>().transform;
        IntoLight into = Make<IntoLight>();
        Host.Frames(2);
        // After two frames each decoration has turned by its own amount.
        Assert.Equal(new[] { -2f, -6f, -2f, 2f, 20f }, new[] { raft.localEulerAngles.z, shine.localEulerAngles.z,
            set1.localEulerAngles.z, set2.localEulerAngles.z, into.transform.localEulerAngles.z });
        Assert.Equal(new Vector3(20, -10, 1), point.position);
        // IntoLight is still shown at 0.5 seconds and is hidden by 0.6 seconds.
        Host.Seconds(0.5f);
        Assert.True(into.gameObject.activeSelf);
        Host.Seconds(0.1f);
        Assert.False(into.gameObject.activeSelf);
    }

    [Fact]
    public void UISoundsPlayOnlyWithSoundOn()
    {
        AudioClip clip = new AudioClip("click");
        // SoundButton is unset, which reads as 0, so nothing plays; once set to 1, the clip is the
        // last one played at a point.
        PlayUIAudio.PlayUISound(clip);
        Assert.Null(Host.LastClipAtPoint);
        PlayerPrefs.SetInt("SoundButton", 1);
        PlayUIAudio.PlayUISound(clip);
        Assert.Same(clip, Host.LastClipAtPoint);
    }
}
