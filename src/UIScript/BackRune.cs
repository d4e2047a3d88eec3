/*
 * Close button for the rune message: plays a sound, stores "null" as the clicked rune button, and
 * hides the sibling message panel.
 */
using UnityEngine;

public class BackRune : MonoBehaviour {
    /// <summary>
    /// 关闭按钮声音
    /// </summary>
    public AudioClip closeClip;

    GameObject runeMessage;

    void Start()
    {
        runeMessage = transform.parent.FindChild("BottomRuneMessage").gameObject;
    }

  void OnClick()
    {
        PlayUIAudio.PlayUISound(closeClip);

        PlayerPrefs.SetString("RuneOnClickButton", "null");

        runeMessage.SetActive(false);
       
    }
}
