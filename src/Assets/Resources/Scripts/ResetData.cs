/*
 * Each rune effect is the number of slots 1 to 9 whose PlayerPrefs integer equals that effect's
 * code. The int properties return that count, and the float methods scale it, re-reading
 * PlayerPrefs on every call. Example: two slots holding 2100 give NLHF 0.1 + 2 × 0.02 = 0.14.
 */
using UnityEngine;

//已装备符文的效果，符文槽N保存在PlayerPrefs的"RuneButtonN"中
public class ResetData : MonoBehaviour
{
    //效果大小
    private const float speedPerRune = 1f;        //移动速度
    private const float flightPerRune = 1f;       //飞行力量
    private const float baseRecovery = 0.1f;      //能量恢复
    private const float recoveryPerRune = 0.02f;

    public int FSZJ { get { return Count(1100); } }   //分数加成
    public int JBZJ { get { return Count(1300); } }   //金币暴击
    public int GZZB { get { return Count(3200); } }   //工资奖励
    public int FSJC { get { return Count(4100); } }   //得分加成
    public int JBJC { get { return Count(4200); } }   //金币加成

    public float YDSD() { return Count(3100) * speedPerRune; }
    public float FXGD() { return Count(3300) * flightPerRune; }
    public float NLHF() { return baseRecovery + Count(2100) * recoveryPerRune; }
    public int NLXH() { return Count(1200); }
    public int JSSH() { return Count(2200); }

    private int Count(int code)
    {
        int count = 0;
        // i < 10 checks slots 1 to 9; a slot key that was never set reads as 0 and matches no
        // code.
        for (int i = 1; i < 10; i++)
        {
            if (PlayerPrefs.GetInt("RuneButton" + i) == code)
            {
                count++;
            }
        }
        return count;
    }
}
