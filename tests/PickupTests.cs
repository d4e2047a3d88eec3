/*
 * Tests pickups by handing the player hand-built objects through OnTriggerEnter2D and
 * OnCollisionEnter2D messages, and then reading the coin and score labels, the fever bar, the prop
 * timer and spawned effects. Item makes a tagged object with a 2D box collider at a given x. Prop
 * wraps such an object as a Surprise-tagged Gold under a Prop parent, carrying a StopCrazyGold
 * code. Coin collides the player with a fresh Coin. The last test runs CoinTrail and xitieshi on
 * their own, without starting a run.
 */
using UnityEngine;
using Xunit;

public class PickupTests : GameTest
{
    static GameObject Item(string name, string tag, float x = 0)
    {
        GameObject go = new GameObject(name);
        go.tag = tag;
        go.AddComponent<BoxCollider2D>();
        go.transform.position = new Vector3(x, 0, 0);
        return go;
    }

    /// <summary>
    /// The code in Flag picks the effect. The gold is parented under an object named Prop before
    /// the trigger is sent, and it is returned so that callers can check whether it was destroyed.
    /// </summary>
    static GameObject Prop(int code)
    {
        GameObject gold = Item("Gold", "Surprise");
        gold.transform.parent = new GameObject("Prop").transform;
        gold.AddComponent<StopCrazyGold>().Flag = code;
        At("Player").SendMessage("OnTriggerEnter2D", gold.GetComponent<Collider2D>());
        return gold;
    }

    static void Coin()
    {
        // A collision carries a fresh Coin-tagged object with an upward normal, which is the path
        // by which ordinary coins are paid.
        At("Player").SendMessage("OnCollisionEnter2D", new Collision2D(Item("Coin", "Coin"), Vector2.up));
    }

    static string Coins() { return At<UILabel>("UI Root/PlayMenu/Coin_Label").text; }
    static string Score() { return At<UILabel>("UI Root/PlayMenu/ScoreLabel/Score_Label").text; }

    [Fact]
    public void CoinsAndBigCoinAddToCoinsAndScore()
    {
        StartRun();
        At("Map_Begin").SetActive(false);
        Coin();
        Host.Frame();
        Assert.Equal("1", Coins());
        Assert.Equal("1", Score());
        // The coin that was hit is removed, so no Coin-tagged object is left in the scene.
        Assert.Empty(GameObject.FindGameObjectsWithTag("Coin"));
        // Code 1008 adds ten to both counters (1 to 11). The gold compares equal to null after
        // being destroyed, and a Bigcoineffect clone appears.
        GameObject gold = Prop(1008);
        Host.Frame();
        Assert.Equal("11", Coins());
        Assert.Equal("11", Score());
        Assert.True(gold == null);
        Assert.NotNull(GameObject.Find("Bigcoineffect(Clone)"));
        // Code 105 adds five coins (11 to 16), checked without waiting a frame.
        Prop(105);
        Assert.Equal("16", Coins());
    }

    [Fact]
    public void DoubleCoinsPayTwiceEachKind()
    {
        // With both double-coin prefs set, one coin pays 4 (0 to 4) and code 1008 pays 40 (4 to
        // 44). Code 105 then adds only 4 (44 to 48).
        PlayerPrefs.SetInt("CoinStoreDoubleCoin", 1);
        PlayerPrefs.SetInt("doubleCoin", 1);
        StartRun();
        Coin();
        Assert.Equal("4", Coins());
        Prop(1008);
        Assert.Equal("44", Coins());
        Prop(105);
        Assert.Equal("48", Coins());
    }

    [Fact]
    public void PropCodesGiveTheirEffects()
    {
        // These upgrade prefs are set before the run starts. The revive count of 2 becomes 3 after
        // code 1006.
        PlayerPrefs.SetInt("magnetUp", 1);
        PlayerPrefs.SetInt("energyUp", 1);
        PlayerPrefs.SetInt("bigCoinUp", 1);
        PlayerPrefs.SetInt("revive", 2);
        GarenControl g = StartRun();
        FeverBar fever = At<FeverBar>("UI Root/PlayMenu/PowerBar/FeverBar");

        Prop(1003);
        Assert.Equal(3, g.speedLevel);
        Prop(1005);
        Assert.Equal(1, Data.GetData().GetDrawCoins());
        Prop(1006);
        Assert.Equal(3, PlayerPrefs.GetInt("revive"));
        g.anim.SetBool("isStart", false);
        Prop(1004);
        Host.Seconds(1);
        // One second after code 1004 the fever bar reads 0.84, to two decimal places.
        Assert.Equal(0.84f, fever.getValue(), 2);

        Prop(1001);
        Prop(1007);
        PropTime bar = At<PropTime>("UI Root/PlayMenu/Megatime/proptime");
        Transform garen = At("Player").transform;
        // The coin starts 10 units ahead of Garen. After five frames it is 3 to 5 units ahead, so
        // it has been drawn toward him.
        GameObject coin = Item("Coin", "Coin", garen.position.x + 10);
        Host.Frames(5);
        Assert.InRange(coin.transform.position.x - garen.position.x, 3, 5);
        Host.Seconds(3);
        // Three seconds into the prop timer, its bar is about half full, to one decimal place, and
        // Megatime is fully faded in.
        Assert.Equal(0.5f, bar.GetComponent<UISprite>().fillAmount, 1);
        Assert.Equal(1f, At<TweenAlpha>("UI Root/PlayMenu/Megatime").tweenFactor);
        int before = int.Parse(Score());
        Coin();
        // While the double effect runs, a single coin adds 2 to the score instead of 1.
        Assert.Equal(before + 2, int.Parse(Score()));
        // After 4.1 more seconds isDouble is off and Megatime has faded out. A coin placed one
        // unit ahead is still moved to 0.64 units ahead within one frame.
        Host.Seconds(4.1f);
        Assert.False(g.isDouble);
        Assert.Equal(0f, At<TweenAlpha>("UI Root/PlayMenu/Megatime").tweenFactor);
        coin.transform.position = garen.position + new Vector3(1, 0, 0);
        Host.Frame();
        Assert.Equal(0.64f, coin.transform.position.x - garen.position.x, 2);

        // Code 1002 attaches a money_shied clone to the player. The first hit from a Hero-tagged
        // EZBig removes it within 0.6 seconds and leaves the fever at 0.84. The second hit, now
        // unshielded, drops the fever to 0.59.
        Prop(1002);
        Assert.NotNull(At("Player/money_shied(Clone)"));
        GameObject ez = Item("EZBig", "Hero");
        ez.AddComponent<Rigidbody2D>();
        ez.AddComponent<playAudio>();
        ez.AddComponent<EZBig>();
        At("Player").SendMessage("OnCollisionEnter2D", new Collision2D(ez, Vector2.right));
        Host.Seconds(0.6f);
        Assert.Null(At("Player/money_shied(Clone)"));
        Assert.Equal(0.84f, fever.getValue(), 3);
        At("Player").SendMessage("OnCollisionEnter2D", new Collision2D(ez, Vector2.right));
        Assert.Equal(0.59f, fever.getValue(), 3);
        // Two 1001 pickups three seconds apart leave a money_Mege clone on the player.
        Prop(1001);
        Host.Seconds(3);
        Prop(1001);
        Host.Seconds(3);
        Assert.NotNull(At("Player/money_Mege(Clone)"));
    }

    [Fact]
    public void TrailLaysCoinsAndMagnetStonePullsNearOnes()
    {
        // With between set to 2, moving the trail from x 0 to x 3 lays one coin at x 2. The laid
        // coin is Untagged even though the Coin asset was tagged Coin, and it may be a Coin or a
        // BigCoin clone.
        GameObject trail = Item("Trail", "Untagged");
        trail.AddComponent<Animator>();
        CoinTrail t = trail.AddComponent<CoinTrail>();
        t.coins = new GameObject[] { Host.Asset("Coin"), Host.Asset("BigCoin") };
        t.coins[0].tag = "Coin";
        t.between = 2;
        Host.Frame();
        trail.transform.position = new Vector3(3, 0, 0);
        Host.Frames(2);
        GameObject laid = GameObject.Find("Coin(Clone)") ?? GameObject.Find("BigCoin(Clone)");
        Assert.Equal(2f, laid.transform.position.x);
        Assert.Equal("Untagged", laid.tag);
        // A jump to x 20 over ten frames lays enough coins for both kinds to appear.
        trail.transform.position = new Vector3(20, 0, 0);
        Host.Frames(10);
        Assert.True(GameObject.Find("Coin(Clone)") != null && GameObject.Find("BigCoin(Clone)") != null);

        // With a move speed of 50, the coin at x 10 moves to x 9 in one frame, while the coin at x
        // 60 is left where it is.
        Item("Stone", "Untagged").AddComponent<xitieshi>().moveSpeed = 50;
        GameObject near = Item("Coin", "Coin", 10), far = Item("Coin", "Coin", 60);
        Host.Frame();
        Assert.Equal(9f, near.transform.position.x, 3);
        Assert.Equal(60f, far.transform.position.x);
    }
}
