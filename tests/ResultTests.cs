/*
 * Tests the game-over screen. Over seeds Data with a run's score, coins and distance, marks the
 * game over, and loads the GameOver scene. The tests then read the final-score labels and grade
 * sprites, the saved best score and distance, the leaderboard, the interstitial flag, the mission
 * list and the coin count-up. Board reads the scores that leaderboard 111 holds for user me
 * through the Social API.
 */
using System.Linq;
using UnityEngine;
using Xunit;

public class ResultTests : GameTest
{
    const string F = "UI Root/Menu/FinalScore/";

    static Data Over(string score, int coins, int dis)
    {
        StartRun();
        Data d = Data.GetData();
        d.SetScore(score);
        d.SetCoins(coins);
        d.SetDis(dis);
        d.SetGameO();
        Load("GameOver");
        return d;
    }

    static long[] Board()
    {
        var board = Social.CreateLeaderboard();
        board.id = "111";
        board.SetUserFilter(new[] { "me" });
        // The callback is ignored, and the scores are read as soon as LoadScores returns.
        board.LoadScores(ok => { });
        return board.scores.Select(s => s.value).ToArray();
    }

    static string Sprite(string path)
    {
        return At<UISprite>(path).spriteName;
    }

    static string Text(string path)
    {
        return At<UILabel>(F + path).text;
    }

    [Fact]
    public void GameOverScoresSavesReportsAndCreditsMissions()
    {
        // With these rune slots, GarenLevel 10 and doubleScore set, a 10000 score shows as 22000
        // and 700 coins show as +1050$.
        PlayerPrefs.SetInt("RuneButton1", 1100);
        PlayerPrefs.SetInt("RuneButton2", 4100);
        PlayerPrefs.SetInt("RuneButton3", 4200);
        PlayerPrefs.SetInt("GarenLevel", 10);
        PlayerPrefs.SetInt("doubleScore", 1);
        Host.SetUser("me", "Me");
        Social.localUser.Authenticate(ok => { });
        Data d = Over("10000", 700, 1234);
        Host.Seconds(5);
        Assert.Equal("22000", Text("Score"));
        Assert.Equal("+1050$", Text("Gold"));
        Assert.Equal(22000, PlayerPrefs.GetInt("Player Score"));
        // The run consumes doubleScore, and the 22000 becomes both the saved best and the only
        // leaderboard entry.
        Assert.Equal(0, PlayerPrefs.GetInt("doubleScore"));
        Assert.True(At(F + "NewBest").activeSelf && At("NewBestParticle/Particle_NewBest").activeSelf);
        Assert.Equal(1234, PlayerPrefs.GetInt("PlayerDistance"));
        Assert.Equal(new long[] { 22000 }, Board());
        Assert.True(DMUnityManager.interstitialShowing);
        Assert.Equal("mainmenu", d.GetComponent<AudioSource>().clip.name);
        Assert.Equal("112,119,128", PlayerPrefs.GetString("Task"));
        Assert.Equal("Startmission_daily", Sprite("UI Root/Mission/MissionScroll/MissionGrid/Startmission06"));
        // The saved total adds 800 and 1000 to the run's 1050, for 2850. Two more seconds let the
        // Money label count up to the same 2850.
        Assert.Equal(800 + 1000 + 1050, PlayerPrefs.GetInt("Player Coins"));
        Host.Seconds(2);
        Assert.Equal("2850", At<UILabel>("UI Root/Menu/Money").text);
        Assert.Equal(2850, PlayerPrefs.GetInt("Player Coins"));
    }

    [Theory]
    [InlineData(49999, "copper", "level1")]
    [InlineData(50000, "silver", "level5")]
    [InlineData(149999, "silver", "level1")]
    [InlineData(150000, "golden", "level5")]
    [InlineData(299999, "golden", "level1")]
    [InlineData(300000, "platinum", "level5")]
    [InlineData(499999, "platinum", "level1")]
    [InlineData(500000, "diamond", "level5")]
    [InlineData(749999, "diamond", "level1")]
    [InlineData(999999, "diamond", "level1")]
    [InlineData(1000000, "king", "")]
    [InlineData(2000000, "king", "")]
    public void GradeBands(int score, string grade, string level)
    {
        Over(score.ToString(), 0, 0);
        Host.Frame();
        Assert.Equal(grade, Sprite(F + "BestGrade"));
        Assert.Equal(level, Sprite(F + "BestGrade/Level"));
        Assert.Equal(score < 1000000, At(F + "GradeKind").activeSelf);
        Assert.Equal(score >= 1000000 && score < 2000000, At(F + "King").activeSelf);
        Assert.Equal(score >= 2000000, At(F + "KingPaPa").activeSelf);
        if (score < 1000000)
            Assert.Equal(grade.ToUpper() + level, Sprite(F + "GradeKind/Level"));
    }

    [Fact]
    public void WithoutNewBestHistoryShowsAndFlips()
    {
        // A stored best of 50000 and a stored distance of 3000 beat this run, so no new best is
        // shown, both prefs are kept and the leaderboard stays empty. With HadAd at 1,
        // interstitialShowing ends false.
        PlayerPrefs.SetInt("Player Score", 50000);
        PlayerPrefs.SetInt("PlayerDistance", 3000);
        PlayerPrefs.SetInt("HadAd", 1);
        Over("10000", 700, 100);
        Host.Seconds(1);
        Assert.Equal("+700$", Text("Gold"));
        Assert.False(At(F + "NewBest").activeSelf);
        Assert.True(At(F + "Tohistory").activeSelf);
        Assert.Equal(50000, PlayerPrefs.GetInt("Player Score"));
        Assert.Equal(3000, PlayerPrefs.GetInt("PlayerDistance"));
        Assert.False(DMUnityManager.interstitialShowing);
        Assert.Empty(Board());

        // The first click flips to history, showing the best 50000, 3000m and a silver grade, with
        // Gold hidden. The second click flips back to the run's 10000 and +700$ with Distance
        // hidden, and 10000 grades as copper level4. Each flip needs 0.6 seconds before it is
        // checked.
        Click(F + "Tohistory");
        Host.Seconds(0.6f);
        Assert.Equal("final_score_history", Sprite(F.TrimEnd('/')));
        Assert.Equal("historyback", Sprite(F + "Tohistory"));
        Assert.Equal("50000", Text("Score"));
        Assert.Equal("3000m", Text("Distance"));
        Assert.False(At(F + "Gold").activeSelf);
        Assert.Equal("silver", Sprite(F + "BestGrade"));
        Click(F + "Tohistory");
        Host.Seconds(0.6f);
        Assert.Equal("checkhistory", Sprite(F + "Tohistory"));
        Assert.Equal("10000", Text("Score"));
        Assert.Equal("+700$", Text("Gold"));
        Assert.False(At(F + "Distance").activeSelf);
        Assert.Equal("copper", Sprite(F + "BestGrade"));
        Assert.Equal("level4", Sprite(F + "BestGrade/Level"));
    }

    [Fact]
    public void BackFromStoreShowsStoredResult()
    {
        Over("10000", 700, 100);
        Host.Seconds(5);
        int coins = PlayerPrefs.GetInt("Player Coins");
        // Loading GameOver a second time shows the same result and does not pay the coins again,
        // so both the Money label and the saved total keep the first pass's value.
        Load("GameOver");
        Host.Seconds(2);
        Assert.Equal("10000", Text("Score"));
        Assert.Equal("+700$", Text("Gold"));
        Assert.Equal(coins.ToString(), At<UILabel>("UI Root/Menu/Money").text);
        Assert.Equal(coins, PlayerPrefs.GetInt("Player Coins"));
        Assert.True(At(F + "Tohistory").activeSelf);
    }

    [Theory]
    [InlineData("ByFall", "ByFall")]
    [InlineData("NDL", "ByArrow")]
    [InlineData("Bomb", "ByBomb")]
    [InlineData("zidan", "ByJinx")]
    [InlineData("Lee", "ByLee")]
    [InlineData("NewMalphite", "ByMalphite")]
    [InlineData("Mushroom_new", "ByMushroom")]
    [InlineData("Sheep", "ByXBOthers")]
    public void PhotoNamesDeathCause(string cause, string sprite)
    {
        PlayerPrefs.SetInt("Player Score", 50000);
        StartRun();
        Data.GetData().SetDeathBy(cause);
        Data.GetData().SetGameO();
        Load("GameOver");
        Host.Frame();
        Assert.Equal(sprite, Sprite("UI Root/Menu/Death"));
    }

    [Fact]
    public void ChangeTMoneyCountsUpTheRunsCoins()
    {
        // ChangeTMoney counts the label from the saved 100 toward 100 + 25. Part way through, the
        // label shows 110 while the pref is still 100. After another second both read 125.
        PlayerPrefs.SetInt("Player Coins", 100);
        StartRun();
        Data.GetData().SetCoins(25);
        Data.GetData().SetGameO();
        GameObject go = Levels.Node(null, "Money", typeof(UILabel));
        go.AddComponent<ChangeTMoney>().label = go.GetComponent<UILabel>();
        go.SetActive(true);
        Host.Seconds(0.7f);
        Host.Frames(2);
        Assert.Equal("110", go.GetComponent<UILabel>().text);
        Assert.Equal(100, PlayerPrefs.GetInt("Player Coins"));
        Host.Seconds(1);
        Assert.Equal("125", go.GetComponent<UILabel>().text);
        Assert.Equal(125, PlayerPrefs.GetInt("Player Coins"));
    }

    [Fact]
    public void PlayAgainAndHomeLoadWaiting()
    {
        foreach (string button in new[] { "Home", "Again" })
        {
            PlayerPrefs.SetInt("HadAd", 0);
            Over("0", 0, 0);
            // Tutorailhand and the button are added under Menu. The button carries ToHome or
            // PlayAgain.
            Levels.Node(At("UI Root/Menu"), "Tutorailhand");
            Levels.Node(At("UI Root/Menu"), button, button == "Home" ? typeof(ToHome) : typeof(PlayAgain));
            Host.Seconds(1);
            Assert.True(DMUnityManager.interstitialShowing);
            // HadAd is 1 only for Home, so Home leaves interstitialShowing true while Again clears
            // it. Both buttons load Waiting.
            PlayerPrefs.SetInt("HadAd", button == "Home" ? 1 : 0);
            Click("UI Root/Menu/" + button);
            Assert.Equal(button == "Home", DMUnityManager.interstitialShowing);
            Host.Frames(2);
            Assert.Equal("Waiting", Application.loadedLevelName);
        }
        // After both buttons have run, Replay is 1.
        Assert.Equal(1, PlayerPrefs.GetInt("Replay"));
    }
}
