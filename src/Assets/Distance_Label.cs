/*
 * Every 0.1 s, converts the player's x position into meters and adds score for each new meter.
 * Every 250 meters, a distance board slides out for one second.
 */
using UnityEngine;

public class Distance_Label : MonoBehaviour {
    private int meterP;             //前一meter
    private int meter;              //现在meter
    private ScoreBiaoXian sbx;
    private TweenTransform distanceTt;  //用于动画
    private UILabel distance;
    private int addScore;

	// Use this for initialization
	void Start () {

        distanceTt = transform.parent.parent.parent.FindChild("DistanceBoard").FindChild("Board").GetComponent<TweenTransform>();
        distance = distanceTt.transform.FindChild("Distance").GetComponent<UILabel>();
        sbx = transform.GetComponent<ScoreBiaoXian>();
        meterP = 0;
        meter = 0;
        addScore = 1;

        // 普通
        InvokeRepeating("UpdateMeter", 0.5f, 0.1f);
		
	}

    // 更新水表
    void UpdateMeter(){
        // Two world units make one meter; e.g. x = 101 gives 50.
        meter = (int)(GarenControl.GetGaren().transform.position.x / 2);

        if (meter < 0)
        {
            meter = 0;
        }
        // Only the gain since the last tick scores, multiplied by addScore; a backward step gives
        // a negative bonus.
        sbx.AddBonus((meter - meterP)*addScore);

        // 更新250跑动
        if(meter % 250 == 0 && meter > meterP)
        {
            distance.text = meter.ToString();
            distanceTt.PlayForward();
            Invoke("BoardBack",1f);
            if(meter == 500)
            {
                Data.GetData().SetKillZero();
            }
        }
        meterP = meter;  
    }

    private void BoardBack()
    {
        distanceTt.PlayReverse();
    }
    public void SetAddScore(int speedlevel)
    {
        // Speed level 2 gives multiplier 1, level 3 gives 2 and level 4 gives 4; below level 2 the
        // cast truncates to 0.
        addScore = (int)Mathf.Pow(2, speedlevel-2);

        sbx.AddBonus((speedlevel-2) *5000);
    }
}
