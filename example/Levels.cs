// The host's part for the game's levels: what Unity would load from the scenes. Each level builds
// only the objects its scripts look up, with the real classes on them; prefab fields get assets.
using System;
using UnityEngine;

/// <summary>
/// Each Build method makes its roots through Node with no parent, so they start inactive. It then
/// adds every component, fills the script fields and only then turns the roots on, so that, as in
/// Unity, no script on them wakes before its fields are set.
/// </summary>
public static class Levels
{
    /// <summary>
    /// Program.Main hands this method to Host.LevelBuilder; a level name other than these three
    /// builds nothing.
    /// </summary>
    public static void Build(string level)
    {
        if (level == "Main")
            BuildMain();
        else if (level == "GameOver")
            BuildGameOver();
        else if (level == "DrawCard")
            BuildDrawCard();
    }

    // The object at a path such as "UI Root/PlayMenu/JumpButton" (the first name is a scene root).
    public static GameObject At(string path)
    {
        // The path is cut at its first slash. For "UI Root/PlayMenu/JumpButton" the root name is
        // "UI Root" and FindChild gets "PlayMenu/JumpButton"; "Player" has no slash, so the whole
        // text names the root.
        int cut = path.IndexOf('/');
        string rootName = cut < 0 ? path : path.Substring(0, cut);
        GameObject root = GameObject.Find(rootName);
        // A missing root gives null, and a single name needs no child lookup.
        if (cut < 0 || root == null)
            return root;
        Transform found = root.transform.FindChild(path.Substring(cut + 1));
        // When FindChild finds nothing on the rest of the path, the caller gets null rather than
        // an exception.
        return found == null ? null : found.gameObject;
    }

    /// <summary>
    /// Walks the slash path one name at a time from parent, reusing a child that already has the
    /// name and creating it otherwise, then adds the given components to the last object only. For
    /// example, Node(playMenu, "PowerBar/FeverBar", ...) makes PowerBar bare and FeverBar with the
    /// components, and a later Node(playMenu, "PowerBar/Fever_wingL") reuses that PowerBar.
    /// Components are added on every call, so naming an existing path again with types gives it
    /// second copies. With a null parent the first name is never looked up, so each such call makes
    /// a new root.
    /// </summary>
    public static GameObject Node(GameObject parent, string path, params Type[] components)
    {
        GameObject go = parent;
        foreach (string name in path.Split('/'))
        {
            // go is null only for the first name when no parent was given.
            Transform found = go == null ? null : go.transform.FindChild(name);
            if (found != null)
            {
                go = found.gameObject;
                continue;
            }
            GameObject child = new GameObject(name);
            // A new top-level object starts inactive and the names after it are created inside it,
            // so the builder decides when the whole tree turns on; the children themselves are not
            // deactivated.
            if (go == null)
                child.SetActive(false);
            else
                child.transform.parent = go.transform;
            go = child;
        }
        foreach (Type type in components)
            go.AddComponent(type);
        return go;
    }

    /// <summary>
    /// Unlike At, a child that FindChild does not find makes this throw a NullReferenceException.
    /// </summary>
    public static T Get<T>(GameObject parent, string path)
    {
        return parent.transform.FindChild(path).GetComponent<T>();
    }

    /// <summary>
    /// Takes the object Host.Asset returns for the name and adds the components the game's scripts
    /// expect on it, such as the Rigidbody2D on sword.
    /// </summary>
    public static GameObject Asset(string name, params Type[] components)
    {
        GameObject go = Host.Asset(name);
        foreach (Type type in components)
            go.AddComponent(type);
        return go;
    }

    /// <summary>
    /// Builds the five mission rows Startmission01 to Startmission05, each with its labels and sign
    /// and with both completion markers hidden; the rows start hidden too. The pause menu, the main
    /// menu's mission panel and the game-over mission panel each get their own grid from this.
    /// </summary>
    private static void MissionGrid(GameObject grid)
    {
        grid.AddComponent<UIGrid>();
        for (int i = 1; i <= 5; i++)
        {
            GameObject row = Node(grid, "Startmission0" + i, typeof(UISprite));
            Node(row, "Mission_Label", typeof(UILabel));
            Node(row, "Coin_Label", typeof(UILabel));
            Node(row, "MissionSign", typeof(UISprite));
            Node(row, "CompleteShadow").SetActive(false);
            Node(row, "Complete").SetActive(false);
            row.SetActive(false);
        }
    }

    public static void BuildMain()
    {
        GameObject data = Node(null, "Data", typeof(Data), typeof(Task), typeof(ResetData), typeof(AudioSource));
        data.tag = "Data";

        GameObject rig = Node(null, "CameraRig", typeof(ResetData));
        GameObject camera = Node(rig, "Main Camera", typeof(Animator), typeof(CameraControl), typeof(ColorCorrectionCurves));
        camera.tag = "MainCamera";

        GameObject mapBegin = Node(null, "Map_Begin");
        GameObject track = Node(null, "Track");
        Node(track, "Killall", typeof(Animator));
        GameObject smoke = Node(null, "GarenSmoke", typeof(Animator));

        GameObject player = Node(null, "Player", typeof(GarenControl), typeof(Garen_Audio), typeof(Rigidbody2D),
            typeof(Uni2DSprite), typeof(AudioSource), typeof(Animator), typeof(Renderer));
        player.tag = "Player";
        player.layer = 8;
        GameObject garen = Node(player, "Garen", typeof(Animator), typeof(GarenAnimationEvent), typeof(SpriteRenderer));
        Node(garen, "AttackRange");
        GameObject effect = Node(player, "Effect", typeof(CancelButtonCD));
        Node(effect, "Nomana", typeof(Animator));
        Node(effect, "Dizzy", typeof(Animator));
        Node(effect, "Speedline").SetActive(false);
        Node(effect, "YouArrow", typeof(Animator));
        Node(effect, "Garen_utral", typeof(Animator)).SetActive(false);
        Node(effect, "UniqueSkill", typeof(UniqueSkill)).SetActive(false);
        // The axe and knife set here are handed to both Q buttons below, so the player and both
        // buttons refer to the same objects.
        GarenControl control = player.GetComponent<GarenControl>();
        control.money_2 = Asset("money_2");
        control.money_Energy = Asset("money_Energy");
        control.money_Mege = Asset("money_Mege");
        control.money_shied = Asset("money_shied");
        control.heart_free = Asset("heart_free");
        control.Lucky_token = Asset("Lucky_token");
        control.sword = Asset("sword", typeof(Rigidbody2D));
        control.axe = Asset("axe", typeof(Rigidbody2D), typeof(AudioSource));
        control.knife = Asset("knife", typeof(Rigidbody2D));
        control.mapBegin = mapBegin;
        control.garenSmoke = smoke;
        Garen_Audio audio = player.GetComponent<Garen_Audio>();
        audio.coinClip = new AudioClip("coin");
        audio.addSpeedClip = new AudioClip("addSpeed");
        audio.propCoinClip = new AudioClip("propCoin");
        audio.bigCoinClip = new AudioClip("bigCoin");
        audio.injuryClip = new AudioClip("injury");
        audio.deathClip = new AudioClip("death");

        GameObject root = Node(null, "UI Root");
        // Garen_Audio.Start finds this root by the UI_Root tag and its SetMenu child by name, so
        // both names must stay as built below.
        root.tag = "UI_Root";
        GameObject playMenu = Node(root, "PlayMenu", typeof(TweenAlpha));
        Node(playMenu, "Coin_Label", typeof(UILabel));
        // PowerBar is made bare as an in-between node; only FeverBar gets the slider and FeverBar
        // script, and Program later reaches it by this full path.
        GameObject feverBar = Node(playMenu, "PowerBar/FeverBar", typeof(UISlider), typeof(FeverBar));
        for (int i = 1; i <= 4; i++)
            Node(feverBar, "Power0" + i, typeof(Animator));
        Node(feverBar, "thumb").SetActive(false);
        Node(playMenu, "PowerBar/Fever_wingR", typeof(Animator));
        Node(playMenu, "PowerBar/Fever_wingL", typeof(Animator));
        Node(playMenu, "JumpButton", typeof(BoxCollider), typeof(Jump_Button));
        Node(playMenu, "JumpButtonL", typeof(BoxCollider), typeof(Jump_Button));
        // Two Q buttons, one per side, each with its own ButtonQ_cd child; the second Node call
        // walks back through the button just made rather than making a new one.
        foreach (string side in new string[] { "Q_Button", "Q_ButtonL" })
        {
            Q_Button q = Node(playMenu, side, typeof(UISprite), typeof(BoxCollider), typeof(Q_Button)).GetComponent<Q_Button>();
            Node(playMenu, side + "/ButtonQ_cd");
            q.axe = control.axe;
            q.knife = control.knife;
        }
        Node(playMenu, "BarButton", typeof(BoxCollider), typeof(UniqueButton)).GetComponent<UniqueButton>().feverRender = Asset("FeverRender");
        Node(playMenu, "TapFullBar");
        Node(playMenu, "TapLeft");
        Node(playMenu, "TapRight");
        Node(playMenu, "Fevertime", typeof(UISprite)).SetActive(false);
        Node(playMenu, "Megatime", typeof(TweenAlpha));
        Node(playMenu, "Megatime/proptime", typeof(UISprite), typeof(PropTime));
        Node(playMenu, "Doubletime", typeof(TweenAlpha));
        Node(playMenu, "Doubletime/proptime", typeof(UISprite), typeof(PropTime));
        Node(playMenu, "Sdtime", typeof(TweenAlpha));
        Node(playMenu, "ScoreLabel/Score_Label", typeof(UILabel), typeof(ScoreBiaoXian), typeof(Distance_Label));
        Node(playMenu, "resurgenceSign", typeof(TweenAlpha)).SetActive(false);
        Node(playMenu, "Speedupword", typeof(Animator)).SetActive(false);
        // The three Bonus tweens are built once here, and the same components go to both
        // PauseButton and Start_In further down, so both scripts drive one set of objects.
        PauseButton pause = Node(playMenu, "Pause_Button", typeof(BoxCollider), typeof(PauseButton)).GetComponent<PauseButton>();
        pause.doubleCoins = Node(root, "Bonus/DoubleCoins", typeof(TweenTransform)).GetComponent<TweenTransform>();
        pause.doublescore = Node(root, "Bonus/DoubleScore", typeof(TweenTransform)).GetComponent<TweenTransform>();
        pause.scoreUp = Node(root, "Bonus/ScoreUp", typeof(TweenTransform)).GetComponent<TweenTransform>();
        Node(root, "Bonus/ScoreUp/number", typeof(UILabel));

        GameObject resurgence = Node(root, "Resurgence", typeof(TweenPosition));
        GameObject bg = Node(resurgence, "ResurgenceBG");
        // Five revive slots, ResurgenceEmpty01 to ResurgenceEmpty05, each with a hidden heart. For
        // each slot one more UIPlayTween is added to ResurgenceBG aiming at it, in slot order, and
        // the slot itself starts hidden.
        for (int i = 1; i <= 5; i++)
        {
            GameObject empty = Node(bg, "ResurgenceEmpty0" + i);
            Node(empty, "heart").SetActive(false);
            bg.AddComponent<UIPlayTween>().tweenTarget = empty;
            empty.SetActive(false);
        }
        Node(bg, "SLK").SetActive(false);
        Node(bg, "ResurgenceSmallMain", typeof(TweenPosition));
        Node(bg, "ResurgenceSmallMain/HeartCount", typeof(UILabel));
        ResurgenceTime time = Node(bg, "ResurgenceTime", typeof(UISprite), typeof(BoxCollider), typeof(TweenColor),
            typeof(ResurgenceTime), typeof(playAudio)).GetComponent<ResurgenceTime>();
        Node(bg, "ResurgenceTime/Afterlight", typeof(TweenAlpha));
        time.revive = Asset("Revive", typeof(HadRevive));
        time.reviveParticle = Asset("ReviveParticle");
        // ResurgenceSKIP and the pause menu are hidden only after their children are made, so
        // those children keep their own active flags and show when their parent is shown.
        GameObject skip = Node(root, "ResurgenceSKIP");
        Node(skip, "Skip", typeof(TweenTransform), typeof(BoxCollider), typeof(NoRevive));
        skip.SetActive(false);

        GameObject pauseMenu = Node(root, "Pause", typeof(TweenScale));
        Node(pauseMenu, "PauseBG/NoMission");
        MissionGrid(Node(pauseMenu, "PauseBG/MissionScroll/MissionGrid"));
        Node(pauseMenu, "PauseBG/GoOn", typeof(GoOnButton));
        Node(pauseMenu, "PauseBG/Home", typeof(HomeButton));
        Node(pauseMenu, "PauseBG/Replay", typeof(ReplayButton));
        pauseMenu.SetActive(false);
        GameObject missionPanel = Node(root, "MainMenu/BG_Menu/MissionPanel");
        MissionGrid(Node(missionPanel, "MissionScroll/MissionGrid"));
        Node(missionPanel, "missionCompleted").SetActive(false);

        // SetMenu holds the AudioSubject that Garen_Audio registers with, next to the six toggles
        // for sound, music and the Q button side.
        GameObject setMenu = Node(root, "SetMenu", typeof(AudioSubject));
        Node(setMenu, "SoundOpen", typeof(UIToggle), typeof(SoundButtonOpen));
        Node(setMenu, "SoundClose", typeof(UIToggle), typeof(SoundButtonClose));
        Node(setMenu, "MusicOpen", typeof(UIToggle), typeof(MusicButtonOpen));
        Node(setMenu, "MusicClose", typeof(UIToggle), typeof(MusicButtonClose));
        Node(setMenu, "QButtonSet1", typeof(UIToggle), typeof(QButtonSet1));
        Node(setMenu, "QButtonSet2", typeof(UIToggle), typeof(QButtonSet2));
        Node(root, "DistanceBoard/Board", typeof(TweenTransform));
        Node(root, "DistanceBoard/Board/Distance", typeof(UILabel));
        Node(root, "Screenhurt", typeof(Animator));
        Node(root, "BlackScreen").SetActive(false);
        Node(root, "Warning");

        Start_In startIn = Node(root, "Start_In", typeof(BoxCollider), typeof(Start_In)).GetComponent<Start_In>();
        startIn.gameMusicLoop = new AudioClip("gameMusicLoop");
        // What is stored is a GameObject, so this goes to a member of Start_In named tag, not to
        // the object's tag text.
        startIn.tag = Node(root, "Flag");
        startIn.target = Node(root, "MenuTarget", typeof(UIPlayTween), typeof(TweenAlpha));
        startIn.playMenu = playMenu.GetComponent<TweenAlpha>();
        startIn.set_button = Node(root, "Setting");
        startIn.setMenu = setMenu;
        startIn.gameLogo = Node(root, "Game_Logo");
        // One call puts two UIPlayTween components on ControlButton, and the next two lines take
        // them by index: the first aims at Setting and the second at Game_Logo. This relies on
        // GetComponents giving them in the order they were added.
        startIn.control_Button = Node(root, "ControlButton", typeof(UIPlayTween), typeof(UIPlayTween));
        startIn.control_Button.GetComponents<UIPlayTween>()[0].tweenTarget = startIn.set_button;
        startIn.control_Button.GetComponents<UIPlayTween>()[1].tweenTarget = startIn.gameLogo;
        startIn.gamelogoTween = Node(root, "Game_Logo/Logo", typeof(TweenAlpha)).GetComponent<TweenAlpha>();
        startIn.gamelogo1 = Node(root, "Game_Logo/Logo1", typeof(TweenPosition)).GetComponent<TweenPosition>();
        startIn.gamelogo2 = Node(root, "Logo2", typeof(TweenAlpha), typeof(TweenColor));
        startIn.gamelogo3 = Node(root, "Logo3");
        startIn.propSD = Node(root, "PropSD");
        startIn.propSD.SetActive(false);
        startIn.doubleCoins = pause.doubleCoins;
        startIn.doublescore = pause.doublescore;
        startIn.scoreUp = pause.scoreUp;
        startIn.bestStar = Node(root, "BestStar", typeof(UISprite)).GetComponent<UISprite>();
        startIn.richGaren = Node(root, "RichGaren");

        // These are all seven roots made above, turned on last; objects hidden with
        // SetActive(false) inside them stay hidden.
        foreach (GameObject go in new GameObject[] { data, rig, mapBegin, track, smoke, player, root })
            go.SetActive(true);
    }

    /// <summary>
    /// Builds the game-over screen: the mission panel with its own grid, the result menu whose
    /// FinalScore carries GetResult, and a separate NewBestParticle root; both roots are switched
    /// on at the end.
    /// </summary>
    public static void BuildGameOver()
    {
        GameObject root = Node(null, "UI Root");
        root.tag = "UI_Root";
        GameObject mission = Node(root, "Mission", typeof(TweenScale), typeof(UpdateMission));
        MissionGrid(Node(mission, "MissionScroll/MissionGrid"));
        Node(mission, "NoMission").SetActive(false);
        Node(root, "Mission_BlackScreen", typeof(BoxCollider)).SetActive(false);
        GameObject menu = Node(root, "Menu");
        Node(menu, "Death", typeof(UISprite), typeof(GarenPhoto));
        Node(menu, "Death/window", typeof(TweenPosition));
        Node(menu, "Money", typeof(UILabel));
        GameObject final = Node(menu, "FinalScore", typeof(UISprite), typeof(TweenPosition), typeof(GetResult));
        final.GetComponent<UISprite>().spriteName = "final_score";
        GetResult result = final.GetComponent<GetResult>();
        result.mainmenuClip = new AudioClip("mainmenu");
        Node(final, "Score", typeof(UILabel), typeof(TweenPosition));
        Node(final, "Gold", typeof(UILabel), typeof(TweenPosition));
        Node(final, "Distance", typeof(UILabel)).SetActive(false);
        // Node gives components only to the last name, so BestGrade is made bare with its UISprite
        // Level child and receives its own UISprite on the next line; GradeKind is built the same
        // way. Program reads both sprite names after the run.
        Node(final, "BestGrade/Level", typeof(UISprite));
        final.transform.FindChild("BestGrade").gameObject.AddComponent<UISprite>();
        Node(final, "GradeKind/Level", typeof(UISprite));
        final.transform.FindChild("GradeKind").gameObject.AddComponent<UISprite>();
        Node(final, "King").SetActive(false);
        Node(final, "KingPaPa").SetActive(false);
        Node(final, "NewBest").SetActive(false);
        Node(final, "Tohistory", typeof(UISprite), typeof(TweenScale), typeof(ToHistory)).SetActive(false);
        GameObject particle = Node(null, "NewBestParticle");
        Node(particle, "Particle_NewBest").SetActive(false);
        particle.SetActive(true);
        root.SetActive(true);
    }

    /// <summary>
    /// Builds the card-draw screen: three cards in holders Card1 to Card3, and a FullScreen object
    /// whose collider starts off.
    /// </summary>
    public static void BuildDrawCard()
    {
        GameObject root = Node(null, "UI Root");
        root.tag = "UI_Root";
        GameObject panel = Node(root, "CardPanel");
        Node(panel, "ScoreSign/Drawtimes", typeof(UILabel));
        Node(panel, "Black", typeof(TweenAlpha));
        GameObject playTween = Node(panel, "PlayTween");
        for (int i = 1; i <= 3; i++)
        {
            GameObject holder = Node(panel, "Card" + i, typeof(TweenTransform));
            // Each holder's TweenTransform starts disabled, so it stays still until the matching
            // UIPlayTween on PlayTween plays it, since UITweener.Play turns the tween on.
            holder.GetComponent<TweenTransform>().enabled = false;
            playTween.AddComponent<UIPlayTween>().tweenTarget = holder;
            GameObject card = Node(holder, "card" + i, typeof(UISprite), typeof(BoxCollider), typeof(TweenPosition), typeof(Card));
            // award is hidden first and award1 is then built inside it, as Node reuses the
            // existing award child.
            Node(card, "award", typeof(UISprite)).SetActive(false);
            Node(card, "award/award1", typeof(UISprite));
            Node(card, "content", typeof(UISprite)).SetActive(false);
            Node(card, "Shinelight").SetActive(false);
            Node(card, "CardBlack").SetActive(false);
        }
        GameObject full = Node(panel, "FullScreen", typeof(BoxCollider), typeof(DrawFullScreen));
        full.GetComponent<BoxCollider>().enabled = false;
        root.SetActive(true);
    }
}
