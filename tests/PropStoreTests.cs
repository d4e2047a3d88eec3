/*
 * Tests the store's daily-prop grid and panel switching, using Coins and On from the StoreTest
 * base to seed the balance and ask whether a dialog is active. A purchase is judged by the prop's
 * PlayerPrefs flag, the Player Coins balance, the MyMoney label and the dialogs that open. A
 * per-prop Got string, written as date, underscore and count, decides on each load whether an item
 * shows as sold.
 */
using System;
using UnityEngine;
using Xunit;

public class PropStoreTests : StoreTest
{
    const string G = "UI Root/PropPanel/Scroll/Grid/";

    /// <summary>
    /// A sold item has its collider disabled, the tomorrow mark shown, the price hidden, and a
    /// sprite named after the prop with a trailing 1. An unsold item is the reverse in each case.
    /// </summary>
    static void AssertSold(string prop, bool sold)
    {
        Assert.Equal(!sold, At<BoxCollider>(G + prop).enabled);
        Assert.Equal(sold, At(G + prop + "/tomorrow").activeSelf);
        Assert.Equal(!sold, At(G + prop + "/price").activeSelf);
        Assert.Equal(sold, At<UISprite>(G + prop + "/prop").spriteName == prop + "1");
    }

    [Fact]
    public void DailyPropsSellOnceADayAtTheirPrices()
    {
        // 6000 coins buy all three props and leave exactly 0, so their prices add up to 6000.
        Coins(6000);
        Load("Store");
        foreach (string p in new[] { "reviveOnce", "doubleScore", "doubleCoin" })
        {
            Click(G + p);
            Assert.Equal(1, PlayerPrefs.GetInt(p));
            AssertSold(p, true);
        }
        Assert.Equal(0, PlayerPrefs.GetInt("Player Coins"));
        Assert.Equal("0", At<UILabel>("UI Root/Top/getmoney/MyMoney").text);
        Assert.True(On("BuySuccessPanel") && On("BackScreen"));
        Assert.False(On("ToCoinStore"));

        // Setting doubleCoinGot to yesterday with count 1 makes doubleCoin sellable again on
        // reload. The store rewrites the value as today with count 0, while reviveOnce, bought
        // today, stays sold.
        PlayerPrefs.SetString("doubleCoinGot", DateTime.Now.Date.AddDays(-1).ToString() + "_1");
        Load("Store");
        AssertSold("reviveOnce", true);
        AssertSold("doubleCoin", false);
        Assert.Equal(DateTime.Now.Date.ToString() + "_0", PlayerPrefs.GetString("doubleCoinGot"));
    }

    [Fact]
    public void ShortOfCoinsOffersTheCoinStoreAndCancelCloses()
    {
        // 2999 coins are too few for doubleScore. The click opens ToCoinStore over BackScreen, and
        // it leaves the flag, the balance and the item unchanged.
        Coins(2999);
        Load("Store");
        Click(G + "doubleScore");
        Assert.True(On("ToCoinStore") && On("BackScreen"));
        Assert.Equal(0, PlayerPrefs.GetInt("doubleScore"));
        Assert.Equal(2999, PlayerPrefs.GetInt("Player Coins"));
        AssertSold("doubleScore", false);
        Host.Frame();
        Click("UI Root/ToCoinStore/Cancel");
        Assert.False(On("ToCoinStore") || On("BackScreen"));
    }

    [Fact]
    public void PanelButtonsSwitchTheStorePanels()
    {
        Load("Store");
        // Panels are read in this order, so each bool array lines up with PropPanel, Rune,
        // TopOfProp and Character.
        string[] panels = { "PropPanel", "Rune", "TopOfProp", "Character" };
        Click("UI Root/Menu/CharacterButton");
        Assert.Equal(new[] { false, false, false, true }, Array.ConvertAll(panels, On));
        Assert.True(At<Animator>("UI Root/Character/CharacterScroll/Grid/roleItem1/Garen/Garen").GetBool("isStart"));
        Click("UI Root/Menu/RightRuneButton");
        Assert.Equal(new[] { false, true, false, false }, Array.ConvertAll(panels, On));
        // A second click on the rune button selects RuneButton1, and the first bag bar then shows
        // FSZJ.
        Click("UI Root/Menu/RightRuneButton");
        Assert.Equal("RuneButton1", PlayerPrefs.GetString("RuneOnClickButton"));
        Assert.Equal("FSZJ", At<UISprite>("UI Root/Rune/RuneBag/RuneScroll/RuneGrid/runeBar01/Sign/effect").spriteName);
        Click("UI Root/Menu/PropButton");
        // The prop button shows both PropPanel and TopOfProp.
        Assert.Equal(new[] { true, false, true, false }, Array.ConvertAll(panels, On));

        // The info item shows the magnet content and scales Back to one. Clicking Back hides it by
        // scaling it to zero.
        Click(G + "info");
        Assert.Equal("magnetContent", At<UISprite>("UI Root/PropContent/contentBG/content").spriteName);
        Assert.Equal(Vector3.one, At("UI Root/PropContent/Back").transform.localScale);
        Click("UI Root/PropContent/Back");
        Assert.Equal(Vector3.zero, At("UI Root/PropContent/Back").transform.localScale);
    }
}
