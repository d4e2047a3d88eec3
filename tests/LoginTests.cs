/*
 * Builds a login screen by hand against fake Game Center users and friends, then checks the ranked
 * friend rows and the panel buttons. Build wires a shared bar, panel, scroll, tag and row template
 * into Login, CircleBar and GameCenterLogin. Rows then reads back what CircleBar placed under the
 * tag. Host.Frame must follow Build for the list to be fetched and drawn.
 */
using System.Linq;
using UnityEngine;
using Xunit;
using N = Levels;

public class LoginTests : GameTest
{
    GameObject root, bar, panel, scroll, tag, gc;
    Login login;

    void Build()
    {
        root = N.Node(null, "Root");
        login = root.AddComponent<Login>();
        bar = N.Node(root, "P/Q/Bar", typeof(CircleBar));
        bar.SetActive(false);
        gc = N.Node(root, "P/Q/GC", typeof(GameCenterLogin));
        panel = N.Node(root, "Panel");
        scroll = N.Node(root, "Scroll");
        scroll.SetActive(false);
        tag = N.Node(scroll, "Tag");
        GameObject row = N.Asset("Row", typeof(UISprite));
        N.Node(row, "Name", typeof(UILabel));
        N.Node(row, "Score", typeof(UILabel));
        N.Node(row, "Grade/level", typeof(UISprite));
        // Grade already exists as a plain parent of level, so it gets its own sprite here. Each
        // row thus holds three sprites (row, Grade, level) and two labels (Name, Score).
        row.transform.FindChild("Grade").gameObject.AddComponent<UISprite>();
        login.loadingBar = bar;
        login.login = panel;
        CircleBar c = bar.GetComponent<CircleBar>();
        c.rankScroll = scroll;
        c.bar = bar;
        c.rankMessage = row;
        c.tag = tag.transform;
        GameCenterLogin g = gc.GetComponent<GameCenterLogin>();
        g.loadingBar = bar;
        g.login = panel;
        root.SetActive(true);
    }

    /// <summary>
    /// The rows are read in depth-first order, so for row i the sprites sit at 3i to 3i + 2 and the
    /// labels at 2i and 2i + 1. The row count is half the label count, and an empty row sprite name
    /// shows as a leading space.
    /// </summary>
    string Rows()
    {
        UISprite[] s = tag.GetComponentsInChildren<UISprite>();
        UILabel[] l = tag.GetComponentsInChildren<UILabel>();
        return string.Join("|", Enumerable.Range(0, l.Length / 2).Select(i =>
            $"{s[3 * i].spriteName} {l[2 * i].text} {l[2 * i + 1].text} {s[3 * i + 1].spriteName} {s[3 * i + 2].spriteName}"));
    }

    [Fact]
    public void LoginListsFriendsFromHighToLowAndButtonsSwitchPanels()
    {
        Host.SetUser("9", "Me");
        Host.AddFriend("1", "Ann", 60000, "111");
        Host.AddFriend("2", "Bob", 200000, "111");
        Build();
        Host.Frame();
        // Friends are ranked by score from high to low, and the user, who has no score, comes last
        // with null. The user's row alone carries the Startmission2 sprite.
        Assert.Equal(new[] { "Bob", "Ann", "Me" }, login.userName);
        Assert.Equal(new[] { "200000", "60000", null }, login.scores);
        Assert.False(panel.activeSelf);
        Assert.True(scroll.activeSelf);
        Assert.False(bar.activeSelf);
        // Bob at 200000 gets golden level4, Ann at 60000 silver level5, and the user copper
        // level5.
        Assert.Equal(" Bob 200000 golden level4| Ann 60000 silver level5|Startmission2 Me  copper level5", Rows());

        // A friend added after the first load appears only once the Game Center button reloads the
        // list.
        Host.AddFriend("3", "Cy", 400000, "111");
        gc.SendMessage("OnClick");
        Assert.Equal(new[] { "Cy", "Bob", "Ann", "Me" }, login.userName);
        Assert.False(bar.activeSelf);

        GameObject o = new GameObject("O");
        o.AddComponent<IsLogin>().SendMessage("OnClick");
        Assert.Equal("111", Host.ShownLeaderboard);

        // The leaderboards button shows the last two panels and hides the first two; the mission
        // button does the opposite.
        GameObject[] p = Enumerable.Range(0, 4).Select(i => new GameObject("p" + i)).ToArray();
        LeaderboardsButton lb = p[0].AddComponent<LeaderboardsButton>();
        lb.missionPanel = p[0]; lb.mission = p[1]; lb.leaderboards = p[2]; lb.gamecenter = p[3];
        MIssionButton mb = p[2].AddComponent<MIssionButton>();
        mb.missionPanel = p[0]; mb.mission = p[1]; mb.leaderboards = p[2]; mb.gamecenter = p[3];
        lb.SendMessage("OnClick");
        Assert.Equal(new[] { false, false, true, true }, p.Select(x => x.activeSelf));
        mb.SendMessage("OnClick");
        Assert.Equal(new[] { true, true, false, false }, p.Select(x => x.activeSelf));
    }

    [Fact]
    public void ScoresStayWithTheirPlayersWhenSomeHaveNone()
    {
        Host.SetUser("9", "Me");
        Host.AddFriend("1", "Ann", 0, "222");
        Host.AddFriend("2", "Bob", 200000, "111");
        Build();
        Host.Frame();
        Assert.Equal(new[] { "Bob", "Ann", "Me" }, login.userName);
        // Ann's score is on another board, so she keeps a null score next to her name instead of
        // taking someone else's.
        Assert.Equal(new[] { "200000", null, null }, login.scores);

        Host.AddFriend("3", "Cy", 50000, "111");
        // Once the user reports 100000 on board 111, the user ranks between Bob and Cy, and Ann
        // drops to last.
        Social.ReportScore(100000, "111", ok => { });
        gc.SendMessage("OnClick");
        Assert.Equal(new[] { "Bob", "Me", "Cy", "Ann" }, login.userName);
        Assert.Equal(new[] { "200000", "100000", "50000", null }, login.scores);
    }

    [Fact]
    public void RankRowsShowEveryGradeBand()
    {
        Build();
        // Login is switched off so that the preset arrays stay in place, and activating the bar
        // makes CircleBar draw them.
        login.enabled = false;
        bar.SetActive(true);
        login.userName = new[] { "a", "b", "c", "d", "e", "f", "g", "h", "i", "j" };
        login.scores = new[] { "49999", "50000", "149999", "150000", "299999", "300000", "499999", "749999", "750000", "1000000" };
        Host.Frame();
        // The bands change at 50000, 150000, 300000 and 750000, with level5 at the bottom of each
        // band and level1 near the top. At 1000000 the grade is king with no level sprite.
        Assert.Equal(" a 49999 copper level1| b 50000 silver level5| c 149999 silver level1| d 150000 golden level5|"
            + " e 299999 golden level1| f 300000 platinum level5| g 499999 platinum level1| h 749999 diamond level1|"
            + " i 750000 diamond level1| j 1000000 king ", Rows());
    }
}
