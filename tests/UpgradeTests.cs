/*
 * Drives the store's upgrade buttons through the StoreTest level. Magnet upgrades cost a fixed
 * table, stop at level 5 and clamp larger saved levels. A short balance opens the coin store
 * instead of upgrading. Garen levels cost by bands up to 50, and GarenStatus toggles the Q pose.
 */
using UnityEngine;
using Xunit;

public class UpgradeTests : StoreTest
{
    const string U = "UI Root/TopOfProp/Grid/magnetUp/";
    const string Role = "UI Root/Character/Role/";

    [Fact]
    public void PropUpgradesCostTheirTableUpToMax()
    {
        // 86005 is the sum of the five costs (86000) plus 5, so exactly 5 coins are left at the
        // end.
        Coins(86005);
        Load("Store");
        int[] costs = { 1000, 5000, 10000, 20000, 50000 };
        for (int l = 0; l < 5; l++)
        {
            Assert.Equal(costs[l].ToString(), At<UILabel>(U + "UpGrade/needCoins").text);
            Assert.False(At(U + "Level/Level" + (l + 1)).activeSelf);
            Click(U + "UpGrade");
            Assert.True(At(U + "Level/Level" + (l + 1)).activeSelf);
            Assert.Equal(l + 1, PlayerPrefs.GetInt("magnetUp"));
        }
        Assert.Equal(5, PlayerPrefs.GetInt("Player Coins"));
        Assert.Equal("5", At<UILabel>("UI Root/Top/getmoney/MyMoney").text);
        // At max level the button shows Max, stops taking clicks and hides its cost label.
        Assert.Equal("Max", At<UISprite>(U + "UpGrade").spriteName);
        Assert.False(At<BoxCollider>(U + "UpGrade").enabled || At<UIImageButton>(U + "UpGrade").enabled);
        Assert.False(At(U + "UpGrade/needCoins").activeSelf);

        // An upgrade opens the success panel over the back screen; a click closes both within 0.5
        // seconds.
        Assert.True(On("UpGradeSuccess") && On("BackScreen"));
        Host.Frame();
        Click("UI Root/UpGradeSuccess");
        Host.Seconds(0.5f);
        Assert.False(On("UpGradeSuccess") || On("BackScreen"));

        // A saved level above the maximum is reset to 5 when the store loads.
        PlayerPrefs.SetInt("magnetUp", 7);
        Load("Store");
        Assert.Equal(5, PlayerPrefs.GetInt("magnetUp"));
        Assert.Equal("Max", At<UISprite>(U + "UpGrade").spriteName);
    }

    [Fact]
    public void ShortOfCoinsUpgradesOfferTheCoinStore()
    {
        // 999 is one short of both the first magnet cost and the level-10 Garen cost of 1000, so
        // neither upgrade goes through.
        Coins(999);
        PlayerPrefs.SetInt("GarenLevel", 10);
        Load("Store");
        Click(U + "UpGrade");
        Assert.True(On("ToCoinStore"));
        Assert.Equal(0, PlayerPrefs.GetInt("magnetUp"));
        // The panel is hidden again so the role click has to be the one that reopens it.
        At("UI Root/ToCoinStore").SetActive(false);
        Click(Role + "Upgrade");
        Assert.True(On("ToCoinStore"));
        Assert.Equal(10, PlayerPrefs.GetInt("GarenLevel"));
        Assert.Equal(999, PlayerPrefs.GetInt("Player Coins"));
    }

    [Fact]
    public void GarenLevelsCostTheirBandsUpTo50()
    {
        // 171500 equals the total cost of all 50 levels, since the balance ends at exactly 0.
        Coins(171500);
        Load("Store");
        string[] money = new string[50];
        for (int l = 0; l < 50; l++)
        {
            money[l] = At<UILabel>(Role + "Upgrade/money").text;
            Click(Role + "Upgrade");
        }
        // The samples sit on band edges: the first level is free, 100 at level 1, 1000 at 10, 2200
        // at 11, 4000 from 21 to 30, and 5000 from 31 to 49.
        Assert.Equal(new[] { "0", "100", "1000", "2200", "4000", "4000", "5000", "5000" },
            new[] { money[0], money[1], money[10], money[11], money[21], money[30], money[31], money[49] });
        Assert.Equal(0, PlayerPrefs.GetInt("Player Coins"));
        Assert.Equal(50, PlayerPrefs.GetInt("GarenLevel"));
        Assert.Equal(1f, At<UISprite>(Role + "Bar").fillAmount);
        Assert.Equal("50", At<UILabel>(Role + "Level").text);
        Assert.Equal("50", At<UILabel>(Role + "ScoreAdd").text);
        Assert.Equal("LevelMax", At<UISprite>(Role + "Upgrade").spriteName);
        // At level 50 the button shows LevelMax, its collider is disabled and its cost label is
        // hidden, while the level-up animation and light render queue are checked.
        Assert.False(At<BoxCollider>(Role + "Upgrade").enabled || At(Role + "Upgrade/money").activeSelf);
        Assert.True(At<Animator>(Role + "HeroLevelUp").GetCurrentAnimatorStateInfo(0).IsName("HeroLevelUp"));
        Assert.Equal(5000, At(Role + "HeroLevelUp/zLevelup_light/Levelup_light3").renderer.sharedMaterial.renderQueue);
    }

    [Fact]
    public void GarenStatusTogglesTheQPose()
    {
        Load("Store");
        string item = "UI Root/Character/CharacterScroll/Grid/roleItem1";
        Animator garen = At<Animator>(item + "/Garen/Garen");
        // The first click sets isDown_Q and turns the item's toggle on; the second click clears
        // isDown_Q.
        Click(item + "/Garen");
        Assert.True(garen.GetBool("isDown_Q") && At<UIToggle>(item).value);
        Click(item + "/Garen");
        Assert.False(garen.GetBool("isDown_Q"));
    }
}
