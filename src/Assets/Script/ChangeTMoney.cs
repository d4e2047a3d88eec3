/*
 * Counts the round's coins into the saved player total: after game over it waits 0.7 seconds, then
 * shifts coins from single to all each frame.
 */
using UnityEngine;

public class ChangeTMoney : MonoBehaviour {

	// Use this for initialization
    public UILabel label;
    private int single;
    private int all;
    private bool flag = false;
    private Data data;
	void Start () {
        data = Data.GetData();
        single = data.GetCoins();
        all = PlayerPrefs.GetInt("Player Coins");

        if (data.GetGameOver())
        {
            Invoke("ChangeFlag", 0.7f);
        }
	}
	
	// Update is called once per frame
	void Update () {
        if (flag)
        {
            ChangeLabel();
        }
		
	}

    void ChangeLabel()
    {
        // It moves ten at a time while ten remain, then one at a time, so 23 takes two tens and
        // three ones.
        if (single - 10 >= 0)
        {
            single -= 10;
            all += 10;
            label.text = all + string.Empty;
        }
        else if (single - 1 >= 0)
        {
            --single;
            ++all;
            label.text = all + string.Empty;
        }
        // If single starts at zero, the first frame saves the unchanged total.
        if (single == 0)
        {
            flag = false;
            PlayerPrefs.SetInt("Player Coins", all);
        }

    }

    void ChangeFlag()
    {
        this.flag = true;
    }
}
