/*
 * Tests the rune panel: slots RuneButton1 to 9 at the top and a bag of bars below whose contents
 * follow the chosen slot. Bar builds the path of a bar's part and trims the slash, so Bar(i, "")
 * is the bar itself. Since the name is runeBar0 followed by i, only single-digit bars are
 * reachable. Equip clicks a slot, then a bar, then waits a frame. Rune counts live in PlayerPrefs
 * under each rune's name, and each slot stores its rune as an int under its own key.
 */
using UnityEngine;
using Xunit;

public class RuneTests : StoreTest
{
    const string R = "UI Root/Rune/";

    static string Bar(int i, string part)
    {
        return (R + "RuneBag/RuneScroll/RuneGrid/runeBar0" + i + "/" + part).TrimEnd('/');
    }

    static void Equip(int slot, int bar)
    {
        Click(R + "RuneButton" + slot);
        Click(Bar(bar, ""));
        Host.Frame();
    }

    [Fact]
    public void EquippedRunesShapeTheNextRun()
    {
        // FSZJ is owned once and YDSD twice.
        PlayerPrefs.SetInt("FSZJ", 1);
        PlayerPrefs.SetInt("YDSD", 2);
        PlayerPrefs.SetInt("FirstPlay", 1);
        Load("Store");
        Click(R + "RuneButton1");
        Assert.Equal("1", At<UILabel>(Bar(1, "Count")).text);
        // Clicking bar 1 after slot 1 equips FSZJ, saving 1100 in RuneButton1 and taking FSZJ's
        // count to 0.
        Click(Bar(1, ""));
        // Equip(6, 1) equips YDSD from the blue bag, saving 3100 in RuneButton6. The Count label
        // then shows YDSD's remaining 1, because slot 6 was the last slot clicked.
        Equip(6, 1);
        Host.Seconds(5);
        Assert.Equal(1100, PlayerPrefs.GetInt("RuneButton1"));
        Assert.Equal(3100, PlayerPrefs.GetInt("RuneButton6"));
        Assert.Equal(0, PlayerPrefs.GetInt("FSZJ"));
        Assert.Equal("1", At<UILabel>(Bar(1, "Count")).text);
        Assert.Equal("Rune_blue", At<UISprite>(R + "RuneButton6/rune").spriteName);
        Assert.Equal("YDSD", At<UISprite>(R + "RuneButton6/rune/effect").spriteName);

        // In the next run, speeds[2] is 16 and the ScoreUp bonus reads 10.
        StartRun();
        Assert.Equal(16f, GarenControl.speeds[2]);
        Assert.Equal("10", At<UILabel>("UI Root/Bonus/ScoreUp/number").text);
    }

    [Theory]
    [InlineData(2, "Rune_red", "FSZJ", "NLXH", "JBZJ", true)]
    [InlineData(5, "Rune_yellow", "NLHF", "JSSH", null, false)]
    [InlineData(8, "Rune_blue", "YDSD", "GZZB", "FXGD", true)]
    [InlineData(9, "Rune_big", "FSJC", "JBJC", "CJCC", true)]
    public void EachSlotFillsTheBagOfItsColour(int slot, string sign, string e1, string e2, string e3, bool third)
    {
        // The second rune of each bag is seeded with 3 so that its Count label can be checked.
        PlayerPrefs.SetInt(e2, 3);
        Load("Store");
        // Slot 5 is clicked first, so the later click must switch the bag, and RuneOnClickButton
        // must follow it.
        Click(R + "RuneButton5");
        Click(R + "RuneButton" + slot);
        Assert.Equal("RuneButton" + slot, PlayerPrefs.GetString("RuneOnClickButton"));
        Assert.Equal(sign, At<UISprite>(Bar(1, "Sign")).spriteName);
        Assert.Equal(e1, At<UISprite>(Bar(1, "Sign/effect")).spriteName);
        Assert.Equal(e2, At<UISprite>(Bar(2, "Sign/effect")).spriteName);
        Assert.Equal("3", At<UILabel>(Bar(2, "Count")).text);
        // The yellow bag of slot 5 holds two runes. Its third bar's effect is hidden, its collider
        // is off and bar 4 is hidden. The other bags show all three.
        Assert.Equal(third, At(Bar(3, "Sign/effect")).activeSelf);
        Assert.Equal(third, At<BoxCollider>(Bar(3, "")).enabled);
        Assert.Equal(third, At(Bar(4, "")).activeSelf);
        if (third)
            Assert.Equal(e3, At<UISprite>(Bar(3, "Sign/effect")).spriteName);
    }

    [Theory]
    [InlineData(1, 3, "JBZJ", 40000)]
    [InlineData(4, 2, "JSSH", 50000)]
    [InlineData(7, 1, "YDSD", 30000)]
    [InlineData(9, 3, "CJCC", 100000)]
    public void EmptyBarOffersItsPriceAndBuyPaysOrSendsToCoinStore(int slot, int bar, string name, int price)
    {
        // One coin short, an empty bar opens GetRune with the rune's buy sprite and price. Buy
        // then opens ToCoinStore and changes neither the rune count nor the balance.
        Coins(price - 1);
        Load("Store");
        Equip(slot, bar);
        Assert.True(On("Rune/GetRune") && On("BackScreen"));
        Assert.Equal(name + "buy", At<UISprite>(R + "GetRune/BuyMessage").spriteName);
        Assert.Equal(price.ToString(), At<UILabel>(R + "GetRune/Buy/costMoney").text);
        Click(R + "GetRune/Buy");
        Assert.True(On("ToCoinStore"));
        Assert.Equal(0, PlayerPrefs.GetInt(name));
        Assert.Equal(price - 1, PlayerPrefs.GetInt("Player Coins"));

        // With 5 coins over the price, Buy adds one rune, leaves 5 coins shown in MyMoney, and
        // closes both dialogs.
        Coins(price + 5);
        Equip(slot, bar);
        Click(R + "GetRune/Buy");
        Assert.Equal(1, PlayerPrefs.GetInt(name));
        Assert.Equal(5, PlayerPrefs.GetInt("Player Coins"));
        Assert.Equal("5", At<UILabel>("UI Root/Top/getmoney/MyMoney").text);
        Assert.Equal("1", At<UILabel>(Bar(bar, "Count")).text);
        Assert.False(On("Rune/GetRune") || On("BackScreen"));
    }

    [Fact]
    public void ReplacedOrRemovedRunesGoBackToTheBagAndDialogsClose()
    {
        PlayerPrefs.SetInt("FSZJ", 1);
        PlayerPrefs.SetInt("NLXH", 1);
        Load("Store");
        // Equipping NLXH over FSZJ in slot 3 saves 1200 and returns FSZJ to the bag, while NLXH's
        // count drops to 0.
        Equip(3, 1);
        Equip(3, 2);
        Assert.Equal(1200, PlayerPrefs.GetInt("RuneButton3"));
        Assert.Equal(1, PlayerPrefs.GetInt("FSZJ"));
        Assert.Equal(0, PlayerPrefs.GetInt("NLXH"));

        // The first click on an equipped rune shows its message. A second click removes the rune,
        // clears the slot to 0 and returns NLXH to the bag with a count of 1.
        Click(R + "RuneButton3/rune");
        Assert.True(On("Rune/BottomRuneMessage"));
        Assert.Equal("NLXHMessage", At<UISprite>(R + "BottomRuneMessage/message").spriteName);
        Click(R + "RuneButton3/rune");
        Assert.False(On("Rune/BottomRuneMessage"));
        Assert.Equal(0, PlayerPrefs.GetInt("RuneButton3"));
        Assert.Equal(1, PlayerPrefs.GetInt("NLXH"));
        Assert.Equal("1", At<UILabel>(Bar(2, "Count")).text);

        Click(R + "RuneButton3/rune");
        // BackRune closes the message and resets RuneOnClickButton to the string null.
        Click(R + "BackRune");
        Assert.Equal("null", PlayerPrefs.GetString("RuneOnClickButton"));
        Assert.False(On("Rune/BottomRuneMessage"));
        // Slot 1's third bar is empty, so Equip opens GetRune, and Cancel closes it along with
        // BackScreen.
        Equip(1, 3);
        Click(R + "GetRune/Cancel");
        Assert.False(On("Rune/GetRune") || On("BackScreen"));
    }
}
