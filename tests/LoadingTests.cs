/*
 * Builds the two loading screens from bare nodes and checks them. LoadingMain fills its bar a
 * quarter per frame, turns a spinner, and loads Main on the fourth frame. Waiting picks a random
 * tip sprite and loads Main a few frames later.
 */
using System.Collections.Generic;
using UnityEngine;
using Xunit;
using N = Levels;

public class LoadingTests : GameTest
{
    [Fact]
    public void LoadingMainBarFollowsProgressUntilMainIsLoaded()
    {
        GameObject go = N.Node(null, "Loading", typeof(LoadingMain));
        UISprite bar = N.Node(go, "Bar", typeof(UISprite)).GetComponent<UISprite>();
        Transform spin = N.Node(go, "Spin", typeof(LoadingScrpt)).transform;
        go.SetActive(true);
        List<float> fills = new List<float>();
        // Over three frames the fill reads 0, 0.25 and 0.5 and the spinner reaches -15 degrees.
        // Player exists only after the next frame has loaded Main.
        for (int i = 0; i < 3; i++)
        {
            Host.Frame();
            fills.Add(bar.fillAmount);
        }
        Assert.Equal(new[] { 0f, 0.25f, 0.5f }, fills);
        Assert.Equal(-15f, spin.localEulerAngles.z);
        Assert.Null(At("Player"));
        Host.Frame();
        Assert.Equal("Main", Application.loadedLevelName);
        Assert.NotNull(At("Player"));
    }

    [Fact]
    public void WaitingShowsTip2To7AndLoadsMain()
    {
        HashSet<string> tips = new HashSet<string>();
        // Sixty seeds must between them produce every tip from Tip2 to Tip7 and no other sprite.
        for (int seed = 0; seed < 60; seed++)
        {
            Random.seed = seed;
            GameObject go = N.Node(null, "Waiting", typeof(Waiting));
            N.Node(go, "Tip", typeof(UISprite));
            go.SetActive(true);
            Host.Frame();
            tips.Add(N.Get<UISprite>(go, "Tip").spriteName);
        }
        Assert.Equal(new HashSet<string> { "Tip2", "Tip3", "Tip4", "Tip5", "Tip6", "Tip7" }, tips);
        Host.Frames(3);
        Assert.Equal("Main", Application.loadedLevelName);
    }
}
