/*
 * Static helpers that spawn short-lived physics objects: coin bursts, debris pieces and hit
 * effects. Each prefab is loaded from Resources on first use and cached in a static field, and
 * each spawned object gets a timed Destroy. The static tempVec, tempCoin and tempEffect are shared
 * scratch values that each call overwrites. Because tempVec's z is never set, every spawn sits at
 * z = 0.
 */
using UnityEngine;

public class ThrowCoin : MonoBehaviour {
 
    static GameObject coin;//平时金币
    static Vector3 tempVec = new Vector3(0, 0, 0);//中间向量存储
    static GameObject tempCoin;//中间容器
    static int num;//中间变量

    static GameObject tempEffect;//动画特效

    static GameObject stone;//碎石


    //敌人受伤碎片
    static GameObject mutong;

    //冲击与无敌盾冲击特效
    static GameObject Dashhits;
    static GameObject MfthitGaren;
    static GameObject HanbingjianHit;
    static ResetData redata;
    public static void ThrowCoins(Vector3 tempPosition) {//播放硬币喷出效果

        if (coin == null)
        {
            coin = Resources.Load<GameObject>("CoinB");
        }
        if (redata == null) {
            // ResetData is found once, through the parent of the MainCamera-tagged object, and
            // then cached.
            redata = GameObject.FindGameObjectWithTag("MainCamera").transform.parent.GetComponent<ResetData>();
        }
        // The int Random.Range excludes its upper bound, so with JBZJ 0 this throws 2 or 3 coins;
        // each point of JBZJ raises the maximum by one.
        num = Random.Range(2, 4+redata.JBZJ);

        for (int i = 0; i < num; i++) {

            tempVec.x = tempPosition.x + 0.6f;
            tempVec.y = tempPosition.y + 0.6f;
            tempCoin = (GameObject)Object.Instantiate(coin, tempVec, Quaternion.identity);
            // Later coins fly faster and higher: coin 0 gets (20, 25), and coin 2 gets (25, 27).
            tempCoin.rigidbody2D.velocity = new Vector2(20 + i * 2.5f, 20 + i + 5);
            Destroy(tempCoin, 10);
        
        }
        
    }

    /// <summary>
    /// Throws exactly targetNum coins with randomized velocities and no ResetData lookup; a zero or
    /// negative count spawns nothing.
    /// </summary>
    public static void ThrowCoins(Vector3 tempPosition,int targetNum)
    {
        if (coin == null)
        {
            coin = Resources.Load<GameObject>("CoinB");
        }
        
        for (int i = 0; i < targetNum; i++)
        {

            tempVec.x = tempPosition.x+0.2f;
            tempVec.y = tempPosition.y + 0.2f;
            tempCoin = (GameObject)Object.Instantiate(coin, tempVec, Quaternion.identity);
            // Random.Range(1, 10) yields 1 to 9, so x speed spans 6+i to 14+i and y speed spans
            // 1+i to 9+i.
            tempCoin.rigidbody2D.velocity = new Vector2(Random.Range(1, 10) + 5 + i, Random.Range(1, 10) + i);
            Destroy(tempCoin, 5);

        }

    }

    //掉落碎片


    //碎石2块
    //木块2块
    public static void ThrowBroke(int something,int targetNum,Vector3 throwPosition)//空中扔的物体，什么物体，扔多少块，
    {
        // Kind 1 throws stone debris and kind 2 wooden debris; any other value throws nothing.
        switch(something)
        {
            case 1:if (stone == null)
            {
                stone = Resources.Load<GameObject>("stonebroke01");
            }
            for (int i = 0; i < targetNum; i++)
            {

                tempVec.x = throwPosition.x ;
                tempVec.y = throwPosition.y ;
                tempCoin = (GameObject)Object.Instantiate(stone, tempVec, Quaternion.identity);
                // x speed ranges from -15+i to 14+i and y speed from 15+i to 19+i; every piece
                // spins at -720 degrees per second.
                tempCoin.rigidbody2D.velocity = new Vector2(Random.Range(-15, 15) + i, Random.Range(10, 15) + 5 + i);
                tempCoin.rigidbody2D.angularVelocity = -720;
                Destroy(tempCoin, 5);

            }
                break;
                case 2:if (mutong == null)
            {
                mutong = Resources.Load<GameObject>("mutongbroke01");
            }
            for (int i = 0; i < targetNum; i++)
            {

                tempVec.x = throwPosition.x ;
                tempVec.y = throwPosition.y ;
                tempCoin = (GameObject)Object.Instantiate(mutong, tempVec, Quaternion.identity);
                tempCoin.rigidbody2D.velocity = new Vector2(Random.Range(-15, 15) + i, Random.Range(10, 15) + 5 + i);
                tempCoin.rigidbody2D.angularVelocity = -720;
                Destroy(tempCoin, 5);

            }
                break;
            default:break;
        }

    }


    //冲击和无敌飞越特效
    public static void  ThrowHitEffect(int kind,Vector3 throwPosition)
    {
        // Kind 1 spawns Dashhits, 2 MfthitGaren and 3 HanBIngjianHit, each living five seconds;
        // other kinds do nothing.
        switch (kind)
        {
            case 1: if (Dashhits == null)
                {
                    Dashhits = Resources.Load<GameObject>("Dashhits");
                }
                tempVec.x = throwPosition.x;
                tempVec.y = throwPosition.y;
                tempEffect = (GameObject)Object.Instantiate(Dashhits, tempVec, Quaternion.identity);
                Destroy(tempEffect, 5);
                break;
            case 2: if (MfthitGaren == null)
                {
                    MfthitGaren = Resources.Load<GameObject>("MfthitGaren");
                }
                tempVec.x = throwPosition.x;
                tempVec.y = throwPosition.y;
                tempEffect = (GameObject)Object.Instantiate(MfthitGaren, tempVec, Quaternion.identity);
                Destroy(tempEffect, 5);
                break;
            case 3: if (HanbingjianHit == null)
                {
                    HanbingjianHit = Resources.Load<GameObject>("HanBIngjianHit");
                }
                tempVec.x = throwPosition.x;
                tempVec.y = throwPosition.y;
                tempEffect = (GameObject)Object.Instantiate(HanbingjianHit, tempVec, Quaternion.identity);
                Destroy(tempEffect, 5);
                break;
            default: break;
        }
    }

}
