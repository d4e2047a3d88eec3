/*
 * Keeps the run's score and mirrors it to the UILabel on the same object, caching the instance
 * found by a fixed child path under the UI_Root-tagged object. Every public entry point passes its
 * points to AddScore, which doubles them while GarenControl's isDouble is set. CountScore is an
 * iterator, so it adds nothing until enumerated, for example by StartCoroutine.
 */
using UnityEngine;
using System.Collections;

//本局分数，显示在Score_Label上
public class ScoreBiaoXian : MonoBehaviour
{
    private static ScoreBiaoXian sbx;
    private UILabel scoreLabel;
    private int score;

    void Awake()
    {
        scoreLabel = GetComponent<UILabel>();
        // score starts at 0, so the label reads "0" from the start.
        scoreLabel.text = score.ToString();
    }

    public static ScoreBiaoXian GetScoreBiaoXian()
    {
        if (sbx == null)
        {
            sbx = GameObject.FindGameObjectWithTag("UI_Root").transform.FindChild("PlayMenu").FindChild("ScoreLabel").FindChild("Score_Label").GetComponent<ScoreBiaoXian>();
        }
        return sbx;
    }

    //距离与加速奖励
    public void AddBonus(int bonus)
    {
        AddScore(bonus);
    }

    //金币得分
    public void CountScoreCoin(int point)
    {
        AddScore(point);
    }

    //击杀得分
    public IEnumerator CountScore(int point)
    {
        AddScore(point);
        yield break;
    }

    public void addScoreOnly(int point)
    {
        AddScore(point);
    }

    //双倍积分时分数翻倍
    private void AddScore(int point)
    {
        // isDouble is read when the points arrive: 10 points add 20 while it is set.
        if (GarenControl.GetGarenControl().isDouble)
        {
            point *= 2;
        }
        score += point;
        scoreLabel.text = score.ToString();
    }
}
