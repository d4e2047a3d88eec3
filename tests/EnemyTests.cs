/*
 * Runs enemy, hazard and level-piece scripts inside a started run and checks what they do to Garen
 * and to the game state: velocity, animator state, fever bar value, score label and the Data
 * tallies. Foe builds bare enemies with a fixed set of components. Hit feeds an enemy into Garen's
 * own trigger or collision handler, and Kill feeds it into the ultimate skill's trigger. Objects
 * are created before a Host.Frame so their start-up code runs, and Host.Seconds then lets
 * injuries, timers and delayed destroys play out before the asserts.
 */
using UnityEngine;
using Xunit;

public class EnemyTests : GameTest
{
    /// <summary>
    /// Makes a named, tagged object on the ground line at x. Each kid path becomes an Animator node
    /// under it. Then Animator, playAudio, Rigidbody2D, BoxCollider2D and AudioSource are added,
    /// with the script T added last, so every other component already exists when T arrives.
    /// </summary>
    static GameObject Foe<T>(string name, string tag, float x, params string[] kids) where T : Component
    {
        GameObject go = new GameObject(name);
        go.tag = tag;
        go.transform.position = new Vector3(x, 0, 0);
        foreach (string k in kids)
            Levels.Node(go, k, typeof(Animator));
        foreach (System.Type t in new[] { typeof(Animator), typeof(playAudio), typeof(Rigidbody2D), typeof(BoxCollider2D), typeof(AudioSource), typeof(T) })
            go.AddComponent(t);
        return go;
    }

    /// <summary>
    /// The trigger path hands the foe's collider to the player's OnTriggerEnter2D. The other path
    /// builds a Collision2D from the foe and Vector2.up, so the enemy script on the player's side
    /// decides the reaction.
    /// </summary>
    static void Hit(GameObject foe, bool trigger = true)
    {
        if (trigger)
            At("Player").SendMessage("OnTriggerEnter2D", foe.GetComponent<Collider2D>());
        else
            At("Player").SendMessage("OnCollisionEnter2D", new Collision2D(foe, Vector2.up));
    }

    static void Kill(GameObject foe)
    {
        // Routes the foe through the ultimate skill object's trigger rather than the player's, so
        // the skill's kill logic decides the score and tallies.
        At("Player/Effect/UniqueSkill").SendMessage("OnTriggerEnter2D", foe.GetComponent<Collider2D>());
    }

    /// <summary>
    /// Sets game mode 3 and activates the skill object, then steps one frame so its start-up code
    /// has run before any Kill.
    /// </summary>
    static GarenControl Ultimate()
    {
        GarenControl g = StartRun();
        g.gameMode = 3;
        At("Player/Effect/UniqueSkill").SetActive(true);
        Host.Frame();
        return g;
    }

    /// <summary>
    /// Reads the score from the label text; int.Parse throws if the label holds anything but an
    /// integer.
    /// </summary>
    static int Score() { return int.Parse(At<UILabel>("UI Root/PlayMenu/ScoreLabel/Score_Label").text); }
    static Vector2 V() { return At<Rigidbody2D>("Player").velocity; }

    [Fact]
    public void HitHurtsGarenAndUltimateKillScores()
    {
        GarenControl g = Ultimate();
        // The LeeSin foe gets a LeeSin child and a nested LeeSin_wugui child.
        GameObject kq = Foe<KQ>("KQ", "Hero", 100), lee = Foe<LeeSin>("LeeSin", "Hero", 100, "LeeSin", "LeeSin/LeeSin_wugui");
        Host.Frame();
        // One KQ kill is worth 500 points, raises the robot tally to 1 and spawns a coin. Either
        // of the two hit effects is accepted.
        Kill(kq);
        Assert.Equal(500, Score());
        Assert.Equal(1, Data.GetData().GetRobot());
        Assert.NotNull(GameObject.Find("CoinB(Clone)"));
        Assert.NotNull(GameObject.Find("Hit01(Clone)") ?? GameObject.Find("Hit02(Clone)"));

        FeverBar fever = At<FeverBar>("UI Root/PlayMenu/PowerBar/FeverBar");
        float f = fever.getValue();
        // A collision from the right makes LeeSin the recorded cause of death, knocks Garen to (5,
        // -20), costs 0.25 fever (compared to 3 decimals) and shifts the camera.
        At("Player").SendMessage("OnCollisionEnter2D", new Collision2D(lee, Vector2.right));
        Assert.Equal("LeeSin", Data.GetData().GetDeathBy());
        Assert.True(g.anim.GetCurrentAnimatorStateInfo(0).IsName("Injury"));
        Assert.Equal(new Vector2(5, -20), V());
        Assert.Equal(f - 0.25f, fever.getValue(), 3);
        Assert.True(g.isInjury);
        Assert.NotEqual(Vector3.zero, At("CameraRig/Main Camera").transform.localPosition);
        // Waiting 0.6 s is enough for the injury flag to clear.
        Host.Seconds(0.6f);
        Assert.False(g.isInjury);

        int s = Score();
        // The second kill adds another 500, bringing the enemy tally to 2 (KQ and LeeSin), and
        // launches LeeSin at (20, 20).
        Kill(lee);
        Assert.Equal(s + 500, Score());
        Assert.Equal(2, Data.GetData().GetEnemy());
        Assert.Equal(1, Data.GetData().GetBonus());
        Assert.Equal(new Vector2(20, 20), lee.rigidbody2D.velocity);
    }

    [Theory]
    [InlineData(2, 0, 15, 3, false)]
    [InlineData(3, 0, 6, 3, false)]
    [InlineData(4, 0, -25, -20, true)]
    [InlineData(5, 0, 15, 25, true)]
    [InlineData(6, 0, 5, -20, true)]
    [InlineData(7, 0, 5, 25, true)]
    [InlineData(8, 0, 5, 40, true)]
    [InlineData(9, 2, -15, 5, true)]
    public void DamageKindsKnockGarenAsWritten(int kind, int jssh, float vx, float vy, bool injury)
    {
        // With jssh at 0 both prefs are 0, at 1 only RuneButton3 is set, and at 2 both are set.
        // Each set pref cuts the fever loss by 0.025, so for kind 9 the bar drops 0.25 - 0.05 =
        // 0.2.
        PlayerPrefs.SetInt("RuneButton3", jssh > 0 ? 2200 : 0);
        PlayerPrefs.SetInt("RuneButton5", jssh > 1 ? 2200 : 0);
        GarenControl g = StartRun();
        At("UI Root/PlayMenu/JumpButton").SendMessage("OnPress", true);
        // Kind 2 expects (15, 3), the same velocity preset here, so it leaves Garen's motion
        // untouched.
        At<Rigidbody2D>("Player").velocity = new Vector2(15, 3);
        float f = At<FeverBar>("UI Root/PlayMenu/PowerBar/FeverBar").getValue();
        g.BeHit(kind);
        Assert.Equal(new Vector2(vx, vy), V());
        Assert.Equal(injury, g.anim.GetCurrentAnimatorStateInfo(0).IsName("Injury"));
        Assert.Equal(f - 0.25f + 0.025f * jssh, At<FeverBar>("UI Root/PlayMenu/PowerBar/FeverBar").getValue(), 3);
        // Kind 3 needs 1.1 s to recover, the others 0.6 s. After recovery, kind 3 is back to x =
        // 15 while every other kind keeps its knockback vx.
        Host.Seconds(kind == 3 ? 1.1f : 0.6f);
        Assert.False(g.isInjury);
        Assert.Equal(kind == 3 ? 15 : vx, V().x);
    }

    [Fact]
    public void ContactsTakeEachEnemysAnswer()
    {
        GarenControl g = StartRun();
        At("Player").AddComponent<BoxCollider2D>();
        GameObject mal = Foe<Malphite>("NewMalphite", "Hero", 100), ez = Foe<EZBig>("EZBig", "Soldier", 100),
            bo = Foe<LeeSinBo>("LeeSinBo", "Hero", 0), mush = Foe<mushroom>("Mushroom_new", "Surprise", 100),
            jie = Foe<Jie>("Jie", "Hero", 100), zidan = Foe<ToDeath>("zidan(Clone)", "Bullet", 100);
        // bo keeps local x 0 under its new parent, so moving the parent to 100 places it level
        // with the other foes.
        bo.transform.parent = new GameObject("Bo").transform;
        bo.transform.parent.position = new Vector3(100, 0, 0);
        mush.GetComponent<mushroom>().mushP = Host.Asset("mushP");
        jie.GetComponent<Jie>().blood = Levels.Asset("blood", typeof(Animator));
        zidan.GetComponent<ToDeath>().particle = Host.Asset("spark");
        Host.Frame();
        FeverBar fever = At<FeverBar>("UI Root/PlayMenu/PowerBar/FeverBar");
        g.anim.SetBool("isStart", false);
        // Each check first waits 0.6 s so any earlier injury has ended. It then resets the
        // velocity to (15, 0) and fills the fever bar, so a 0.25 loss lands exactly on 0.75, and
        // finally checks that the death cause matches the foe's name.
        System.Action<GameObject, bool, float, float> hit = (foe, trigger, vx, vy) =>
        {
            Host.Seconds(0.6f);
            At<Rigidbody2D>("Player").velocity = new Vector2(15, 0);
            fever.AddEnergy(1, true);
            Hit(foe, trigger);
            Assert.Equal(new Vector2(vx, vy), V());
            Assert.Equal(0.75f, fever.getValue());
            Assert.Equal(foe.name, Data.GetData().GetDeathBy());
        };
        // Malphite's collision throws Garen to (5, 40). EZBig's trigger and the LeeSinBo collision
        // leave (15, 0) as it was, and the Bo switches to its dead state.
        hit(mal, false, 5, 40);
        Assert.NotNull(GameObject.Find("MfthitGaren(Clone)"));
        hit(ez, true, 15, 0);
        hit(bo, false, 15, 0);
        Assert.True(bo.GetComponent<Animator>().GetCurrentAnimatorStateInfo(0).IsName("Leesinbodead"));
        // The mushroom slows Garen to 6 and drops its mushP. By the time of the later Jie check
        // the mushroom object has been destroyed.
        hit(mush, true, 6, 0);
        Assert.NotNull(GameObject.Find("mushP(Clone)"));
        hit(jie, true, 5, -20);
        Assert.True(mush == null);
        // Jie's own trigger, fed the player's collider, spawns the blood effect and plays its
        // Garenblood state.
        jie.SendMessage("OnTriggerEnter2D", At("Player").GetComponent<Collider2D>());
        Assert.True(GameObject.Find("blood(Clone)").GetComponent<Animator>().GetCurrentAnimatorStateInfo(0).IsName("Garenblood"));
        // The bullet leaves velocity unchanged, and its spark appears after 0.6 s.
        hit(zidan, true, 15, 0);
        Host.Seconds(0.6f);
        Assert.NotNull(GameObject.Find("spark(Clone)"));
        // Two back-to-back EZBig hits with no wait between them cost only one 0.25, so a hit
        // during an existing injury takes no fever.
        fever.AddEnergy(1, true);
        Hit(ez);
        Hit(ez);
        Assert.Equal(0.75f, fever.getValue());
    }

    [Fact]
    public void UltimateKillsEveryDeathableWithTallies()
    {
        Ultimate();
        // Jinx carries both X_fire and Jinx with isVibrant set. Sheep sits under a Flock parent,
        // and Jie gets an extra CircleCollider2D.
        GameObject jinx = Foe<X_fire>("JinxF", "Hero", 100), sheep = Foe<Sheep>("Sheep", "Soldier", 100),
            joker = Foe<Joker>("Joker", "Soldier", 100), jie = Foe<Jie>("Jie", "Hero", 100), ez = Foe<EZBig>("EZBig", "Soldier", 100);
        jinx.AddComponent<Jinx>();
        jinx.GetComponent<X_fire>().isVibrant = true;
        sheep.transform.parent = new GameObject("Flock").transform;
        joker.GetComponent<Joker>().joker = Host.Asset("joker");
        jie.AddComponent<CircleCollider2D>();
        GameObject mush = Foe<mushroom>("Mushroom_new", "Surprise", 100);
        mush.GetComponent<mushroom>().mushP = Host.Asset("mushP");
        // Eleven foes in all. Malphite is first because its collider is checked after the kills.
        GameObject[] foes = { Foe<Malphite>("NewMalphite", "Hero", 100), Foe<KQ>("KQ", "Hero", 100),
            Foe<LeeSin>("LeeSin", "Hero", 100, "LeeSin", "LeeSin/LeeSin_wugui"), Foe<ShenControl>("Shen", "Hero", 100, "shenfei"),
            jinx, joker, jie, mush, sheep, ez, Foe<ToDeath>("Ward", "ToDeath", 100) };
        Host.Frame();
        int s = Score();
        foreach (GameObject foe in foes)
            Kill(foe);
        // The frame lets destroyed objects go, so ez, mush and joker then compare equal to null
        // through Unity's overloaded ==.
        Host.Frame();
        Data d = Data.GetData();
        // The eleven kills together add 3700 points, 8 enemies and 5 bonuses. The product is 1
        // when the Malphite, robot and sheep tallies are each 1.
        Assert.Equal(s + 3700, Score());
        Assert.Equal(8, d.GetEnemy());
        Assert.Equal(5, d.GetBonus());
        Assert.Equal(1, d.GetMalphite() * d.GetRobot() * d.GetSheep());
        Assert.Equal("Finished", sheep.tag);
        Assert.Equal(0, jinx.GetComponent<X_fire>().num);
        Assert.False(foes[0].GetComponent<BoxCollider2D>().enabled);
        Assert.True(ez == null && mush == null && joker == null);
        Assert.NotNull(GameObject.Find("joker(Clone)"));
        Assert.NotNull(GameObject.Find("JinxKilled(Clone)"));
        Assert.NotNull(GameObject.Find("Heroskilled(Clone)"));
    }

    [Fact]
    public void EnemiesWakeFireAndBreakNearGaren()
    {
        StartRun();
        // Foes stand at x between 0 and 61, so start-up distance decides which of them act within
        // 1.1 s.
        GameObject bo = Foe<LeeSinBo>("LeeSinBo", "Hero", 0), sheep = Foe<Sheep>("Sheep", "Soldier", 19),
            shen = Foe<ShenControl>("Shen", "Hero", 20, "shenfei"), fire = Foe<X_fire>("Jinx", "Hero", 49),
            xb = Foe<X_b>("Ziggs", "Hero", 40), target = Foe<ShootTarget>("Target", "Untagged", 5, "taget01", "taget02");
        bo.transform.parent = new GameObject("Bo").transform;
        bo.transform.parent.position = new Vector3(54, 0, 0);
        sheep.transform.parent = new GameObject("Flock").transform;
        X_fire xf = fire.GetComponent<X_fire>();
        // After 1.1 s, three bullets at a 0.1 s interval have all been fired, so num reaches 0 and
        // three Bullet-tagged objects exist.
        xf.bullet = Levels.Asset("bullet", typeof(Rigidbody2D));
        xf.bullet.tag = "Bullet";
        xf.num = 3;
        xf.interval = 0.1f;
        X_b b = xb.GetComponent<X_b>();
        b.active_Move = true;
        b.speed_x = -5;
        b.CoinB = Levels.Asset("CoinB", typeof(Rigidbody2D));
        b.lifeTime = 3;
        // Two clips are given so that Death can play clip index 1.
        xb.AddComponent<Uni2DSprite>().spriteAnimation.clips = new[] { new Uni2DAnimationClip(), new Uni2DAnimationClip() };
        target.transform.FindChild("taget01").gameObject.AddComponent<Rigidbody2D>();
        target.transform.FindChild("taget02").gameObject.AddComponent<Rigidbody2D>();
        // The coin is registered as resource CoinB and tagged Coin so that scattered coins can be
        // counted.
        GameObject coin = Host.Asset("CoinB");
        coin.AddComponent<Rigidbody2D>();
        coin.tag = "Coin";
        Host.RegisterResource("CoinB", coin);
        GameObject[] movers = { Foe<LeeSin>("LeeSin", "Hero", 59, "LeeSin"), Foe<LeeSin>("Far", "Hero", 61, "LeeSin"),
            Foe<Malphite>("Mal", "Hero", 40), Foe<EZBig>("EZ", "Hero", 40), Foe<KQ>("KQ", "Hero", 40), bo };
        Host.Seconds(1.1f);
        // Speeds line up with movers by index. LeeSin at x 59 runs at -30 while the copy at 61
        // stays at 0, so the wake boundary in this setup lies between those positions.
        float[] speeds = { -30, 0, -25, -25, -15, -35 };
        for (int i = 0; i < movers.Length; i++)
            Assert.Equal(speeds[i], movers[i].rigidbody2D.velocity.x);
        // The sheep under its Flock is launched at (10, 26).
        Assert.Equal(new Vector2(10, 26), sheep.rigidbody2D.velocity);
        Assert.True(shen.GetComponent<Animator>().GetBool("Active") && At("Shen/shenfei").activeSelf);
        Assert.Equal(0, xf.num);
        Assert.Equal(3, GameObject.FindGameObjectsWithTag("Bullet").Length);
        Assert.Equal(new Vector2(-20, 0), At("Jinx/bullet(Clone)").rigidbody2D.velocity);
        Assert.Equal(-5f, xb.rigidbody2D.velocity.x);

        GameObject knife = new GameObject("knife(Clone)");
        // A knife(Clone) collider breaks the target. Ten or fifteen coins are accepted, the
        // target's collider goes off and taget01 flies at (30, 0).
        target.SendMessage("OnTriggerEnter2D", knife.AddComponent<BoxCollider2D>());
        Assert.Contains(GameObject.FindGameObjectsWithTag("Coin").Length, new[] { 10, 15 });
        Assert.False(target.GetComponent<BoxCollider2D>().enabled);
        Assert.Equal(new Vector2(30, 0), target.transform.FindChild("taget01").gameObject.rigidbody2D.velocity);

        // Death plays clip 1, retags Ziggs as Finished and drops a coin. The object is gone after
        // a further 2 s.
        b.Death();
        Assert.Equal(1, xb.GetComponent<Uni2DSprite>().spriteAnimation.playingClip);
        Assert.Equal("Finished", xb.tag);
        Assert.NotNull(GameObject.Find("CoinB(Clone)"));
        Host.Seconds(2);
        Assert.True(xb == null);
    }

    [Fact]
    public void LevelPiecesActAsWritten()
    {
        StartRun();
        // SoundButton set to 1 lets grass play its clip; it is set to 0 further down to show that
        // nothing plays then.
        PlayerPrefs.SetInt("SoundButton", 1);
        Collider2D player = At("Player").AddComponent<BoxCollider2D>(), side = new GameObject("SidePenetrate").AddComponent<BoxCollider2D>();
        GameObject warn = Foe<ToWarning>("ToWarning", "Untagged", 50), rock = Foe<TriggerWarning>("Rock", "Untagged", 60),
            grass = Foe<Grass_cross>("Grass", "Untagged", 5), stone = Foe<FStone2>("Stone", "Untagged", 5),
            load = Foe<SecondLoad>("Load", "Untagged", 5), up = Foe<UpToGround>("Up", "Untagged", 20), shadow = Foe<gShe>("Shadow", "Untagged", 0);
        warn.GetComponent<ToWarning>().obj = Host.Asset("warn");
        warn.GetComponent<ToWarning>().obj.tag = "Warn";
        grass.GetComponent<playAudio>().C1 = new AudioClip("grass");
        stone.rigidbody2D.isKinematic = true;
        up.GetComponent<UpToGround>().top = 10;
        up.GetComponent<UpToGround>().distance = 30;
        shadow.AddComponent<SpriteRenderer>();
        At("Player").transform.position = new Vector3(0, 2, 0);
        Host.Frame();

        // A second trigger from the same rock must not add a second warning. The single warn sits
        // under UI Root/Warning and is removed after 1 s.
        warn.SendMessage("OnTriggerEnter2D", rock.GetComponent<Collider2D>());
        warn.SendMessage("OnTriggerEnter2D", rock.GetComponent<Collider2D>());
        Assert.Single(GameObject.FindGameObjectsWithTag("Warn"));
        Assert.NotNull(At("UI Root/Warning/warn(Clone)"));
        Host.Seconds(1);
        Assert.Null(At("UI Root/Warning/warn(Clone)"));

        // The grass clip plays at a point on entry. The repeat entry before the exit must not play
        // either, since LastClipAtPoint stays null through both that entry and the muted one.
        grass.SendMessage("OnTriggerEnter2D", player);
        Assert.Equal("grass", Host.LastClipAtPoint.name);
        Host.LastClipAtPoint = null;
        grass.SendMessage("OnTriggerEnter2D", player);
        grass.SendMessage("OnTriggerExit2D", player);
        PlayerPrefs.SetInt("SoundButton", 0);
        grass.SendMessage("OnTriggerEnter2D", player);
        Assert.Null(Host.LastClipAtPoint);

        // Both trigger colliders turn solid once the SidePenetrate collider enters. The stone
        // stays kinematic when Garen lands on it and drops 0.1 s later.
        stone.GetComponent<Collider2D>().isTrigger = load.GetComponent<Collider2D>().isTrigger = true;
        stone.SendMessage("OnTriggerEnter2D", side);
        load.SendMessage("OnTriggerEnter2D", side);
        stone.SendMessage("OnCollisionEnter2D", new Collision2D(At("Player"), Vector2.up));
        Assert.False(stone.GetComponent<Collider2D>().isTrigger || load.GetComponent<Collider2D>().isTrigger);
        Assert.True(stone.rigidbody2D.isKinematic);
        Host.Seconds(0.1f);
        Assert.False(stone.rigidbody2D.isKinematic);

        // With top 10 and distance 30, the Up piece has risen above Garen's y of 2 by the time of
        // the check.
        Assert.True(up.transform.position.y > 2);
        // The shadow is placed at (0, 1.5, 0) with alpha 0 and scale (2.125, 2.925, 1).
        Assert.Equal(new Vector3(0, 1.5f, 0), shadow.transform.position);
        Assert.Equal(0f, shadow.GetComponent<SpriteRenderer>().color.a);
        Assert.Equal(new Vector3(2.125f, 2.925f, 1), shadow.transform.localScale);
    }
}
