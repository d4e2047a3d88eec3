/*
 * Drives the DrawCard level. Deal starts a run, grants draws, marks the run over and loads the
 * level. A card click spends a draw and credits an award chosen by the seeded Random. The other
 * cards darken, then reveal their own contents without crediting them. A FullScreen click deals
 * again while draws remain and otherwise leads to GameOver.
 */
using UnityEngine;
using Xunit;

public class CardTests : GameTest
{
    const string P = "UI Root/CardPanel/";

    /// <summary>
    /// Draws are added to the run's draw count, and SetGameO marks the run ended before the card
    /// level loads.
    /// </summary>
    static void Deal(int draws)
    {
        StartRun();
        Data.GetData().SetDrawCoins(draws);
        Data.GetData().SetGameO();
        Load("DrawCard");
    }

    /// <summary>
    /// The sprite name on card i's content; null means nothing is shown yet.
    /// </summary>
    static string Shown(int i)
    {
        return At<UISprite>(P + "Card" + i + "/card" + i + "/content").spriteName;
    }

    [Fact]
    public void ClickAwardsTurnsOthersAndFullScreenEndsInGameOver()
    {
        Deal(1);
        Assert.Equal("x1", At<UILabel>(P + "ScoreSign/Drawtimes").text);
        // The expected sprite names below hold only for this seed.
        UnityEngine.Random.seed = 3;
        Click(P + "Card2/card2");
        Assert.Equal("x0", At<UILabel>(P + "ScoreSign/Drawtimes").text);
        Assert.True(At(P + "Card1/card1/CardBlack").activeSelf && At(P + "Card3/card3/CardBlack").activeSelf);
        Assert.True(At<Card>(P + "Card1/card1").isClick && At<Card>(P + "Card2/card2").isClick && At<Card>(P + "Card3/card3").isClick);
        // Half a second later only the clicked card shows its award, and its 500 coins are
        // credited onto 0.
        Host.Seconds(0.5f);
        Assert.Equal("coinnormal_500", Shown(2));
        Assert.Null(Shown(1));
        Assert.Equal(500, PlayerPrefs.GetInt("Player Coins"));
        Assert.False(At<BoxCollider>(P + "FullScreen").enabled);

        // The other cards reveal later; coins stay at 500, so revealed awards are not credited,
        // and only now does FullScreen take clicks.
        Host.Seconds(2);
        Assert.Equal("coinlittle_50", Shown(1));
        Assert.Equal("propreviveOnce1", Shown(3));
        Assert.True(At(P + "Card1/card1/content").activeSelf && At(P + "Card3/card3/content").activeSelf);
        Assert.Equal("cardface", At<UISprite>(P + "Card3/card3").spriteName);
        Assert.Equal(500, PlayerPrefs.GetInt("Player Coins"));
        Assert.True(At<BoxCollider>(P + "FullScreen").enabled);

        Click(P + "FullScreen");
        Host.Seconds(1);
        Assert.Equal("GameOver", Application.loadedLevelName);
    }

    [Fact]
    public void FullScreenDealsAgainWhileDrawsRemain()
    {
        // With two draws, one remains after the first click, so FullScreen reloads DrawCard with
        // fresh, clickable cards.
        Deal(2);
        Click(P + "Card1/card1");
        Host.Seconds(2.5f);
        Click(P + "FullScreen");
        Host.Seconds(1);
        Assert.Equal("DrawCard", Application.loadedLevelName);
        Assert.False(At<BoxCollider>(P + "FullScreen").enabled);
        Assert.Equal("bluecard", At<UISprite>(P + "Card1/card1").spriteName);
        Assert.Equal("yellowcard", At<UISprite>(P + "Card3/card3").spriteName);
        Assert.False(At(P + "Card2/card2/CardBlack").activeSelf || At(P + "Card2/card2/content").activeSelf);
        Assert.True(At<BoxCollider>(P + "Card1/card1").enabled);
        Click(P + "Card3/card3");
        Assert.Equal("x0", At<UILabel>(P + "ScoreSign/Drawtimes").text);
        Assert.True(At(P + "Card1/card1/CardBlack").activeSelf);
    }

    /// <summary>
    /// Each seed draws a different award, credited onto 100 coins, 2 revives and 1 protect. For
    /// example, coinnormal_500 gives 100 + 500 = 600 and coindouble_1 gives 200. The revive count
    /// rises to 3, and protect stays 1. time2 leaves 2 draws after the one dealt is spent.
    /// </summary>
    [Theory]
    [InlineData(3, "coinnormal_500", "Player Coins", 600)]
    [InlineData(58629, "coindouble_1", "Player Coins", 200)]
    [InlineData(2, "proprevive1", "revive", 3)]
    [InlineData(27, "propprotect1", "protect", 1)]
    [InlineData(10, "runeYDSDblue", "YDSD", 1)]
    [InlineData(45006, "runeJBJCbig", "JBJC", 1)]
    [InlineData(6, "time2", "", 2)]
    public void AwardDrawnByOddsIsCredited(int seed, string award, string key, int expected)
    {
        PlayerPrefs.SetInt("Player Coins", 100);
        PlayerPrefs.SetInt("revive", 2);
        PlayerPrefs.SetInt("protect", 1);
        Deal(1);
        UnityEngine.Random.seed = seed;
        Click(P + "Card1/card1");
        Host.Seconds(0.5f);
        Assert.Equal(award, Shown(1));
        Assert.Equal(expected, key == "" ? Data.GetData().GetDrawCoins() : PlayerPrefs.GetInt(key));
    }

    [Fact]
    public void CardsLightSettlesAfterASecond()
    {
        // Built inactive so every component exists before activation starts them.
        GameObject go = new GameObject("CardsLight");
        go.SetActive(false);
        go.AddComponent<UISprite>();
        TweenAlpha tween = go.AddComponent<TweenAlpha>();
        go.AddComponent<CardsLight>();
        go.SetActive(true);
        // The tween still runs at 0.9 seconds and has stopped by 1.1 seconds, leaving alpha at
        // 255.
        Host.Seconds(0.9f);
        Assert.True(tween.enabled);
        Host.Seconds(0.2f);
        Assert.False(tween.enabled);
        Assert.Equal(255f, go.GetComponent<UISprite>().color.a);
    }
}
