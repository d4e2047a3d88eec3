/*
 * Checks that the settings menu starts from values saved in PlayerPrefs, writes each toggle change
 * back to PlayerPrefs, and applies it to the game. The game-side effects are the music AudioSource
 * on the data object, the player's mute state, and which Q and jump buttons are shown, including
 * which Q button the cooldown follows. The second test builds a small hierarchy by hand and checks
 * three things: Setting and Cancel play the same tweens and toggle the black overlay, Help opens a
 * link, and a second click on Eye reverses the lid tween.
 */
using System.Linq;
using UnityEngine;
using Xunit;
using N = Levels;

public class SettingsTests : GameTest
{
    /// <summary>
    /// Returns the local scale of a PlayMenu child; the tests treat (1,1,1) as shown and (0,0,1) as
    /// hidden.
    /// </summary>
    static Vector3 S(string path) { return At("UI Root/PlayMenu/" + path).transform.localScale; }

    [Fact]
    public void TogglesStartFromSavedValuesSaveAndReachTheGame()
    {
        // Preferences are set before Load so the scene's scripts read them when they start.
        PlayerPrefs.SetInt("MusicButton", 1);
        PlayerPrefs.SetInt("QButtonSet", 1);
        Load("Main");
        string[] names = { "MusicOpen", "MusicClose", "SoundOpen", "SoundClose", "QButtonSet1", "QButtonSet2" };
        // Expected order follows the names array: MusicButton 1 turns MusicOpen on, and the unset
        // SoundButton reads as 0, which selects SoundClose. QButtonSet 1 selects QButtonSet1.
        Assert.Equal(new[] { true, false, false, true, true, false }, names.Select(n => At<UIToggle>("UI Root/SetMenu/" + n).value));
        Vector3 on = new Vector3(1, 1, 1), off = new Vector3(0, 0, 1);
        // Layout 1 shows Q_ButtonL and JumpButton and hides the other two.
        Assert.Equal(new[] { off, on, on, off }, new[] { S("Q_Button"), S("Q_ButtonL"), S("JumpButton"), S("JumpButtonL") });

        AudioSource music = Data.GetData().GetComponent<AudioSource>(), garen = At<AudioSource>("Player");
        Click("UI Root/SetMenu/MusicClose");
        Assert.False(music.enabled);
        Assert.Equal(0, PlayerPrefs.GetInt("MusicButton"));
        Click("UI Root/SetMenu/MusicOpen");
        Assert.True(music.enabled);
        Assert.Equal(1, PlayerPrefs.GetInt("MusicButton"));

        Click("UI Root/SetMenu/SoundOpen");
        Assert.Equal(1, PlayerPrefs.GetInt("SoundButton"));
        Assert.False(garen.mute);
        Click("UI Root/SetMenu/SoundClose");
        Assert.Equal(0, PlayerPrefs.GetInt("SoundButton"));
        Assert.True(garen.mute);

        // The cooldown component must point at the Q button that is currently visible, so it is
        // rechecked after each layout switch.
        CancelButtonCD cd = At<CancelButtonCD>("Player/Effect");
        Click("UI Root/SetMenu/QButtonSet2");
        Assert.Equal(new[] { on, off, off, on }, new[] { S("Q_Button"), S("Q_ButtonL"), S("JumpButton"), S("JumpButtonL") });
        Assert.Equal(0, PlayerPrefs.GetInt("QButtonSet"));
        Assert.Same(At("UI Root/PlayMenu/Q_Button/ButtonQ_cd"), cd.qButtonCD);
        Click("UI Root/SetMenu/QButtonSet1");
        Assert.Equal(new[] { off, on, on, off }, new[] { S("Q_Button"), S("Q_ButtonL"), S("JumpButton"), S("JumpButtonL") });
        Assert.Equal(1, PlayerPrefs.GetInt("QButtonSet"));
        Assert.Same(At("UI Root/PlayMenu/Q_ButtonL/ButtonQ_cd"), cd.qButtonCD);
    }

    [Fact]
    public void SettingAndCancelPlayMenuTweensHelpOpensAddressEyeOpensAndCloses()
    {
        GameObject root = N.Node(null, "Root");
        GameObject black = N.Node(root, "Black"), menu = N.Node(root, "Menu", typeof(UIPlayTween), typeof(TweenAlpha)), ctl = N.Node(root, "Ctl");
        // Each of the three tweens gets its own UIPlayTween on Ctl aimed at it, and the menu's
        // tween is appended last. The order of t is therefore Setting, Game_Logo, Other, Menu.
        TweenAlpha[] t = new[] { "Setting", "Game_Logo", "Other" }.Select(n =>
        {
            TweenAlpha a = N.Node(root, n, typeof(TweenAlpha)).GetComponent<TweenAlpha>();
            ctl.AddComponent<UIPlayTween>().tweenTarget = a.gameObject;
            return a;
        }).Concat(new[] { menu.GetComponent<TweenAlpha>() }).ToArray();
        Setting set = N.Node(root, "Set", typeof(Setting)).GetComponent<Setting>();
        Cancel cancel = N.Node(root, "Cancel", typeof(Cancel)).GetComponent<Cancel>();
        set.setingBlack = cancel.settingBlack = black;
        set.mainMenu = cancel.mainMenu = menu;
        set.control_Button = cancel.control_Button = ctl;
        GameObject eye = N.Node(root, "Eye", typeof(EyeButton));
        TweenAlpha lid = N.Node(eye, "alldone/eye", typeof(TweenAlpha)).GetComponent<TweenAlpha>();
        N.Node(root, "Help", typeof(Help));
        black.SetActive(false);
        root.SetActive(true);
        // One frame lets the tweens start, then all of them are disabled so that only the clicks
        // below can re-enable them.
        Host.Frame();
        foreach (MonoBehaviour b in t.Append(lid))
            b.enabled = false;

        foreach (string click in new[] { "Set", "Cancel" })
        {
            Click("Root/" + click);
            // Set shows the black overlay and Cancel hides it.
            Assert.Equal(click == "Set", black.activeSelf);
            // Both buttons play every tween except the one named Other.
            Assert.Equal(new[] { true, true, false, true }, t.Select(x => x.enabled));
            foreach (TweenAlpha x in t)
                x.enabled = false;
        }
        Click("Root/Help");
        Assert.Equal("http://www.game-help.example", Host.OpenedUrl);

        Click("Root/Eye");
        // After the lid has run for 10 frames, a second click followed by 5 frames leaves the
        // factor 0.1 lower, which shows the click reversed the tween.
        Host.Frames(10);
        float open = lid.tweenFactor;
        Click("Root/Eye");
        Host.Frames(5);
        Assert.Equal(open - 0.1f, lid.tweenFactor, 3);
    }
}
