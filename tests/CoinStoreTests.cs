/*
 * Exercises the CoinStore level against the billing stub, which records each request and never
 * pays. Build wires a minimal tree: a hidden BackScreen cover holding the test component, a hidden
 * loading object, the money label, and one button per buy script, each pointed at the cover and
 * loading object. The tests check three cases. Unpaid purchases leave everything unbought, and the
 * cover stays up. Already-bought items show as bought and send no request. A cover click after the
 * BackScreen flag is cleared refreshes the store.
 */
using System;
using UnityEngine;
using Xunit;

public class CoinStoreTests : StoreTest
{
    /// <summary>
    /// The order matters: the first test compares billing requests against this click order.
    /// </summary>
    static readonly Type[] buys = { typeof(coin1), typeof(coin2), typeof(coin3), typeof(coin4), typeof(BuyLittleHearts),
        typeof(BuyMoreHearts), typeof(BuyNewPlayer), typeof(BuyRemoveAd), typeof(CoinDouble), typeof(ReStore) };

    // CoinStore level: only the objects its scripts look up.
    internal static void Build()
    {
        GameObject root = Levels.Node(null, "UI Root");
        GameObject cover = Levels.Node(root, "BackScreen", typeof(test));
        GameObject loading = Levels.Node(root, "loading");
        Levels.Node(root, "Window/Top/myMoney/Getmoney", typeof(UILabel), typeof(MoneyLabel));
        Levels.Node(root, "Window/Top/Back", typeof(CoinStoreBack));
        // The refresh test expects this PopBan-tagged object to be gone after the cover click.
        Levels.Node(root, "Window/Pop").tag = "PopBan";
        SetBackScreen set = Levels.Node(root, "Window", typeof(SetBackScreen)).GetComponent<SetBackScreen>();
        set.backScreen = cover;
        set.loading = loading;
        foreach (Type t in buys)
        {
            // The money child is made first; the next call returns the button node itself with its
            // sprite, collider and buy script.
            GameObject b = Levels.Node(root, "Window/" + t.Name + "/money");
            b = Levels.Node(root, "Window/" + t.Name, typeof(UISprite), typeof(BoxCollider), t);
            // Every buy type needs public fields named backScreen and loading; otherwise GetField
            // returns null and SetValue throws.
            t.GetField("backScreen").SetValue(b.GetComponent(t), cover);
            t.GetField("loading").SetValue(b.GetComponent(t), loading);
        }
        // The cover's test component is given the three one-time buttons it marks as bought.
        test tst = cover.GetComponent<test>();
        tst.doubleCoin = root.transform.FindChild("Window/CoinDouble");
        tst.newplayer = root.transform.FindChild("Window/BuyNewPlayer");
        tst.removeAd = root.transform.FindChild("Window/BuyRemoveAd");
        cover.SetActive(false);
        loading.SetActive(false);
        // The root is activated only after every field above is assigned.
        root.SetActive(true);
    }

    /// <summary>
    /// Bought means sprite button_pay3, a disabled collider and a hidden money child; not bought
    /// means the reverse of all three.
    /// </summary>
    static void AssertBought(string name, bool bought)
    {
        GameObject b = At("UI Root/Window/" + name);
        Assert.Equal(bought, b.GetComponent<UISprite>().spriteName == "button_pay3");
        Assert.Equal(!bought, b.GetComponent<BoxCollider>().enabled);
        Assert.Equal(!bought, b.transform.FindChild("money").gameObject.activeSelf);
    }

    [Fact]
    public void BuyButtonsAskBillingWhichNeverPaysSoNothingIsCredited()
    {
        Coins(50);
        Load("CoinStore");
        foreach (Type t in buys)
            Click("UI Root/Window/" + t.Name);
        Assert.Equal(new[] { "com.dmg.garenrun.Coin1", "com.example.garenrun.Coin2", "com.dmg.garenrun.Coin3",
            "com.example.garenrun.Coin4", "com.brarivel.garenrun.littleHearts", "com.brarivel.garenrun.moreHearts",
            "com.brarivel.garenrun.newPlayerBag", "com.brarivel.garenrun.RemoveAd", "com.brarivel.garenrun.doubleCoin",
            "restore" }, StoreKitBinding.requests);
        // Buying raises the BackScreen flag to 1, and it stays 1 because no purchase completes.
        Assert.Equal(1, PlayerPrefs.GetInt("BackScreen"));
        Host.Seconds(3);
        // With the flag still 1, a cover click three seconds later leaves the cover and loading
        // shown, and nothing is credited.
        Click("UI Root/BackScreen");
        Assert.True(On("BackScreen") && On("loading"));
        Assert.Equal(50, PlayerPrefs.GetInt("Player Coins"));
        foreach (string k in new[] { "NewPlayerBag", "HadAd", "CoinStoreDoubleCoin" })
            Assert.Equal(0, PlayerPrefs.GetInt(k));
        AssertBought("BuyNewPlayer", false);

        // A reload with the flag at 1 shows the cover and loading at once.
        Load("CoinStore");
        Assert.True(On("BackScreen") && On("loading"));
    }

    [Fact]
    public void BoughtItemsShowAsBoughtAndAreNotAskedFor()
    {
        // All three one-time flags are preset, so those buttons start bought, their clicks send
        // nothing and the cover stays off.
        foreach (string k in new[] { "NewPlayerBag", "HadAd", "CoinStoreDoubleCoin" })
            PlayerPrefs.SetInt(k, 1);
        Load("CoinStore");
        foreach (string n in new[] { "BuyNewPlayer", "BuyRemoveAd", "CoinDouble" })
        {
            AssertBought(n, true);
            Click("UI Root/Window/" + n);
        }
        Assert.Empty(StoreKitBinding.requests);
        Assert.False(On("BackScreen"));
    }

    [Fact]
    public void CoverClickWithBackScreenClearedRefreshesTheStore()
    {
        PlayerPrefs.SetInt("BackScreen", 1);
        Load("CoinStore");
        Assert.True(On("BackScreen"));
        // The flag is cleared and HadAd is set before the click, so the refresh shows 700 coins
        // and RemoveAd as bought while CoinDouble stays buyable.
        PlayerPrefs.SetInt("BackScreen", 0);
        PlayerPrefs.SetInt("HadAd", 1);
        Coins(700);
        Click("UI Root/BackScreen");
        Host.Frame();
        Assert.Null(At("UI Root/Window/Pop"));
        Assert.False(On("BackScreen") || On("loading"));
        Assert.Equal("700", At<UILabel>("UI Root/Window/Top/myMoney/Getmoney").text);
        AssertBought("BuyRemoveAd", true);
        AssertBought("CoinDouble", false);
    }
}
