/*
 * Loads the Main level and drives its start flow: the Start click starts music and the dance, and
 * a Go message hands control to Garen. The rule tests show how saved prefs, the flag's rotation,
 * the Replay flag and the tutorial button change what Start does, then exercise the small menu
 * buttons on hand-built objects. Prefs are set before the level loads, because the level reads
 * them as it starts.
 */
using UnityEngine;
using Xunit;

public class MainMenuTests : GameTest
{
    [Fact]
    public void StartClickRunsTheGameAndTheDanceGivesControl()
    {
        Load("Main");
        GarenControl garen = GarenControl.GetGarenControl();
        // Garen stays out of control from load until the Go message.
        Assert.True(garen.isOutControl);

        Click("UI Root/Start_In");
        Host.Frame();

        // With fresh prefs the best-score star is copper, and the SetMenu is absent after the
        // start.
        Assert.Equal("gameMusicLoop", Data.GetData().GetComponent<AudioSource>().clip.name);
        Assert.True(garen.anim.GetCurrentAnimatorStateInfo(0).IsName("Garendance"));
        Assert.Null(At("UI Root/SetMenu"));
        Assert.Equal("copperStar", At<UISprite>("UI Root/BestStar").spriteName);

        At("Player/Garen").SendMessage("Go");
        Assert.True(garen.anim.GetBool("isStart"));
        Assert.False(garen.isOutControl);
    }
}

public class MainMenuRuleTests : GameTest
{
    [Fact]
    public void AfterFirstPlayStartShowsBoughtPropsBonusAndSoundSetting()
    {
        // Once the first play is done and the props are bought, Start turns on the prop sign, both
        // bonus tweens, the revive sign and the rich sign. The tweens are switched off beforehand
        // so that their being on proves Start enabled them.
        foreach (string k in new[] { "FirstPlay", "protect", "doubleScore", "doubleCoin", "reviveOnce", "KingCoins" })
            PlayerPrefs.SetInt(k, 1);
        PlayerPrefs.SetInt("RuneButton3", 1100);
        PlayerPrefs.SetInt("GarenLevel", 10);
        PlayerPrefs.SetInt("Player Score", 160000);
        Load("Main");
        TweenTransform ds = At<TweenTransform>("UI Root/Bonus/DoubleScore"), dc = At<TweenTransform>("UI Root/Bonus/DoubleCoins");
        ds.enabled = dc.enabled = false;
        Click("UI Root/Start_In");
        Assert.True(At("UI Root/PropSD").activeSelf && ds.enabled && dc.enabled);
        Assert.True(At("UI Root/PlayMenu/resurgenceSign").activeSelf && At("UI Root/RichGaren").activeSelf);
        Assert.Equal("70", At<UILabel>("UI Root/Bonus/ScoreUp/number").text);
        // A saved best of 160000 shows the golden star. SoundButton is left at 0, so the player's
        // audio is muted.
        Assert.Equal("goldenStar", At<UISprite>("UI Root/BestStar").spriteName);
        Assert.True(At<AudioSource>("Player").mute);
    }

    [Fact]
    public void FlagBackPlaysMenuBackAndReplayStartsAtOnce()
    {
        Load("Main");
        // This quaternion turns the flag about -90 degrees on y. Start then leaves its own
        // collider enabled.
        At("UI Root/Flag").transform.rotation = new Quaternion(0, -0.7f, 0, 0.7f);
        Click("UI Root/Start_In");
        Assert.True(At<BoxCollider>("UI Root/Start_In").enabled);
        // With the flag turned 180 degrees, Start runs the back-to-menu path instead. Only the
        // first UIPlayTween's target plays, the menu fades, SetMenu appears and no music clip is
        // set.
        At("UI Root/Flag").transform.rotation = new Quaternion(0, -1, 0, 0);
        GameObject ctl = At("UI Root/ControlButton");
        TweenScale set = Levels.Node(ctl, "Setting", typeof(TweenScale)).GetComponent<TweenScale>();
        TweenScale other = Levels.Node(ctl, "Other", typeof(TweenScale)).GetComponent<TweenScale>();
        set.enabled = other.enabled = false;
        ctl.GetComponent<UIPlayTween>().tweenTarget = set.gameObject;
        ctl.AddComponent<UIPlayTween>().tweenTarget = other.gameObject;
        At<TweenAlpha>("UI Root/MenuTarget").enabled = false;
        Click("UI Root/Start_In");
        Host.Frame();
        Assert.True(set.enabled && At<TweenAlpha>("UI Root/MenuTarget").enabled && At<BoxCollider>("UI Root/Start_In").enabled);
        Assert.False(other.enabled);
        Assert.NotNull(At("UI Root/SetMenu"));
        Assert.Null(Data.GetData().GetComponent<AudioSource>().clip);

        // Loading with Replay set consumes the flag, removes Start_In and begins the dance at
        // once.
        PlayerPrefs.SetInt("Replay", 1);
        Load("Main");
        Assert.Equal(0, PlayerPrefs.GetInt("Replay"));
        Assert.Null(At("UI Root/Start_In"));
        Assert.True(GarenControl.GetGarenControl().anim.GetCurrentAnimatorStateInfo(0).IsName("Garendance"));
    }

    [Fact]
    public void NewPlayerButtonStartsTutorialOnFirstPlay()
    {
        Load("Main");
        GameObject mb = At("Map_Begin"), black = At("UI Root/BlackScreen"), fg = new GameObject("Fg");
        mb.SetActive(false);
        black.SetActive(true);
        GameObject say = Levels.Node(null, "Say", typeof(TweenAlpha));
        Levels.Node(say, "Content", typeof(UISprite));
        NewPlayerButton n = Levels.Node(null, "New", typeof(NewPlayerButton)).GetComponent<NewPlayerButton>();
        Transform pm = At("UI Root/PlayMenu").transform;
        // Every reference NewPlayerButton uses is wired by hand from the loaded level.
        n.foreground = fg; n.mapbegin = mb; n.blackscreen = black; n.newPlayerSay = say.GetComponent<TweenAlpha>();
        n.qbutton = At("UI Root/PlayMenu/Q_Button"); n.qbuttonL = At("UI Root/PlayMenu/Q_ButtonL");
        n.jbutton = At("UI Root/PlayMenu/JumpButton"); n.jbuttonL = At("UI Root/PlayMenu/JumpButtonL");
        n.startin = At<Start_In>("UI Root/Start_In"); n.pauseButton = At("UI Root/PlayMenu/Pause_Button");
        n.jump = n.jbutton.GetComponent<BoxCollider>(); n.qbuttoncoll = n.qbutton.GetComponent<BoxCollider>();
        n.barbutton = At<BoxCollider>("UI Root/PlayMenu/BarButton");
        n.feverbar = At<FeverBar>("UI Root/PlayMenu/PowerBar/FeverBar");
        say.SetActive(true);
        n.gameObject.SetActive(true);
        Host.Frame();
        // After one frame the map start is shown, the foreground, black screen and pause are
        // hidden, every input collider is off and the jump label is flattened. The fever slider
        // sits at 0.5, the first line is tt01, FirstPlay is saved as 1 and the run has begun.
        Assert.True(mb.activeSelf);
        Assert.False(fg.activeSelf || black.activeSelf || n.pauseButton.activeSelf || n.jump.enabled || n.qbuttoncoll.enabled || n.barbutton.enabled);
        Assert.Equal(new Vector3(0, 0, 1), n.jbuttonL.transform.localScale);
        Assert.Equal(0.5f, At<UISlider>("UI Root/PlayMenu/PowerBar/FeverBar").value);
        Assert.Equal("tt01", Levels.Get<UISprite>(say, "Content").spriteName);
        Assert.Equal(1, PlayerPrefs.GetInt("FirstPlay"));
        Assert.True(GarenControl.GetGarenControl().IsStartRun);
    }

    [Fact]
    public void GameStartStartOrInAndMainMenuControlActOnTheirFlags()
    {
        PlayerPrefs.SetInt("SoundButton", 1);
        GameObject menu = Levels.Node(null, "Menu", typeof(Animator), typeof(UIPlayTween));
        GameStart gs = Levels.Node(menu, "GS", typeof(GameStart)).GetComponent<GameStart>();
        StartOrIn si = Levels.Node(menu, "SI", typeof(StartOrIn)).GetComponent<StartOrIn>();
        MainMenuControl mc = Levels.Node(menu, "MC", typeof(MainMenuControl)).GetComponent<MainMenuControl>();
        gs.menu = si.target = menu;
        si.flag = new GameObject("Flag");
        mc.startSceneClip = new AudioClip("start");
        mc.closeClip = new AudioClip("close");
        menu.SetActive(true);
        Animator anim = menu.GetComponent<Animator>();
        // GameStart reads the animator's state. Clicking during Out only sets Pull_In, while
        // clicking during In sets GameStart.
        anim.Play("Out");
        gs.SendMessage("OnClick");
        Assert.True(anim.GetBool("Pull_In") && !anim.GetBool("GameStart"));
        anim.Play("In");
        gs.SendMessage("OnClick");
        Assert.True(anim.GetBool("GameStart"));

        // StartOrIn plays the menu tween only when the flag is turned 180 degrees.
        si.SendMessage("OnClick");
        Assert.False(menu.GetComponent<UIPlayTween>().enabled);
        si.flag.transform.rotation = new Quaternion(0, -1, 0, 0);
        si.SendMessage("OnClick");
        Assert.True(menu.GetComponent<UIPlayTween>().enabled);

        // MainMenuControl plays its start clip at the origin and its close clip once moved off it.
        mc.SendMessage("OnClick");
        Assert.Equal("start", Host.LastClipAtPoint.name);
        mc.transform.localPosition = new Vector3(1, 0, 0);
        mc.SendMessage("OnClick");
        Assert.Equal("close", Host.LastClipAtPoint.name);
    }
}
