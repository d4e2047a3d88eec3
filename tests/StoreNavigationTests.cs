/*
 * StoreTest replaces the host's level builder. Store is built from a minimal hierarchy containing
 * only what its scripts look up, CoinStore comes from CoinStoreTests.Build, and any other level
 * comes from Levels.Build. StoreNavigationTests uses that builder to follow the buttons between
 * Main, Store, CoinStore and the level recorded in previousScene, and it checks the coin label and
 * light render queues along the way.
 */
using System;
using UnityEngine;
using Xunit;

// Store level: only the objects its scripts look up.
public abstract class StoreTest : GameTest
{
    /// <summary>
    /// The builder is set in the constructor, so every Load in a derived test passes through it.
    /// </summary>
    protected StoreTest()
    {
        Host.LevelBuilder = level =>
        {
            if (level == "Store") BuildStore();
            else if (level == "CoinStore") CoinStoreTests.Build();
            else Levels.Build(level);
        };
    }

    /// <summary>
    /// An empty path adds the components to p itself and returns p, which lets a node receive its
    /// scripts after its children exist; otherwise a node is created at path under p.
    /// </summary>
    static GameObject N(GameObject p, string path, params Type[] t)
    {
        if (path != "")
            return Levels.Node(p, path, t);
        foreach (Type x in t)
            p.AddComponent(x);
        return p;
    }

    static void BuildStore()
    {
        // Children and wiring are all put in place before the root is activated at the end.
        GameObject root = N(null, "UI Root");
        N(root, "Top/getmoney", typeof(getmoney));
        N(root, "Top/getmoney/MyMoney", typeof(UILabel), typeof(MyMoney));
        N(root, "ToCoinStore/Go", typeof(ToCoinStore));
        N(root, "ToCoinStore/Cancel", typeof(BuyPropPanelCancel));
        N(root, "BackScreen");
        N(root, "BuySuccessPanel", typeof(TweenScale));
        N(root, "UpGradeSuccess", typeof(TweenScale), typeof(UpGradeSuccess));
        N(root, "PropContent/contentBG/content", typeof(UISprite));
        N(root, "PropContent/Back", typeof(BackPropContent));
        // Each menu button is named after its component type, so the Back button's path is
        // Menu/Back.
        foreach (Type t in new[] { typeof(RightRuneButton), typeof(PropButton), typeof(CharacterButton), typeof(Back) })
            N(root, "Menu/" + t.Name, typeof(UIPlayTween), t);
        // Each of the three prop rows gets lights, a price, a hidden tomorrow node and a prop
        // sprite. Its own sprite, collider and BuyProp are added last.
        foreach (string p in new[] { "reviveOnce", "doubleScore", "doubleCoin" })
        {
            GameObject g = N(root, "PropPanel/Scroll/Grid/" + p);
            N(g, "Productlight/storstufflight01", typeof(Renderer));
            N(g, "Productlight/storstufflight02", typeof(Renderer));
            // ProductLight is added after both renderers below it exist.
            N(g, "Productlight", typeof(ProductLight));
            N(g, "price");
            N(g, "tomorrow").SetActive(false);
            N(g, "prop", typeof(UISprite));
            N(g, "", typeof(UISprite), typeof(BoxCollider), typeof(BuyProp));
        }
        N(root, "PropPanel/Scroll/Grid/info", typeof(UISprite), typeof(ShowPropContent)).GetComponent<UISprite>().spriteName = "magnet";
        GameObject up = N(root, "TopOfProp/Grid/magnetUp");
        N(up, "Skill", typeof(UISprite)).GetComponent<UISprite>().spriteName = "magnetUp";
        // Five level markers start hidden; each upgrade shows one.
        for (int i = 1; i <= 5; i++)
            N(up, "Level/Level" + i).SetActive(false);
        N(up, "UpGrade/needCoins", typeof(UILabel));
        N(up, "UpGrade", typeof(UIImageButton), typeof(UISprite), typeof(BoxCollider), typeof(UpGrade));

        GameObject rune = N(root, "Rune");
        N(rune, "BottomRuneMessage/message", typeof(UISprite));
        N(rune, "GetRune/BuyMessage", typeof(UISprite));
        N(rune, "GetRune/Buy/costMoney", typeof(UILabel));
        N(rune, "GetRune/Buy", typeof(BuyRune));
        N(rune, "GetRune/Cancel", typeof(BuyRuneCancel));
        N(rune, "RuneBag/light", typeof(Renderer), typeof(RunePurchaselight));
        N(rune, "BackRune", typeof(BackRune));
        // There are four rune bars, and only the first three get a RuneBar.
        for (int i = 1; i <= 4; i++)
        {
            GameObject bar = N(rune, "RuneBag/RuneScroll/RuneGrid/runeBar0" + i);
            N(bar, "Sign/effect", typeof(UISprite));
            N(bar, "Sign", typeof(UISprite));
            N(bar, "Text", typeof(UILabel));
            N(bar, "Count", typeof(UILabel));
            if (i < 4)
                N(bar, "", typeof(UISprite), typeof(BoxCollider), typeof(RuneBar));
        }
        // There are nine rune buttons, each with its rune, effect and light nodes; the RuneButton
        // and RuneLight scripts are added last on the button itself.
        for (int i = 1; i <= 9; i++)
        {
            GameObject b = N(rune, "RuneButton" + i);
            N(b, "rune/effect", typeof(UISprite));
            N(b, "rune", typeof(UISprite), typeof(TweenScale), typeof(Rune));
            N(b, "afterlight").SetActive(false);
            N(b, "intolight", typeof(IntoLight)).SetActive(false);
            N(b, "Runelight/Rune_light", typeof(Renderer));
            N(b, "Runelight").SetActive(false);
            N(b, "", typeof(UISprite), typeof(TweenAlpha), typeof(RuneButton), typeof(RuneLight));
        }

        GameObject ch = N(root, "Character");
        GameObject item = N(ch, "CharacterScroll/Grid/roleItem1", typeof(UIToggle));
        N(item, "Garen/Garen", typeof(Animator));
        N(item, "Garen", typeof(GarenStatus));
        GameObject role = N(ch, "Role");
        // The empty suffix yields Levelup_light, followed by Levelup_light2 and Levelup_light3.
        foreach (string l in new[] { "", "2", "3" })
            N(role, "HeroLevelUp/zLevelup_light/Levelup_light" + l, typeof(Renderer));
        N(role, "HeroLevelUp", typeof(Animator)).SetActive(false);
        N(role, "Bar", typeof(UISprite));
        N(role, "Level", typeof(UILabel));
        N(role, "ScoreAdd", typeof(UILabel));
        N(role, "Upgrade/money", typeof(UILabel));
        UpgradeRole ur = N(role, "Upgrade", typeof(UISprite), typeof(BoxCollider), typeof(UpgradeRole)).GetComponent<UpgradeRole>();
        // UpgradeRole's coin store panel and money label are assigned directly here.
        ur.toCoinStore = root.transform.FindChild("ToCoinStore").gameObject;
        ur.mymoney = Levels.Get<UILabel>(root, "Top/getmoney/MyMoney");
        // These panels start hidden so the tests can check that actions open them.
        foreach (string off in new[] { "ToCoinStore", "BackScreen", "BuySuccessPanel", "UpGradeSuccess", "Rune/BottomRuneMessage", "Rune/GetRune" })
            root.transform.FindChild(off).gameObject.SetActive(false);
        root.SetActive(true);
    }

    /// <summary>
    /// Writes the coin balance that the store scripts read.
    /// </summary>
    protected static void Coins(int coins)
    {
        PlayerPrefs.SetInt("Player Coins", coins);
    }

    protected static bool On(string path)
    {
        // The path is relative to UI Root.
        return At("UI Root/" + path).activeSelf;
    }
}

public class StoreNavigationTests : StoreTest
{
    [Fact]
    public void StoreButtonsMoveBetweenLevelsAndShowCoins()
    {
        // The balance is set before loading, and ToStore records Main as previousScene before it
        // loads Store.
        Coins(1234);
        Load("Main");
        new GameObject("ToStore").AddComponent<ToStore>().SendMessage("OnClick");
        Host.Frames(2);
        Assert.Equal("Store", Application.loadedLevelName);
        Assert.Equal("Main", PlayerPrefs.GetString("previousScene"));
        Assert.Equal("1234", At<UILabel>("UI Root/Top/getmoney/MyMoney").text);
        // These render queue values are set on the light materials once the store is running.
        Assert.Equal(3002, At("UI Root/PropPanel/Scroll/Grid/reviveOnce/Productlight/storstufflight02").renderer.sharedMaterial.renderQueue);
        Assert.Equal(5000, At("UI Root/Rune/RuneButton1/Runelight/Rune_light").renderer.sharedMaterial.renderQueue);
        Assert.Equal(4002, At("UI Root/Rune/RuneBag/light").renderer.sharedMaterial.renderQueue);

        Click("UI Root/Top/getmoney");
        Host.Frames(2);
        Assert.Equal("CoinStore", Application.loadedLevelName);
        Assert.Equal("1234", At<UILabel>("UI Root/Window/Top/myMoney/Getmoney").text);
        Click("UI Root/Window/Top/Back");
        Host.Frames(2);
        // After the round trip through the coin store, Store's Back leads to Waiting.
        Click("UI Root/Menu/Back");
        Host.Frames(2);
        Assert.Equal("Waiting", Application.loadedLevelName);
    }

    [Fact]
    public void StoreRemembersOtherLevelsAndBackGoesStraightThere()
    {
        Load("Store");
        // Triggering Store while already in Store records Store as previousScene.
        new GameObject("Store").AddComponent<Store>().SendMessage("OnClick");
        Host.Frames(2);
        Assert.Equal("Store", PlayerPrefs.GetString("previousScene"));
        Click("UI Root/ToCoinStore/Go");
        Host.Frames(2);
        Assert.Equal("CoinStore", Application.loadedLevelName);

        // With GameOver recorded, Back loads GameOver after a single frame.
        PlayerPrefs.SetString("previousScene", "GameOver");
        Load("Store");
        Click("UI Root/Menu/Back");
        Host.Frame();
        Assert.Equal("GameOver", Application.loadedLevelName);
    }
}
