/*
 * Holds the Q-button cooldown object last passed to SetQButton.
 */
using UnityEngine;

//设置中所选一侧的Q按钮冷却
public class CancelButtonCD : MonoBehaviour
{
    public GameObject qButtonCD;

    public void SetQButton(GameObject cd)
    {
        qButtonCD = cd;
    }
}
