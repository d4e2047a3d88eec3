/*
 * Builds the result screen: Start gathers label, sprite and tween references, GetFinalScore fixes
 * the score and coins, and ShowGrade picks rank sprites from the score. When Data reports a
 * finished game, bonuses from Redata and PlayerPrefs values are applied. The score is then written
 * back to Data and reported to the Social leaderboard, the best score and distance are kept in
 * PlayerPrefs, and tasks are checked. Otherwise the stored values are shown without bonuses.
 * GetFinalScore runs before Start saves a new best, so it still sees the previous record.
 */
using UnityEngine;
using System.Collections;

public class GetResult : MonoBehaviour {
    private Data data;
    /// <summary>
    /// Score after bonuses; Start compares it with the saved best once GetFinalScore has set it.
    /// </summary>
    private int FinalNum;
    private int bestScore;
    public AudioClip newBestClip;
    public AudioClip gameoverClip;
	public AudioClip mainmenuClip;
    private float jib;//连击加成系数
    private float fTemp;//最终成绩加成系数
    private float coinTemp;//金币加成系数
    private ResetData Redata;
    private UILabel coinLabel;//金币数值
    private UISprite death;
    private TweenPosition finalScore;//finalscore
    private TweenPosition tpScore;//score
    private TweenPosition tpCoin;//coin
    private UISprite bestGrade;//上次评级
    private UISprite bestGradeLevel;//上次评级等级
    private UISprite gradeKind;//评级种类
    private UISprite gradeKindLevel;//评级种类等级
    private GameObject king;
    private GameObject kingPapa;
    private GameObject tohistory;
    

    // Use this for initialization
    IEnumerator Start()
    {
        death = transform.parent.FindChild("Death").GetComponent<UISprite>();
        finalScore = transform.GetComponent<TweenPosition>();
        tpScore = transform.FindChild("Score").GetComponent<TweenPosition>();
        tpCoin = transform.FindChild("Gold").GetComponent<TweenPosition>();
        bestGrade = transform.FindChild("BestGrade").GetComponent<UISprite>();
        bestGradeLevel = bestGrade.transform.FindChild("Level").GetComponent<UISprite>();
        gradeKind = transform.FindChild("GradeKind").GetComponent<UISprite>();
        gradeKindLevel = gradeKind.transform.FindChild("Level").GetComponent<UISprite>();
        king = transform.FindChild("King").gameObject;
        kingPapa = transform.FindChild("KingPaPa").gameObject;
        coinLabel = transform.FindChild("Gold").gameObject.GetComponent<UILabel>();
        tohistory = transform.FindChild("Tohistory").gameObject;
        

        data = Data.GetData();
        Redata = data.Redata;
        
        GetFinalScore();
        GameObject.Find("UI Root").transform.FindChild("Mission").GetComponent<UpdateMission>().UpdateMissions();
        if (data.GetGameOver())
        {
            // The interstitial is shown only when the HadAd key is 0 and Data allows it.
            if (PlayerPrefs.GetInt("HadAd") == 0 && data.GetAd())
            {
                DMUnityManager.DomobPresentInterstitialsAd("Interstitial");
            }
            if (Social.localUser.authenticated)
            {
                // Reported after GetFinalScore wrote the bonus total back into Data, so the
                // leaderboard gets the boosted score.
                Social.ReportScore(long.Parse(data.GetScore()), "111", HandleScoreReported);
            }

            data.GetComponent<AudioSource>().clip = mainmenuClip;
            data.GetComponent<AudioSource>().Play();
            yield return new WaitForSeconds(0.1f);

            finalScore.PlayForward();
            tpCoin.PlayForward();
            tpScore.PlayForward();

            // A tie with the saved best is not a new record; the history button then appears 0.6 s
            // later through HistoryShow.
            if (FinalNum <= PlayerPrefs.GetInt("Player Score"))
            {
                Invoke("HistoryShow", 0.6f);
            }
            else
            {
                PlayerPrefs.SetInt("Player Score", FinalNum);
                transform.FindChild("NewBest").gameObject.SetActive(true);
                GameObject.Find("NewBestParticle").transform.FindChild("Particle_NewBest").gameObject.SetActive(true);

            }

            // Tasks are checked after score and coins are final, and the returned list goes to the
            // mission panel's coroutine.
            ArrayList mis = GameObject.FindGameObjectWithTag("Data").GetComponent<Task>().FinishTask(data);
            StartCoroutine(GameObject.Find("UI Root").transform.FindChild("Mission").GetComponent<UpdateMission>().MissionIsCompleted(mis));
        }
        else
        {
            transform.parent.FindChild("Money").gameObject.GetComponent<UILabel>().text = string.Empty + PlayerPrefs.GetInt("Player Coins");
            // Positions are set directly instead of tweened when no game has just ended.
            tpCoin.transform.localPosition = new Vector3(0, 98, 0);
            tpScore.transform.localPosition = new Vector3(-10f,176f,0f);
            tohistory.SetActive(true);
            finalScore.PlayForward();
        }

    }

    void HistoryShow()
    {
        tohistory.SetActive(true);
        tohistory.GetComponent<TweenScale>().PlayForward();
    }

    void GetFinalScore()
    {
        bestScore = PlayerPrefs.GetInt("Player Score");
        if (data.GetGameOver())
        {
            // Score bonus is the sum of weighted keys added to 1. For example, FSJC 1 and
            // doubleScore 1 with the rest 0 give fTemp 1.0, so 12000 becomes 24000. doubleScore
            // and doubleCoin are cleared right after.
            fTemp = Redata.FSZJ * 0.1f + Redata.FSJC * 0.5f + PlayerPrefs.GetInt("GarenLevel") * 0.01f + PlayerPrefs.GetInt("doubleScore") * 0.5f;
            PlayerPrefs.SetInt("doubleScore", 0);
            PlayerPrefs.SetInt("doubleCoin", 0);

            coinTemp = Redata.JBJC * 0.5f;            
            FinalNum = (int)(int.Parse(data.GetScore()) * (1.0f + fTemp));
            transform.FindChild("Score").GetComponent<UILabel>().text = FinalNum.ToString();
            data.SetScore(FinalNum.ToString());
            // Coins gain 0.5 per JBJC, so JBJC 1 turns 800 into 1200; the cast truncates any
            // fraction.
            int coins = (int)(data.GetCoins() * (1.0f + coinTemp));
            if (coins/1000 > 0)
            {
                // The thousands and a zero-padded remainder are joined, so 1005 shows as "+1005$",
                // not "+15$".
                coinLabel.text = "+" + coins/1000 + (coins%1000).ToString("000") + "$";
            }
            else
            {
                coinLabel.text = "+" + coins + "$";
            }

            data.SetCoins(coins);
            // bestScore still holds the previous record here, so the sound and sprite reflect
            // whether this game beat it.
            if (FinalNum > bestScore)
            {
                //获得新纪录
                PlayUIAudio.PlayUISound(newBestClip);
                death.spriteName = "NewBest";
            }
            else
            {
                PlayUIAudio.PlayUISound(gameoverClip);
            }

            int plaDis = PlayerPrefs.GetInt("PlayerDistance");
            // Only a longer distance replaces the stored one.
            if (data.GetDis() > plaDis)
            {
                PlayerPrefs.SetInt("PlayerDistance", data.GetDis());
            }

        }
        else
        {
            // Without a finished game no bonus applies and nothing is saved.
            FinalNum = int.Parse(data.GetScore());
            transform.FindChild("Score").GetComponent<UILabel>().text = FinalNum.ToString();
            transform.FindChild("Gold").GetComponent<UILabel>().text = "+" + data.GetCoins() + "$";
        }
        ShowGrade(FinalNum);

    }

    /// <summary>
    /// Sets the best-grade sprites from tier and level, then shows the tier badge below 1,000,000,
    /// King from 1,000,000 to 1,999,999, or KingPaPa from 2,000,000. For example, 120000 gives
    /// "silver"/"level2", so the badge sprites are "SILVER" and "SILVERlevel2".
    /// </summary>
    public void ShowGrade(int fscore)
    {
        string[] name = GetGradeName(fscore);
        bestGrade.spriteName = name[0];
        bestGradeLevel.spriteName = name[1];
        if (fscore < 1000000)
        {
            king.SetActive(false);
            kingPapa.SetActive(false);
            gradeKind.gameObject.SetActive(true);
            gradeKind.spriteName = name[0].ToUpper();
            gradeKindLevel.spriteName = name[0].ToUpper() + name[1];
        }
        else if (fscore < 2000000)
        {
            gradeKind.gameObject.SetActive(false);
            kingPapa.SetActive(false);
            king.SetActive(true);
        }
        else
        {
            gradeKind.gameObject.SetActive(false);
            king.SetActive(false);
            kingPapa.SetActive(true);
        }
    }

    /// <summary>
    /// Each tier is cut into bands counted up from its floor: copper 10000 wide, silver 20000,
    /// golden 30000, platinum 40000, and diamond 50000 up to 749999, capped at index 4 from 750000.
    /// Example: 120000 gives (120000 - 50000) / 20000 = 3, which is level2.
    /// </summary>
    string[] GetGradeName(int score)
    {
        string[] result = new string[2];
        if (score < 50000)
        {
            result[0] = "copper";
            result[1] = GetLevel(score / 10000);
        }
        else if (score < 150000)
        {
            result[0] = "silver";
            result[1] = GetLevel(((score- 50000) / 20000));
        }
        else if (score < 300000)
        {
            result[0] = "golden";
            result[1] = GetLevel((score - 150000) / 30000);
        }
        else if (score < 500000)
        {
            result[0] = "platinum";
            result[1] = GetLevel((score - 300000) / 40000);
        }
        else if (score < 1000000)
        {
            result[0] = "diamond";
            if (score < 750000)
            {
                result[1] = GetLevel((score - 500000) / 50000);
            }
            else
            {
                result[1] = GetLevel(4);
            }
        }
        else
        {
            result[0] = "king";
            result[1] = string.Empty;
        }
        return result;
    }

    /// <summary>
    /// A higher band index gives a better level, so 0 maps to level5 and 4 to level1. Any index
    /// outside 0..4, such as from a negative score, gives an empty name.
    /// </summary>
    string GetLevel(int num)
    {
        switch (num)
        {
            case 4:
                return "level1";
            case 3:
                return "level2";
            case 2:
                return "level3";
            case 1:
                return "level4";
            case 0:
                return "level5";
        }
        return string.Empty;
    }

    void HandleScoreReported(bool success)
    {
    }
}
