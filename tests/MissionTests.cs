/*
 * Checks the daily mission list kept in PlayerPrefs, where "Task" holds comma-separated mission
 * ids. Each id's text is stored under the id itself and its reward under the id plus "2". Grid
 * renders the visible rows of a mission grid as "text reward sign". Run fakes a finished run by
 * filling Data, loading GameOver and waiting 8 s for the results and payout.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using Xunit;
using N = Levels;

public class MissionTests : GameTest
{
    const string MainGrid = "UI Root/MainMenu/BG_Menu/MissionPanel/MissionScroll/MissionGrid";

    static string Grid(string grid)
    {
        // Rows Startmission01 to 05 are read, and missing or inactive rows are skipped.
        return string.Join("|", Enumerable.Range(1, 5).Select(i => At(grid + "/Startmission0" + i)).Where(r => r != null && r.activeSelf).Select(r =>
            N.Get<UILabel>(r, "Mission_Label").text + " " + N.Get<UILabel>(r, "Coin_Label").text + " " + N.Get<UISprite>(r, "MissionSign").spriteName));
    }

    /// <summary>
    /// Mushrooms are counted by calling SetMushroom once per mushroom. SetGameO is called before
    /// GameOver is loaded.
    /// </summary>
    static void Run(int dis, int mushrooms, int coins)
    {
        Load("Main");
        Data d = Data.GetData();
        d.SetDis(dis);
        d.SetCoins(coins);
        for (int i = 0; i < mushrooms; i++)
            d.SetMushroom();
        d.SetGameO();
        Load("GameOver");
        Host.Seconds(8);
    }

    [Fact]
    public void FirstListShowsInBothGridsAndARunFinishesAndCreditsMissions()
    {
        Load("Main");
        string first = "到达1000米 800 DistanceSign|单轮击杀30个小兵 2000 SoldierSign|累计打碎50个木桶 1500 SoldierSign|"
            + "被蘑菇毒死3次 800 DeadSign|单轮收集300个金币 1000 CoinSign";
        Assert.Equal(first, Grid(MainGrid));
        Assert.Equal(first, Grid("UI Root/Pause/PauseBG/MissionScroll/MissionGrid"));

        // Reaching 1000 and collecting 300 coins clears the distance and coin missions. The payout
        // is 800 + 1000 in rewards plus the 300 collected.
        Run(1000, 0, 300);
        Assert.Equal("112,119,128", PlayerPrefs.GetString("Task"));
        Assert.Equal(800 + 1000 + 300, PlayerPrefs.GetInt("Player Coins"));
        // A sixth row shows the completed mission with its Complete mark and the daily sprite.
        GameObject done = At("UI Root/Mission/MissionScroll/MissionGrid/Startmission06");
        Assert.True(N.Get<Transform>(done, "Complete").gameObject.activeSelf);
        Assert.Equal("Startmission_daily", done.GetComponent<UISprite>().spriteName);
        Assert.Equal("单轮击杀30个小兵 2000 SoldierSign|累计打碎50个木桶 1500 SoldierSign|被蘑菇毒死3次 800 DeadSign",
            Grid("UI Root/Mission/MissionScroll/MissionGrid"));
    }

    [Fact]
    public void TwoRunsEachCompareWithTheirOwnTargets()
    {
        // The first run clears only the distance mission. After the second run, mission 128 is
        // removed and its 800 paid, with 2 + 1 mushrooms across the two runs.
        Run(1000, 2, 200);
        Assert.Equal("112,119,128,133", PlayerPrefs.GetString("Task"));
        Run(0, 1, 200);
        Assert.Equal("112,119,133", PlayerPrefs.GetString("Task"));
        Assert.Equal(800 + 200 + 800 + 200, PlayerPrefs.GetInt("Player Coins"));
    }

    [Fact]
    public void EmptyListShowsNoMission()
    {
        // A list dated today at 08:00 is kept rather than redrawn. Once its single mission is
        // done, both menus show NoMission and the completed sign.
        PlayerPrefs.SetInt("first", 1);
        PlayerPrefs.SetString("Task", "101");
        PlayerPrefs.SetString("time", DateTime.Now.ToShortDateString() + " 08:00:00");
        Run(1000, 0, 0);
        Assert.True(At("UI Root/Mission/NoMission").activeSelf);
        Assert.False(At("UI Root/Mission/MissionScroll").activeSelf);
        Load("Main");
        Assert.True(At("UI Root/Pause/PauseBG/NoMission").activeSelf);
        Assert.True(At("UI Root/MainMenu/BG_Menu/MissionPanel/missionCompleted").activeSelf);
        Assert.False(At("UI Root/MainMenu/BG_Menu/MissionPanel/MissionScroll").activeSelf);
    }

    [Fact]
    public void DayOldListIsRedrawnOneMissionOfEachKindAndShownAndPaidAtGameOver()
    {
        Load("Main");
        PlayerPrefs.SetInt("1191", 7);
        // A list two days old forces a redraw, resets the 1191 pref and stamps today at 08:00.
        PlayerPrefs.SetString("time", DateTime.Now.AddDays(-2).ToShortDateString() + " 08:00:00");
        Load("Main");
        Assert.NotEqual("101,112,119,128,133", PlayerPrefs.GetString("Task"));
        int[] ids = PlayerPrefs.GetString("Task").Split(',').Select(int.Parse).ToArray();
        int[] kinds = { 109, 115, 124, 130, 136 };
        // The number of boundaries at or below an id gives its kind; for example, 112 passes only
        // 109 and so is kind 1. The sorted kinds 0 to 4 prove there is one mission of each kind.
        Assert.Equal(new[] { 0, 1, 2, 3, 4 }, ids.Select(id => kinds.Count(k => id >= k)).OrderBy(k => k));
        Assert.All(ids, id => Assert.Contains(PlayerPrefs.GetInt(id + "2"), new[] { 800, 1000, 1500, 2000 }));
        Assert.Equal(0, PlayerPrefs.GetInt("1191"));
        Assert.Equal(DateTime.Now.ToShortDateString() + " 08:00:00", PlayerPrefs.GetString("time"));
        Assert.Equal(5, Grid(MainGrid).Split('|').Length);

        // The first id at or above 130 is taken as the coin mission and its reward checked after a
        // 5000-coin run. The game-over grid then lists the texts of the ids below 130 in list
        // order.
        int coinMission = ids.First(id => id >= 130);
        Run(0, 0, 5000);
        Assert.Equal(5000 + PlayerPrefs.GetInt(coinMission + "2"), PlayerPrefs.GetInt("Player Coins"));
        Assert.Equal(ids.Where(id => id < 130).Select(id => PlayerPrefs.GetString(id.ToString())),
            Grid("UI Root/Mission/MissionScroll/MissionGrid").Split('|').Select(row => row.Split(' ')[0]));
    }

    [Fact]
    public void MissionButtonsActAsWritten()
    {
        PlayerPrefs.SetInt("SoundButton", 1);
        GameObject root = N.Node(null, "Root");
        TweenScale mission = N.Node(root, "Mission", typeof(TweenScale)).GetComponent<TweenScale>();
        GameObject black = N.Node(root, "Mission_BlackScreen", typeof(MissionCancel));
        N.Node(root, "Menu/ToMission", typeof(ToMission));
        N.Node(root, "Rule", typeof(MissionRule)).GetComponent<MissionRule>().missionClip = new AudioClip("rule");
        GameObject fox = N.Node(root, "Fox", typeof(NoMissionButton));
        N.Node(fox, "Alitalk", typeof(TweenAlpha));
        N.Node(fox, "Alitalk/content", typeof(UISprite));
        N.Node(fox, "slct");
        N.Node(fox, "alldone/eye", typeof(TweenAlpha));
        black.SetActive(false);
        root.SetActive(true);
        Host.Frame();
        mission.enabled = false;

        // After ten frames the mission panel is open and the black screen is shown. Clicking the
        // black screen hides it and runs the tween back, 0.1 lower after five frames.
        Click("Root/Menu/ToMission");
        Host.Frames(10);
        float open = mission.tweenFactor;
        Assert.True(black.activeSelf);
        Click("Root/Mission_BlackScreen");
        Host.Frames(5);
        Assert.Equal(open - 0.1f, mission.tweenFactor, 3);
        Assert.False(black.activeSelf);
        Click("Root/Rule");
        Assert.Equal("rule", Host.LastClipAtPoint.name);

        List<string> lines = new List<string>();
        // Thirty fox clicks must show all five lines. Zip pairs each line with the one before it,
        // so no line may repeat the previous one.
        for (int i = 0; i < 30; i++)
        {
            Click("Root/Fox");
            Host.Seconds(0.2f);
            lines.Add(N.Get<UISprite>(fox, "Alitalk/content").spriteName);
        }
        Assert.Equal(new[] { "Alitalk01", "Alitalk02", "Alitalk03", "Alitalk04", "Alitalk05" }, lines.Distinct().OrderBy(s => s));
        Assert.All(lines.Skip(1).Zip(lines), p => Assert.NotEqual(p.First, p.Second));
    }
}
