/*
 * Keeps one run's statistics on a single object that survives scene loads. The static data field
 * caches the first instance, and GetData finds it by the "Data" tag. When a reloaded scene brings
 * a second copy, that copy's Awake resets the kept one, swaps its Task component for a new one and
 * destroys itself. Set methods write or count up a value and Get methods read it. NewRun zeroes
 * everything except hadGameOver, so GetAd stays true for the rest of the session once any run has
 * ended.
 */
using UnityEngine;

//一局游戏的数据记录，挂在Data物体上，切换场景时保留
public class Data : MonoBehaviour
{
    /// <summary>
    /// Filled once by GetData and kept across scene loads, so a later copy's Awake sees it already
    /// set and differing from itself.
    /// </summary>
    private static Data data;
    public ResetData Redata;

    private int coins;
    private int dis;
    private string score;
    private string deathBy;
    private int drawCoins;
    private int gameO;
    private bool gameOver;
    private bool hadGameOver;

    //任务统计
    private int big;
    private int malphite;
    private int kq;
    private int sheep;
    private int lee;
    private int shen;
    private int deadLee;
    private int deadJinx;
    private int dartlike;
    private int mushroom;
    private int spine;
    private int enemy;
    private int bonus;
    private int killZero;
    private int soldier;
    private int timo;
    private int wood;
    private int jinx;

    void Awake()
    {
        if (GetData() != this)
        {
            //重新载入主场景：保留原有数据物体，开始新的一局，换上新的任务读取今天的任务
            data.NewRun();
            // The kept object loses its old Task and gets a fresh instance, so each new run starts
            // with a new Task component.
            Destroy(data.GetComponent<Task>());
            data.gameObject.AddComponent<Task>();
            // The duplicate is destroyed, and the return keeps it from marking itself persistent
            // or resetting itself.
            Destroy(gameObject);
            return;
        }
        DontDestroyOnLoad(gameObject);
        Redata = GetComponent<ResetData>();
        NewRun();
    }

    //获得数据物体
    public static Data GetData()
    {
        if (data == null)
        {
            // If no object carries the tag, FindGameObjectWithTag returns null and the
            // GetComponent call throws.
            data = GameObject.FindGameObjectWithTag("Data").GetComponent<Data>();
        }
        return data;
    }

    //新的一局，清空上局记录
    private void NewRun()
    {
        coins = 0;
        dis = 0;
        score = "0";
        deathBy = string.Empty;
        drawCoins = 0;
        gameO = 0;
        gameOver = false;
        big = malphite = kq = sheep = lee = shen = 0;
        deadLee = deadJinx = dartlike = mushroom = spine = 0;
        enemy = bonus = killZero = 0;
        soldier = timo = wood = jinx = 0;
    }

    public void SetCoins(int coins) { this.coins = coins; }
    public int GetCoins() { return coins; }
    public void SetDis(int dis) { this.dis = dis; }
    public int GetDis() { return dis; }
    public void SetScore(string score) { this.score = score; }
    public string GetScore() { return score; }
    public void SetDeathBy(string deathBy) { this.deathBy = deathBy; }
    public string GetDeathBy() { return deathBy; }
    /// <summary>
    /// Adds to the count rather than replacing it: SetDrawCoins(2) then SetDrawCoins(1) gives 3,
    /// until NewRun zeroes it.
    /// </summary>
    public void SetDrawCoins(int count) { drawCoins += count; }
    public int GetDrawCoins() { return drawCoins; }

    //游戏结束
    public void SetGameO()
    {
        // gameO stays 1 until NewRun even if SetGameOver(false) later clears gameOver; hadGameOver
        // is never cleared.
        gameO = 1;
        gameOver = true;
        hadGameOver = true;
    }
    public int GetGameO() { return gameO; }
    public void SetGameOver(bool gameOver) { this.gameOver = gameOver; }
    public bool GetGameOver() { return gameOver; }
    //本次启动后有过结束的游戏才显示插屏广告
    public bool GetAd() { return hadGameOver; }

    public void SetBig() { big++; }
    public int GetBig() { return big; }
    public void SetMalphite() { malphite++; }
    public int GetMalphite() { return malphite; }
    public void SetKQ() { kq++; }
    /// <summary>
    /// Reads the count that SetKQ raises.
    /// </summary>
    public int GetRobot() { return kq; }
    public void SetSheep() { sheep++; }
    public int GetSheep() { return sheep; }
    public void SetLee() { lee++; }
    public void SetShen() { shen++; }
    public void SetDeadLee() { deadLee++; }
    public int GetDeadLee() { return deadLee; }
    public void SetDeadJinx() { deadJinx++; }
    public int GetDeadJinx() { return deadJinx; }
    public void SetDartlike() { dartlike++; }
    public int GetDartlike() { return dartlike; }
    public void SetMushroom() { mushroom++; }
    public int GetMushroom() { return mushroom; }
    public void SetSpine() { spine++; }
    public int GetSpine() { return spine; }
    public void SetEnemy() { enemy++; }
    public int GetEnemy() { return enemy; }
    //记录本局最高连击
    public void SetBonus(int combo)
    {
        // Only a strictly higher combo replaces the record: with bonus 3, a combo of 2 or 3 leaves
        // it at 3.
        if (combo > bonus)
        {
            bonus = combo;
        }
    }
    public int GetBonus() { return bonus; }
    //500米内没有击杀
    public void SetKillZero()
    {
        // Latches killZero to 1 only while no enemy has been counted; later kills do not clear it
        // before NewRun.
        if (enemy == 0)
        {
            killZero = 1;
        }
    }
    public int GetKillZero() { return killZero; }
    public int GetSoldier() { return soldier; }
    public int GetTimo() { return timo; }
    public int GetWood() { return wood; }
    public int GetJinx() { return jinx; }
}
