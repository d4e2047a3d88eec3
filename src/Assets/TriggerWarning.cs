/*
 * Trigger returns true only on its first call after Start; every later call returns false.
 */
using UnityEngine;

public class TriggerWarning : MonoBehaviour {

    // 触发一个障碍物警告
    private bool isWarning;
    // Use this for initialization
    void Start() {
        
        isWarning = true;
    }

    public bool Trigger()
    {

        if (isWarning)
        {

            isWarning = false;
            return true;
        }

        return false;

    }
}
