/*
 * Handles Garen's animation events: both set isStart and hand control back through GarenControl's
 * singleton, and HadRevive first sets the speed from lastspeedLevel.
 */
using UnityEngine;

//Garen的动画事件
public class GarenAnimationEvent : MonoBehaviour
{
    //开场舞蹈结束，开始跑
    void Go()
    {
        GetComponent<Animator>().SetBool("isStart", true);
        GarenControl.GetGarenControl().RecoverControl();
    }

    //复活特效结束，按上次的速度继续跑
    public void HadRevive()
    {
        GarenControl control = GarenControl.GetGarenControl();
        GetComponent<Animator>().SetBool("isStart", true);
        control.ChangeVelocityX(control.lastspeedLevel);
        control.RecoverControl();
    }
}
