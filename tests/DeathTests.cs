/*
 * Covers death and revival in a run. Run seeds the revive hearts and hides Map_Begin. Die drops
 * the player far below and waits a second, which the tests treat as a fall. Revive clicks the
 * hearts button and, if the player lives again, sends ReGo to restart. The tests check fall
 * statistics, per-cause death counters, rising heart costs and which level follows, and the
 * reviveOnce prop with skip.
 */
using UnityEngine;
using Xunit;

public class DeathTests : GameTest
{
    const string R = "UI Root/Resurgence/ResurgenceBG/";

    static GarenControl Run(int hearts)
    {
        PlayerPrefs.SetInt("revive", hearts);
        GarenControl g = StartRun();
        At("Map_Begin").SetActive(false);
        return g;
    }

    static void Die()
    {
        // A position far below the map; one second later the run counts as ended by a fall.
        At("Player").transform.position = new Vector3(40, -20, 0);
        Host.Seconds(1);
    }

    static void Revive()
    {
        Click(R + "ResurgenceTime");
        Host.Seconds(2.5f);
        // With too few hearts the player stays dead and there is nothing to restart.
        if (!GarenControl.GetGarenControl().isDeath)
            ReGo();
    }

    static void ReGo()
    {
        // Find returns null when no "Revive(Clone)" exists, and the call then throws.
        GameObject.Find("Revive(Clone)").SendMessage("ReGo");
    }

    [Fact]
    public void FallEndsRunAndHeartRevives()
    {
        GarenControl g = Run(5);
        // One coin collision before dying makes the run's coins 1.
        At("Player").SendMessage("OnCollisionEnter2D", new Collision2D(new GameObject("c") { tag = "Coin" }, Vector2.up));
        // The player is moved to x 40; the asserts expect distance 20 and score "21".
        At("Player").transform.position = new Vector3(40, 0, 0);
        Host.Seconds(0.6f);
        Die();
        Data d = Data.GetData();
        Assert.True(g.isDeath);
        Assert.Equal("ByFall", d.GetDeathBy());
        Assert.Equal(1, d.GetCoins());
        Assert.Equal(20, d.GetDis());
        Assert.Equal("21", d.GetScore());
        Assert.NotNull(GameObject.Find("sword(Clone)"));
        Assert.True(At("UI Root/Resurgence").activeSelf && At("UI Root/ResurgenceSKIP").activeSelf);
        Assert.Equal("x5", At<UILabel>(R + "ResurgenceSmallMain/HeartCount").text);
        Assert.True(At(R + "ResurgenceEmpty03").activeSelf);
        Revive();
        // The first revive costs one heart: 5 becomes 4, and the player stands at y 10 in the
        // dance state until ReGo.
        Assert.Equal(4, PlayerPrefs.GetInt("revive"));
        Assert.False(g.isDeath || At("UI Root/Resurgence").activeSelf);
        Assert.Equal(10f, At("Player").transform.position.y);
        Assert.True(g.anim.GetCurrentAnimatorStateInfo(0).IsName("Garendance"));
        ReGo();
        Assert.True(g.anim.GetBool("isStart"));
        Assert.False(g.isOutControl);
        // After ReGo the player is back in control and running at 15 to the right.
        Assert.Equal(15f, At<Rigidbody2D>("Player").velocity.x);
    }

    [Fact]
    public void DeathCountsItsCause()
    {
        GarenControl g = Run(0);
        Data d = Data.GetData();
        // This throw makes the combo 1; the deaths must reset it, because otherwise the second
        // throw would give 2 and GetBonus would read 2.
        GarenCombo.ThrowCombo(Vector3.zero, 0);
        g.isDouble = true;
        // Six causes land on five counters, with deadLee taking two of them; a death also clears
        // isDouble.
        foreach (string c in new[] { "Leesinbo", "NDL", "zidan", "Lee", "Spine1", "Mushroom_new" })
        {
            d.SetDeathBy(c);
            g.ToDeath();
        }
        GarenCombo.ThrowCombo(Vector3.zero, 0);
        Assert.Equal(1, d.GetBonus());
        Assert.False(g.isDouble);
        Assert.Equal(new[] { 2, 1, 1, 1, 1 }, new[] { d.GetDeadLee(), d.GetDartlike(), d.GetDeadJinx(), d.GetSpine(), d.GetMushroom() });
    }

    [Theory]
    [InlineData(4, 0, "GameOver")]
    [InlineData(9, 1, "DrawCard")]
    [InlineData(9, 0, "GameOver")]
    public void RevivesCostOneThreeFiveHeartsAndTheRunIsScored(int hearts, int draws, string level)
    {
        PlayerPrefs.SetInt("doubleScore", 1);
        GarenControl g = Run(hearts);
        Data.GetData().SetDrawCoins(draws);
        At("Player").SendMessage("OnCollisionEnter2D", new Collision2D(new GameObject("c") { tag = "Coin" }, Vector2.up));
        int left = hearts;
        // Revives cost 1, then 3, then 5 hearts. Four hearts go 4 to 3 to 0, and the third revive
        // fails. Nine hearts go 9 to 8 to 5 to 0, and all three succeed.
        foreach (int cost in new[] { 1, 3, 5 })
        {
            Die();
            Assert.Equal("x" + left, At<UILabel>(R + "ResurgenceSmallMain/HeartCount").text);
            // ResurgenceEmpty02 shows only for the costs of 3 and 5.
            Assert.Equal(cost > 1, At(R + "ResurgenceEmpty02").activeSelf);
            Revive();
            // A revive with too few hearts takes none.
            left -= left < cost ? 0 : cost;
            Assert.Equal(left, PlayerPrefs.GetInt("revive"));
        }
        Assert.Equal(hearts < 9, g.isDeath);
        // With 9 hearts the run still lives after three revives, so it needs one more death to
        // end.
        if (hearts == 9)
            Die();
        // The score is read before the level changes.
        string score = Data.GetData().GetScore();
        Host.Seconds(2);
        // A remaining draw leads to DrawCard; otherwise the run goes to GameOver.
        Assert.Equal(level, Application.loadedLevelName);
        Assert.Equal(1, Data.GetData().GetGameO());
        if (draws > 0)
            return;
        Host.Seconds(5);
        // doubleScore makes the final score 1.5 times the run's, truncated: a run score of 21
        // becomes 31.
        Assert.Equal(((int)(int.Parse(score) * 1.5f)).ToString(), At<UILabel>("UI Root/Menu/FinalScore/Score").text);
        Assert.Equal(1, PlayerPrefs.GetInt("Player Coins"));
    }

    [Fact]
    public void ReviveOnceThenReviveStopsCountdownThenSkipEnds()
    {
        // reviveOnce revives with no hearts within 2.5 seconds and is consumed to 0.
        PlayerPrefs.SetInt("reviveOnce", 1);
        GarenControl g = Run(0);
        Die();
        Host.Seconds(2.5f);
        Assert.False(g.isDeath);
        Assert.False(At("UI Root/PlayMenu/resurgenceSign").activeSelf);
        Assert.Equal(0, PlayerPrefs.GetInt("reviveOnce"));
        ReGo();
        Die();
        GameObject r = new GameObject("R");
        r.AddComponent<Revive>().revive = Host.Asset("Saviour");
        Host.Frame();
        r.SendMessage("OnClick");
        // A Revive clicked on the second death lifts the player to y 20 in the dance state.
        Assert.Equal(20f, At("Player").transform.position.y);
        Assert.True(At<Animator>("Player").GetCurrentAnimatorStateInfo(0).IsName("Garendance"));
        // The level is still Main five seconds later; only the skip click ends the run, within
        // half a second.
        Host.Seconds(5);
        Assert.Equal("Main", Application.loadedLevelName);
        Click("UI Root/ResurgenceSKIP/Skip");
        Host.Seconds(0.5f);
        Assert.Equal("GameOver", Application.loadedLevelName);
        Assert.Equal(1, Data.GetData().GetGameO());
    }
}
