/*
 * Shows the sprite for Data's death cause and toggles a child window's position tween every four
 * seconds.
 */
using UnityEngine;

public class GarenPhoto : MonoBehaviour {
    private Transform win;
    private TweenPosition window;
    private bool IsForward;
    private UISprite deathname;
    private Data data;
	// Use this for initialization
	void Start () {
        window = transform.FindChild("window").GetComponent<TweenPosition>();
        deathname = this.GetComponent<UISprite>();
        data = Data.GetData();
        win = window.transform;
        // Starting false makes the first ChangeWindow call play forward.
        IsForward = false;
        DeathBy();
        // A zero delay means the window opens at once, closes at 4 seconds and opens again at 8.
        InvokeRepeating("ChangeWindow", 0f, 4f);
	}

    private void ChangeWindow()
    {
        if (IsForward == true)
        {
            // Scale is zeroed before the reverse tween plays, so the window is hidden at once.
            win.localScale = new Vector3(0f, 0f, 0f);
            window.PlayReverse();
            IsForward = false;
        }
        else
        {
            win.localScale = new Vector3(1f, 1f, 1f);
            window.PlayForward();
            IsForward = true;
        }
    }


    private void DeathBy()
    {
        // Each known cause maps to its own sprite name, and NDL maps to ByArrow.
        string deathby = data.GetDeathBy();
        if (deathby == "ByFall")
        {
            deathname.spriteName = "ByFall";
        }
        else if (deathby == "NDL")
        {
            deathname.spriteName = "ByArrow";
        }
        else if (deathby == "Bomb")
        {
            deathname.spriteName = "ByBomb";
        }
        else if (deathby == "zidan")
        {
            deathname.spriteName = "ByJinx";
        }
        else if (deathby == "Lee")
        {
            deathname.spriteName = "ByLee";
        }
        else if (deathby == "NewMalphite")
        {
            deathname.spriteName = "ByMalphite";
        }
        else if (deathby == "Mushroom_new")
        {
            deathname.spriteName = "ByMushroom";
        }
        else
        {
            deathname.spriteName = "ByXBOthers";
        }
    }
}
