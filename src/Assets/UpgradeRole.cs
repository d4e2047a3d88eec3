/*
 * Runs a hero upgrade button. On start it reads the saved level, fills the progress bar, shows the
 * level and the next upgrade price, and switches to a maxed-out look at level 50. On click it
 * checks the saved coin total against the price. It then either opens the coin store, or spends
 * the coins, raises and saves the level, and refreshes the labels. The labels carry state between
 * clicks, because OnClick reads the price and level back from their text.
 */
using UnityEngine;

public class UpgradeRole : MonoBehaviour {

    public AudioClip garenLevelUpClip;
    public AudioClip noMoneyClip;
    public GameObject toCoinStore;

    public UILabel mymoney;

    private UISprite bar;
    private UILabel money;
    private UILabel level;
    private UILabel scoreAdd;
    /// <summary>
    /// Level cap, kept as a float so that dividing the level by it gives a fraction for the bar.
    /// </summary>
    private float fullLevel;
    private int mylevel;
    private Animator upLevel;
    private UISprite mySprite;

    private void Start()
    {
        // A render queue of 5000 draws these glow materials after lower queues. Setting it on
        // sharedMaterial changes the material asset for every renderer that uses it.
        transform.parent.FindChild("HeroLevelUp").FindChild("zLevelup_light").FindChild("Levelup_light").renderer.sharedMaterial.renderQueue = 5000;
        transform.parent.FindChild("HeroLevelUp").FindChild("zLevelup_light").FindChild("Levelup_light2").renderer.sharedMaterial.renderQueue = 5000;
        transform.parent.FindChild("HeroLevelUp").FindChild("zLevelup_light").FindChild("Levelup_light3").renderer.sharedMaterial.renderQueue = 5000;
        upLevel = transform.parent.FindChild("HeroLevelUp").GetComponent<Animator>();
        fullLevel = 50.0f;
        bar = transform.parent.FindChild("Bar").GetComponent<UISprite>();
        money = transform.FindChild("money").GetComponent<UILabel>();
        level = transform.parent.FindChild("Level").GetComponent<UILabel>();
        scoreAdd = transform.parent.FindChild("ScoreAdd").GetComponent<UILabel>();
        mySprite = transform.GetComponent<UISprite>();

        mylevel = PlayerPrefs.GetInt("GarenLevel");
        // The int is divided by a float, so level 25 gives 25 / 50 = 0.5. A missing GarenLevel key
        // reads as 0, which gives an empty bar.
        bar.fillAmount = mylevel / fullLevel;
        level.text = mylevel.ToString();
        scoreAdd.text = mylevel.ToString();
        if (mylevel == fullLevel)
        {
            mySprite.spriteName = "LevelMax";
            transform.GetComponent<BoxCollider>().enabled = false;
            money.gameObject.SetActive(false);
        }
        else 
        {
            money.text = UpgradeMoney(mylevel).ToString();
        }
    }

    void OnClick()
    {
        int needMoney = int.Parse(money.text);
        mylevel = int.Parse(level.text);

        // The price is compared with the saved PlayerPrefs coin total, not with the mymoney label.
        if (needMoney > PlayerPrefs.GetInt("Player Coins"))
        {
            PlayUIAudio.PlayUISound(noMoneyClip);
            toCoinStore.SetActive(true);
        }
        else
        {
            PlayUIAudio.PlayUISound(garenLevelUpClip);
            upLevel.gameObject.SetActive(true);
            upLevel.Play("HeroLevelUp");
            mymoney.text = (PlayerPrefs.GetInt("Player Coins") - UpgradeMoney(mylevel)) + "";
            PlayerPrefs.SetInt("Player Coins", PlayerPrefs.GetInt("Player Coins") - UpgradeMoney(mylevel));
                mylevel++;
                if (mylevel == fullLevel)
                {
                    mySprite.spriteName = "LevelMax";
                    transform.GetComponent<BoxCollider>().enabled = false;
                    money.gameObject.SetActive(false);
                }
                PlayerPrefs.SetInt("GarenLevel",mylevel);
                bar.fillAmount = mylevel / fullLevel;
                level.text = mylevel.ToString();
                scoreAdd.text = mylevel.ToString();
                money.text = UpgradeMoney(mylevel).ToString();
            }
    }

    int UpgradeMoney(int lev)
    {
        // Price by level: level 5 costs 500, 15 costs 3000, 25 costs 4000 and 40 costs 5000. At
        // the band edges, level 10 costs 1000 and level 20 costs 4000.
        if (lev < 11)
        {
            lev *= 100;
        }
        else if(lev < 21)
        {
            lev *= 200;
        }
        else if (lev < 31)
        {
            lev = 4000;
        }
        else
        {
            lev = 5000;
        }
        return lev;
    }
}
