/*
 * Runs one of three face-down cards in a pick-one draw. While it is unpicked, the card drifts back
 * and forth. A click spends a draw, then locks and dims the other two cards. It then flips this
 * card, rolls a weighted prize, grants coin, prop, rune and time prizes, and shows the prize
 * sprites. The two unpicked cards are then flipped with TurnOver, which rolls from a uniform pool
 * and grants nothing. The three Card instances share state through each other's public isClick and
 * isTurnOver flags and the common Data object, and AgainCard resets all three for another draw or
 * loads the GameOver scene when no draws remain.
 */
using UnityEngine;
using System.Collections;

public class Card : MonoBehaviour {

    private Data data;
    /// <summary>
    /// Horizontal step of each drift move. ChangePosition only flips its sign, so its size stays at
    /// the 5 set in Start; y works the same way vertically.
    /// </summary>
    private int x; // 抖动距离
    private int y;  // 抖动距离
    /// <summary>
    /// Bound of the drift: a step that would bring local x or y to this value or beyond, in either
    /// sign, is reversed.
    /// </summary>
    private float changeRange; // 抖动幅度
    /// <summary>
    /// Seconds since the last drift move. Starting it at changeTime - 0.5 makes the first move come
    /// about half a second after Start.
    /// </summary>
    private float myTime;
    private float changeTime; // 抖动时间
    /// <summary>
    /// Sign table indexed by Random.Range(0, 2), which returns 0 or 1, to pick a random direction
    /// per axis.
    /// </summary>
    private int[] value;
    private Vector3 positionFrom;
    private Vector3 positionTo;
    private UISprite sprite;
    private UISprite award;
    private UISprite award1;
    private UISprite content;

    private UILabel drawtimes;

    /// <summary>
    /// Card objects found by name in Start; the card running this script is also one of them.
    /// </summary>
    private GameObject card1;
    private GameObject card2;
    private GameObject card3;
   
    /// <summary>
    /// Set when this card or a sibling has been picked: it stops the drift in Update and makes
    /// OnClick do nothing until AgainCard clears it.
    /// </summary>
    [HideInInspector]
    public bool isClick;
    /// <summary>
    /// When set, GetAwardName rolls from GetSameName instead of the weighted GetName; TurnOver sets
    /// it and AgainCard clears it.
    /// </summary>
    [HideInInspector]
    public bool isTurnOver;   //随机到重复卡牌时是否翻开
    /// <summary>
    /// Glow shown on the picked card shortly after its face appears; AgainCard hides it.
    /// </summary>
    private GameObject light;

    /// <summary>
    /// Every UIPlayTween on the shared PlayTween object; AgainCard filters them by target name when
    /// more draws remain.
    /// </summary>
    private UIPlayTween[] playTween;
    private int count;
    public AudioClip turnOverClip;
    public AudioClip getCardClip;
    public AudioClip moveCardClip;
    // Use this for initialization
    void Start () {
        x = 5;
        y = 5;
        changeRange = 10;
        changeTime = 1;
        myTime = changeTime - 0.5f;
        value = new int[2] { -1, 1 };

        count = 0;

        isClick = false;
        isTurnOver = false;

        sprite = GetComponent<UISprite>();
     
        award = transform.FindChild("award").GetComponent<UISprite>();
        award1 = award.transform.FindChild("award1").GetComponent<UISprite>();
        content = transform.FindChild("content").GetComponent<UISprite>();

        // Siblings and shared UI are reached through the grandparent, so each card must sit two
        // levels under a root holding ScoreSign, Card1 to Card3, PlayTween and FullScreen.
        drawtimes = transform.parent.parent.FindChild("ScoreSign").FindChild("Drawtimes").GetComponent<UILabel>();
        card1 = transform.parent.parent.FindChild("Card1").FindChild("card1").gameObject;
        card2 = transform.parent.parent.FindChild("Card2").FindChild("card2").gameObject;
        card3 = transform.parent.parent.FindChild("Card3").FindChild("card3").gameObject;
        playTween = transform.parent.parent.FindChild("PlayTween").GetComponents<UIPlayTween>();
        data = GameObject.FindGameObjectWithTag("Data").GetComponent<Data>();

        drawtimes.text = "x" + data.GetDrawCoins();

        // Prize pools by tier. The first four characters of each name are the category that the
        // draw, grant and display code switch on, and the rest is parsed by position, so new names
        // must keep the same layout.
        awardlevel1 = new string[] { "coinlittle_5", "coinlittle_50", "coinnormal_500" };
        awardlevel2 = new string[] { "coinnormal_1000", "coinmore_3000", "proprevive1", "propprotect1", "propreviveOnce1" };
        awardlevel3 = new string[] { "time1", "time2" };
        awardlevel4 = new string[] { "time5", "proprevive5", "runeFSZJred", "runeNLXHred", "runeJBZJred", "runeNLHFyellow", "runeJSSHyellow", "runeYDSDblue", "runeGZZBblue", "runeFXGDblue" };
        awardlevel5 = new string[] { "coinmore_5000", "coinmore_10000", "runeFSJCbig", "runeJBJCbig", "runeCJCCbig", "coindouble_1", "new_iphone201", "new_mushroom1", "new_pikaqiu1" };

        // Full-screen collider enabled only after a draw has fully played out; AgainCard disables
        // it again first thing.
        fullscreen = transform.parent.parent.FindChild("FullScreen").GetComponent<BoxCollider>();


        light = transform.FindChild("Shinelight").gameObject;
    }
	
	// Update is called once per frame
	void Update () {
        if (!isClick)
            ChangePosition();
	}

    /// <summary>
    /// Runs as a coroutine on click. The isClick check together with disabling this card's collider
    /// keeps a second click from spending another draw.
    /// </summary>
    IEnumerator OnClick()
    {
        if (!isClick)
        {
            PlayUIAudio.PlayUISound(turnOverClip);
            // Stores the card number after the first four characters, e.g. "card2" gives 2.
            PlayerPrefs.SetInt("OnclickCard" , int.Parse(gameObject.name.Substring(4)));
            count = data.GetDrawCoins();
            transform.GetComponent<BoxCollider>().enabled = false;
            isClick = true;
            count--;
            // The draw is charged before the prize is rolled, and the label is refreshed from
            // Data, not from the local count.
            data.SetDrawCoins(-1);
            drawtimes.text = "x" +  data.GetDrawCoins();

            // Marks the two other cards as clicked so they stop drifting and ignore clicks, and
            // shows their CardBlack overlay.
            switch (gameObject.name)
            {
                case "card1":
                    card2.GetComponent<Card>().isClick = true;
                    card2.transform.FindChild("CardBlack").gameObject.SetActive(true);
                    card3.GetComponent<Card>().isClick = true;
                    card3.transform.FindChild("CardBlack").gameObject.SetActive(true);
                    break;
                case "card2":
                    card1.GetComponent<Card>().isClick = true;
                    card1.transform.FindChild("CardBlack").gameObject.SetActive(true);
                    card3.GetComponent<Card>().isClick = true;
                    card3.transform.FindChild("CardBlack").gameObject.SetActive(true);
                    break;
                case "card3":
                    card1.GetComponent<Card>().isClick = true;
                    card1.transform.FindChild("CardBlack").gameObject.SetActive(true);
                    card2.GetComponent<Card>().isClick = true;
                    card2.transform.FindChild("CardBlack").gameObject.SetActive(true);
                    break;
            }
            // Press-in effect: shrink to 0.9 over 0.1 s, then scale back to 1.
            TweenScale.Begin(gameObject, 0.1f, new Vector3(0.9f, 0.9f, 0.9f));
            yield return new WaitForSeconds(0.1f);
            TweenScale.Begin(gameObject, 0.1f, new Vector3(1.0f, 1.0f, 1.0f));


            // First half of the flip: the quaternion (0, √0.5, 0, √0.5) is a 90° turn about Y,
            // which leaves the card edge-on after 0.3 s, just before the face sprites are swapped
            // in below.
            TweenRotation.Begin(gameObject, 0.3f, new Quaternion(0f, Mathf.Sqrt(0.5f), 0f, Mathf.Sqrt(0.5f)));
            yield return new WaitForSeconds(0.3f);
            TweenRotation.Begin(gameObject, 0.3f, new Quaternion(0f, 0f, 0f, 0f));

            // isTurnOver is false here after Start or AgainCard, so the picked card always uses
            // the weighted GetName roll.
            string[] awardsprite = GetAwardName();
            //抽完之后，更新数据

            AddAward(awardsprite);


            sprite.spriteName = "cardface";

            // Icon from category: "coinlittle_50" gives award "coinlittle_", "proprevive1" gives
            // "proprevive", and "runeFSZJred" gives award "Rune_red" with award1 "FSZJ". A new_
            // prize is shown by dropping its last character, like a prop.
            if (awardsprite[0] == "coin")
            {
                int index = awardsprite[1].IndexOf('_');
                award.spriteName = awardsprite[1].Substring(0, index + 1);
                content.spriteName = awardsprite[1];
                award1.gameObject.SetActive(false);
            }
            else if (awardsprite[0] == "prop")
            {
                award.spriteName = awardsprite[1].Substring(0, awardsprite[1].Length - 1);
                content.spriteName = awardsprite[1];
                award1.gameObject.SetActive(false);
            }
            else if (awardsprite[0] == "rune")
            {
                award.spriteName = "Rune_" + awardsprite[1].Substring(8, awardsprite[1].Length - 8);
                award1.spriteName = awardsprite[1].Substring(4, 4);
                content.spriteName = awardsprite[1];
                award1.gameObject.SetActive(true);
            }
            else if (awardsprite[0] == "time")
            {
                award.spriteName = awardsprite[0];
                content.spriteName = awardsprite[1];
                award1.gameObject.SetActive(false);
            }
            else if (awardsprite[0] == "new_")
            {
                award.spriteName = awardsprite[1].Substring(0, awardsprite[1].Length-1);
                content.spriteName = awardsprite[1];
                award1.gameObject.SetActive(false);
            }
            award.transform.gameObject.SetActive(true);
            content.transform.gameObject.SetActive(true);
            // The glow appears 0.3 s after the face, and the other cards flip 0.5 s after that.
            yield return new WaitForSeconds(0.3f);
            light.SetActive(true);
            yield return new WaitForSeconds(0.5f);

            // The sibling flips are started on this card, so they run on this MonoBehaviour even
            // though each one changes the sibling's own flags and sprites.
            switch (gameObject.name)
            {
                case "card1":
                    StartCoroutine(card2.GetComponent<Card>().TurnOver());
                    StartCoroutine(card3.GetComponent<Card>().TurnOver());
                    break;
                case "card2":
                    StartCoroutine(card1.GetComponent<Card>().TurnOver());
                    StartCoroutine(card3.GetComponent<Card>().TurnOver());
                    break;
                case "card3":
                    StartCoroutine(card1.GetComponent<Card>().TurnOver());
                    StartCoroutine(card2.GetComponent<Card>().TurnOver());
                    break;
            }

            // The full-screen collider comes back 1 s later, well after the sibling flips have
            // swapped their faces at 0.3 s.
            yield return new WaitForSeconds(1.0f);
            fullscreen.enabled = true;

        }
    }
    #region  卡片抖动
    /// <summary>
    /// Every changeTime seconds, picks a random sign for each axis and reverses an axis whose step
    /// would reach ±changeRange. It then tweens to the new point over changeTime. Example: local x
    /// = 6 with step +5 gives 11 ≥ 10, so the step becomes -5 and the target x is 1.
    /// </summary>
    private void ChangePosition()
    {
        myTime += Time.deltaTime;
        if (myTime > changeTime)
        {
            positionFrom = transform.localPosition;

            x *= value[Random.Range(0, 2)];
            y *= value[Random.Range(0, 2)];
            if (positionFrom.x + x <= -changeRange || positionFrom.x + x >= changeRange)
            {
                x *= -1;
            }
            if (positionFrom.y + y <= -changeRange || positionFrom.y + y >= changeRange)
            {
                y *= -1;
            }
            // The target z is always 0, whatever the card's local z was.
            positionTo = new Vector3(positionFrom.x + x, positionFrom.y + y, 0);

            TweenPosition.Begin(gameObject, changeTime, positionTo);
            // The delay is zeroed on the TweenPosition component so each move starts at once.
            transform.GetComponent<TweenPosition>().delay = 0f;
            myTime = 0;
        }
    }
    #endregion
    private string[] awardlevel1;
    private string[] awardlevel2;
    private string[] awardlevel3;
    private string[] awardlevel4;
    private string[] awardlevel5;

    /// <summary>
    /// Returns {category, name}, where category is the first four characters, e.g. "time2" gives
    /// {"time", "time2"}. Turned-over cards take GetSameName; otherwise the roll goes to GetName.
    /// </summary>
    private string[] GetAwardName()
    {
        string[] awardsprite = new string[2];
        string awardname = string.Empty;

        //生成随机数决定奖品名称
        int random = UnityEngine.Random.Range(1, 10001);

        if (isTurnOver)
        {
            awardname = GetSameName();

        }
        else
        {
            awardname = GetName(random);
        }

        awardsprite[0] = awardname.Substring(0, 4);
        awardsprite[1] = awardname;
        return awardsprite;
    }

    /// <summary>
    /// Picks one of the five tiers with equal chance, then a name within it with equal chance.
    /// Range(0, 5) yields 0 to 4, so one of the cases always returns.
    /// </summary>
    private string GetSameName()
    {
        int num = 0;
        int id = Random.Range(0, 5);
        switch (id)
        {
            case 0:
                num = Random.Range(0, awardlevel1.Length);
                return awardlevel1[num];
            case 1:
                num = Random.Range(0, awardlevel2.Length);
                return awardlevel2[num];
            case 2:
                num = Random.Range(0, awardlevel3.Length);
                return awardlevel3[num];
            case 3:
                num = Random.Range(0, awardlevel4.Length);
                return awardlevel4[num];
            case 4:
                num = Random.Range(0, awardlevel5.Length);
                return awardlevel5[num];
        }
        return string.Empty;
    }

    /// <summary>
    /// Grants the prize by parsing its name by position. For coins, the number after '_' is added,
    /// except 1, which doubles "Player Coins": "coindouble_1" doubles the balance while
    /// "coinlittle_5" adds 5. A new_ name matches no branch.
    /// </summary>
    private void AddAward(string[] awardname)
    {
        int num = 0;
        string prop = string.Empty;
        if (awardname[0] == "coin")
        {           
            int index = awardname[1].IndexOf('_');
            num = int.Parse(awardname[1].Substring(index+1));
            if (num == 1)
            {
                PlayerPrefs.SetInt("Player Coins", PlayerPrefs.GetInt("Player Coins") * 2);
            }
            else
            {
                PlayerPrefs.SetInt("Player Coins", PlayerPrefs.GetInt("Player Coins") + num);
            }
        }
        else if (awardname[0] == "prop")
        {
            // For "propreviveOnce1" (length 15) this takes the 10 characters from index 4,
            // "reviveOnce", and the count is the last character, 1; only one trailing digit is
            // read.
            prop = awardname[1].Substring(4, awardname[1].Length - 5);
            num = int.Parse(awardname[1].Substring(awardname[1].Length - 1, 1));
            // These two keys are set to 1 rather than added to, so the stored value stays 1
            // however many are won.
            if (prop == "protect" || prop =="reviveOnce")
            {
                PlayerPrefs.SetInt(prop, 1);
            }
            else
            {
                PlayerPrefs.SetInt(prop, PlayerPrefs.GetInt(prop) + num);
            }
        }
        else if (awardname[0] == "rune")
        {
            // The four characters after "rune", e.g. "FSZJ" from "runeFSZJred", form the
            // PlayerPrefs key counted up by one; the suffix after them is only used for the award
            // sprite.
            prop = awardname[1].Substring(4, 4);
            PlayerPrefs.SetInt(prop, PlayerPrefs.GetInt(prop) + 1);
        }
        else if (awardname[0] == "time")
        {
            // Draws won are the single digit after "time", so "time5" gives 5; the label is
            // refreshed because the count changes during the draw.
            num = int.Parse(awardname[1].Substring(4, 1));
            data.SetDrawCoins(num);
            drawtimes.text = "x" + data.GetDrawCoins();
        }
    }

    /// <summary>
    /// Maps the 1..10000 roll to a tier: 1-6000 tier 1 (60%), 6001-8500 tier 2 (25%), 8501-9500
    /// tier 3 (10%), 9501-9999 tier 4 (499 in 10000), and only 10000 tier 5 (1 in 10000). Within a
    /// tier each name is equally likely.
    /// </summary>
    private string GetName(int random)
    {
        int num = 0;
        if (random < 6001)
        {  
            num = UnityEngine.Random.Range(0, awardlevel1.Length);
            return awardlevel1[num];
        }
        else if (random < 8501)
        {
            num = UnityEngine.Random.Range(0, awardlevel2.Length);
            return awardlevel2[num];
        }
        else if (random < 9501)
        {
            num = UnityEngine.Random.Range(0, awardlevel3.Length);
            return awardlevel3[num];
        }
        else if (random < 10000)
        {
            num = UnityEngine.Random.Range(0, awardlevel4.Length);
            return awardlevel4[num];
        }
        else
        {
            num = UnityEngine.Random.Range(0, awardlevel5.Length);
            return awardlevel5[num];
        }
    }

    /// <summary>
    /// Reveals a card that was not picked. It sets isTurnOver first so GetAwardName uses the
    /// uniform GetSameName, flips like OnClick and shows the sprites, but never calls AddAward, so
    /// nothing is granted.
    /// </summary>
    public IEnumerator TurnOver()
    {
        PlayUIAudio.PlayUISound(turnOverClip);
        isTurnOver = true;
        TweenRotation.Begin(gameObject, 0.3f, new Quaternion(0f, Mathf.Sqrt(0.5f), 0f, Mathf.Sqrt(0.5f)));
        yield return new WaitForSeconds(0.3f);
        TweenRotation.Begin(gameObject, 0.3f, new Quaternion(0f, 0f, 0f, 0f));
        string[] awardsprite = GetAwardName();

        sprite.spriteName = "cardface";

        // Same category-to-sprite mapping as in OnClick.
        if (awardsprite[0] == "coin")
        {
            int index = awardsprite[1].IndexOf('_');
            award.spriteName = awardsprite[1].Substring(0, index + 1);
            content.spriteName = awardsprite[1];
            award1.gameObject.SetActive(false);
        }
        else if (awardsprite[0] == "prop")
        {
            award.spriteName = awardsprite[1].Substring(0, awardsprite[1].Length - 1);
            content.spriteName = awardsprite[1];
            award1.gameObject.SetActive(false);
        }
        else if (awardsprite[0] == "rune")
        {
            award.spriteName = "Rune_" + awardsprite[1].Substring(8, awardsprite[1].Length - 8);
            award1.spriteName = awardsprite[1].Substring(4, 4);
            content.spriteName = awardsprite[1];
            award1.gameObject.SetActive(true);
        }
        else if (awardsprite[0] == "time")
        {
            award.spriteName = awardsprite[0];
            content.spriteName = awardsprite[1];
            award1.gameObject.SetActive(false);
        }
        else if (awardsprite[0] == "new_")
        {
            award.spriteName = awardsprite[1].Substring(0, awardsprite[1].Length - 1);
            content.spriteName = awardsprite[1];
            award1.gameObject.SetActive(false);
        }
        award.transform.gameObject.SetActive(true);
        content.transform.gameObject.SetActive(true);
    }

    #region 再来一局
    private BoxCollider fullscreen;
    /// <summary>
    /// Starts the next round. With draws left, it plays the Card1 to Card3 tweens and waits 0.5 s.
    /// It then resets sprites, overlays, flags and prize icons on all three cards and plays the
    /// same tweens again. With none left, it plays every tween, fades the Black overlay and loads
    /// the GameOver scene.
    /// </summary>
    public IEnumerator AgainCard()
    {
        fullscreen.enabled = false;
        light.SetActive(false);
        
        count = data.GetDrawCoins();
        if (count > 0)
        {
            // Only tweens whose target is named Card1, Card2 or Card3 play in this branch; the
            // other branch plays them all.
            foreach (var pt in playTween)
            {
                string ptName = pt.tweenTarget.name;
                if (ptName == "Card1" || ptName == "Card2" || ptName == "Card3")
                {
                    PlayUIAudio.PlayUISound(moveCardClip);
                    pt.Play(true);
                }
            }
            PlayUIAudio.PlayUISound(moveCardClip);
            yield return new WaitForSeconds(0.1f);
            PlayUIAudio.PlayUISound(moveCardClip);
            yield return new WaitForSeconds(0.1f);
            PlayUIAudio.PlayUISound(moveCardClip);
            yield return new WaitForSeconds(0.3f);
            card1.GetComponent<UISprite>().spriteName = "bluecard";
            card2.GetComponent<UISprite>().spriteName = "redcard";
            card3.GetComponent<UISprite>().spriteName = "yellowcard";
            card1.transform.FindChild("CardBlack").gameObject.SetActive(false);
            card2.transform.FindChild("CardBlack").gameObject.SetActive(false);
            card3.transform.FindChild("CardBlack").gameObject.SetActive(false);
            // Clearing isClick resumes drift and accepts clicks again; clearing isTurnOver makes
            // the next pick use the weighted roll.
            card1.GetComponent<Card>().isClick = false;
            card2.GetComponent<Card>().isClick = false;
            card3.GetComponent<Card>().isClick = false;
            card1.GetComponent<Card>().isTurnOver = false;
            card2.GetComponent<Card>().isTurnOver = false;
            card3.GetComponent<Card>().isTurnOver = false;
            card1.transform.FindChild("award").gameObject.SetActive(false);
            card1.transform.FindChild("content").gameObject.SetActive(false);
            card2.transform.FindChild("award").gameObject.SetActive(false);
            card2.transform.FindChild("content").gameObject.SetActive(false);
            card3.transform.FindChild("award").gameObject.SetActive(false);
            card3.transform.FindChild("content").gameObject.SetActive(false);
          
            foreach (var pt in playTween)
            {
                string ptName = pt.tweenTarget.name;

                if (ptName == "Card1" || ptName == "Card2" || ptName == "Card3")
                {                    
                    PlayUIAudio.PlayUISound(getCardClip);
                    pt.Play(true);
                }
            }
        }
        else
        {
            foreach (var pt in playTween)
            {
                pt.Play(true);
            }
            PlayUIAudio.PlayUISound(moveCardClip);
            yield return new WaitForSeconds(0.1f);
            PlayUIAudio.PlayUISound(moveCardClip);
            yield return new WaitForSeconds(0.1f);
            PlayUIAudio.PlayUISound(moveCardClip);
            // Stops this card's drift while the exit plays.
            isClick = true;
            yield return new WaitForSeconds(0.3f);           
            transform.parent.parent.FindChild("Black").GetComponent<TweenAlpha>().PlayForward();
            yield return new WaitForSeconds(0.2f);        
            Application.LoadLevel("GameOver");
        }
        // Re-enables the collider that OnClick turned off; in the no-draws branch this runs after
        // LoadLevel has been called.
        transform.GetComponent<BoxCollider>().enabled = true;
    }       
     #endregion

}
