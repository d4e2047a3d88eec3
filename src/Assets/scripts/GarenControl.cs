/*
 * Drives the player character in a side-scrolling runner. Each frame it feeds the Animator, reads
 * keyboard input, drains energy, triggers death and adds passive coins to an on-screen label.
 * Collisions and triggers pass through a tag switch and then a name switch. Hazards and pickups
 * arrive as integer codes from Collisionable.Impact or Steped, and DamageHandle splits them into
 * hits (below 100), coin amounts (100 to 999) and power-ups (1001 to 1008); hits go on to BeHit
 * and the Injury coroutine. Horizontal speed is a level from 0 to 7 that indexes the speeds and
 * gravitys tables, and ChangeVelocityX applies a level. On death, the Death coroutine stores the
 * run's results in Data and then either revives the player automatically, opens a revive menu or
 * loads an end scene.
 */
using UnityEngine;
using System;
using System.Collections;
using System.Collections.Generic;

/// <summary>
/// Lives on the object tagged Player. Other scripts reach it through the static GetGaren and
/// GetGarenControl accessors. Start must run before Update, because Update and the collision
/// handlers use the animator, UI and effect references that Start looks up.
/// </summary>
public class GarenControl : MonoBehaviour
{
    /// <summary>
    /// Energy bar. Energy reaching about zero kills the player. Update looks it up again whenever
    /// it is null.
    /// </summary>
    public FeverBar fever { get; set; }
    public Animator anim { get; set; }
    /// <summary>
    /// Index into speeds and gravitys. ChangeVelocityX is where it is set and clamped to at most 7.
    /// </summary>
    public int speedLevel { get; set; }
    /// <summary>
    /// Counts SpeedAdd pickups, capped at 7. SlowOver returns to this level after a slow hit, so
    /// the player ends up at the highest level reached, not the level held before the hit.
    /// </summary>
    public int lastspeedLevel { get; set; }
    /// <summary>
    /// While true, handle ignores the jump and rush buttons. OutControl, BeCatch and CheckVelocity
    /// set it. RecoverControl, BeFree and CheckVelocity clear it.
    /// </summary>
    public bool isOutControl { get; set; }
    /// <summary>
    /// Set by the 1007 pickup, cleared by ChangeisDouble after 5 + UpLevelB seconds, and cancelled
    /// on death.
    /// </summary>
    public bool isDouble { get; set; }
    public float fw_speed { get; set; }
    public Garen_Audio garenAudio { get; set; }
    /// <summary>
    /// Input scheme. Modes 0 and 3 use the jump and rush controls, and mode 2 throws the held
    /// weapon. The axe, knife and playOut triggers switch between them.
    /// </summary>
    public int gameMode { get; set; }

    /// <summary>
    /// Effect spawned beside the player on each coin pickup.
    /// </summary>
    public GameObject money_2;         //金币
    public GameObject money_Energy;    //能量
    public GameObject money_Mege;      //磁铁
    public GameObject money_shied;     //防护盾
    public GameObject heart_free;      //心个
    public GameObject Lucky_token;     //幸运币
    public GameObject mapBegin;        //起始台
    public GameObject sword;           //剑

    /// <summary>
    /// Cached by GetGaren on first call and returned unchanged after that.
    /// </summary>
    public static GameObject GAREN;
    public static GarenControl GARENCONTROL;

    /// <summary>
    /// Opaque white. It restores the sprites after an injury flash.
    /// </summary>
    public static Color N_Color = new Color(1, 1, 1, 1.0f);
    public static Color B_Color = new Color(1, 1, 1, 0.8f);
    /// <summary>
    /// White at 40% alpha. ChangeColor applies it to make the player translucent while isInjury is
    /// true.
    /// </summary>
    public static Color I_Color = new Color(1, 1, 1, 0.4f);

    private UILabel coinLab;              //加程序界面的金币

    private float outControlTime = 0.5f;      //跳起时间
    private Animator cAnim;           //摄像机动画
    private CameraControl cameraControl;
    private Uni2DSprite uni2d;
    public bool isInjury;            

    /// <summary>
    /// Horizontal speed per level. It has 8 entries so that levels 0 to 7 are all valid indices.
    /// Entry 0 is zero, so level 0 stops the player. It is static and rebuilt by SetFW on every
    /// Start.
    /// </summary>
    public static float[] speeds; //加速度数组
    /// <summary>
    /// Gravity scale per level, in the same order as speeds. ChangeVelocityX copies the entry into
    /// gravity.
    /// </summary>
    private float[] gravitys;         //重力

    /// <summary>
    /// Vertical velocity held constant while the Revolve animation state plays.
    /// </summary>
    private float upSpeed;//加程序后跳时垂直速度
    /// <summary>
    /// Coin total for this run. It is shown on coinLab and written to Data on death.
    /// </summary>
    private int CoinGet;        //吃到的金币
    private GameObject attackRange;


    private bool isMagnet;       //是否处于磁铁状态
    /// <summary>
    /// Accumulates frame time so that the fall and energy checks in Update run about every 0.1 s
    /// instead of every frame.
    /// </summary>
    private float bitTime;//磁铁检测间隔

    /// <summary>
    /// Multiplier from horizontal speed to Animator speed. At 14.7 units/s it gives 14.7 × 0.068 ≈
    /// 1.0, the normal playback rate.
    /// </summary>
    private float animSpeed = 0.068f;         //动画播放速度
    private float timeBP = 25;                        //影响BP的间隔时间

    /// <summary>
    /// One-hit protection. Injury uses it up in place of knockback and energy loss.
    /// </summary>
    private bool shield;                              //防护盾状态

    private Data data;
    private ColorCorrectionCurves colorEffect;//颜色修改组件

    /// <summary>
    /// Hook object set by BeCatch and cleared by BeFree. While it is set, FixedUpdate pins the
    /// player's x to it.
    /// </summary>
    private GameObject hook;     //挂钩
    private float speedX = 0;
    /// <summary>
    /// Every sprite under the Garen child. ChangeColor tints all of them together.
    /// </summary>
    private SpriteRenderer[] sprites;//主角Garen的所有spriteRenderer

    public GameObject axe;
    public GameObject knife;
    public bool isAxe;
    public bool isDeath;
    public bool isOver;
    private bool isSlow;
    private BoxCollider jump_boxColl;
    private BoxCollider jump_boxCollL;
    private ScoreBiaoXian sco;
    /// <summary>
    /// Score points per ordinary coin (point) and per big coin (pointTen), passed to
    /// ScoreBiaoXian.CountScoreCoin.
    /// </summary>
    private int point;
    private int pointTen;
    private Animator noMana;
    private Animator dizzy;
    private Animator screenhurt;

    /// <summary>
    /// Gravity scale that handle applies every frame outside Revolve. ChangeVelocityX sets it from
    /// gravitys.
    /// </summary>
    public float gravity;

    //粒子效果与速度提示
    public GameObject garenSmoke;

    private UniqueButton unique;

    private GameObject speedline;
    private GameObject particleSD;
    private GameObject particleMega;
    private PropTime megatime;
    private PropTime doubletime;
    private TweenAlpha sdtime;

    /// <summary>
    /// When true, Update grants Redata.GZZB coins every 3 seconds.
    /// </summary>
    public bool IsStartRun;
    private float TempCoinTime = 0;
    private int CoinUp;

    private ResetData Redata;
    private ResurgenceTime resTime;

    //各种记录
    private int CoinJ;
    private int CoinM;
    private Distance_Label disLabel;
    /// <summary>
    /// Upgrade levels. They lengthen the magnet and double durations and raise the energy and
    /// big-coin amounts used in DamageHandle.
    /// </summary>
    private int UpLevelM;
    private int UpLevelD;
    private int UpLevelR;
    private int UpLevelB;

    //=================================以下为方法=============================================
    void Start()
    {
        // Upgrade and doubling values are read once per scene start. Changes to PlayerPrefs during
        // a run are not picked up.
        UpLevelM = PlayerPrefs.GetInt("magnetUp");
        UpLevelD = PlayerPrefs.GetInt("doubleScoreUp");
        UpLevelR = PlayerPrefs.GetInt("energyUp");
        UpLevelB = PlayerPrefs.GetInt("bigCoinUp");
        CoinJ = PlayerPrefs.GetInt("CoinStoreDoubleCoin");
        CoinM = PlayerPrefs.GetInt("doubleCoin");
        Redata = GameObject.FindGameObjectWithTag("MainCamera").transform.parent.GetComponent<ResetData>();
        sco = ScoreBiaoXian.GetScoreBiaoXian();
        // Input starts disabled. CheckVelocity grants control once the player stands on a Map
        // collider at or above its level's speed.
        isOutControl = true;
        isDeath = false;
        point = 1;
        pointTen = 10;
        data = Data.GetData();
        anim = this.transform.FindChild("Garen").GetComponent<Animator>();
        //影响摄像机
        cAnim = GameObject.FindGameObjectWithTag("MainCamera").GetComponent<Animator>();
        cameraControl = GameObject.FindGameObjectWithTag("MainCamera").GetComponent<CameraControl>();
        uni2d = this.gameObject.GetComponent<Uni2DSprite>();
        // SetFW must fill speeds before any call to ChangeVelocityX or CheckVelocity indexes it.
        SetFW();//设置Garen的速度与跳起速度
        gravity = 10f;//设置garen的重力
        gravitys = new float[] { 10, 10, 10, 11, 12, 13, 14, 15 };//设置对应等级的重力

        // Only the level is set here, not the velocity. CheckVelocity later pushes the body toward
        // speeds[2] while it is grounded.
        speedLevel = 2;
        lastspeedLevel = 2;
        isInjury = false;//garen是否处于受击状态
        attackRange = this.transform.FindChild("Garen").FindChild("AttackRange").gameObject;
        // UI references are found through fixed child names under the UI_Root tag. Renaming any of
        // these children breaks the lookup that follows it.
        coinLab = GameObject.FindGameObjectWithTag("UI_Root").transform.FindChild("PlayMenu").FindChild("Coin_Label").gameObject.GetComponent<UILabel>();
        fever = GameObject.FindGameObjectWithTag("UI_Root").transform.FindChild("PlayMenu").FindChild("PowerBar").FindChild("FeverBar").gameObject.GetComponent<FeverBar>();
        shield = false;
        garenAudio = this.GetComponent<Garen_Audio>();
        colorEffect = GameObject.FindGameObjectWithTag("MainCamera").GetComponent<ColorCorrectionCurves>();
        jump_boxColl = GameObject.FindGameObjectWithTag("UI_Root").transform.
            FindChild("PlayMenu").FindChild("JumpButton").GetComponent<BoxCollider>();
        jump_boxCollL = GameObject.FindGameObjectWithTag("UI_Root").transform.
        FindChild("PlayMenu").FindChild("JumpButtonL").GetComponent<BoxCollider>();

        sprites = this.transform.FindChild("Garen").GetComponentsInChildren<SpriteRenderer>();
        noMana = this.transform.FindChild("Effect").FindChild("Nomana").GetComponent<Animator>();
        dizzy = this.transform.FindChild("Effect").FindChild("Dizzy").GetComponent<Animator>();
        screenhurt = GameObject.FindGameObjectWithTag("UI_Root").transform.FindChild("Screenhurt").GetComponent<Animator>();
        unique = GameObject.FindGameObjectWithTag("UI_Root").transform.FindChild("PlayMenu").transform.FindChild("BarButton").GetComponent<UniqueButton>();
        speedline = this.transform.FindChild("Effect").FindChild("Speedline").gameObject;
        megatime = GameObject.FindGameObjectWithTag("UI_Root").transform.FindChild("PlayMenu").transform.FindChild("Megatime").FindChild("proptime").GetComponent<PropTime>();
        doubletime = GameObject.FindGameObjectWithTag("UI_Root").transform.FindChild("PlayMenu").transform.FindChild("Doubletime").FindChild("proptime").GetComponent<PropTime>();
        sdtime = GameObject.FindGameObjectWithTag("UI_Root").transform.FindChild("PlayMenu").transform.FindChild("Sdtime").GetComponent<TweenAlpha>();
        resTime = GameObject.FindGameObjectWithTag("UI_Root").transform.FindChild("Resurgence").FindChild("ResurgenceBG").FindChild("ResurgenceTime").GetComponent<ResurgenceTime>();
        disLabel = GameObject.FindGameObjectWithTag("UI_Root").transform.FindChild("PlayMenu").transform.FindChild("ScoreLabel").FindChild("Score_Label").transform.GetComponent<Distance_Label>();
    }
    //设置Garen的速度与跳起速度
    private void SetFW()
    {
        ResetData resetData = GameObject.FindGameObjectWithTag("MainCamera").transform.parent.GetComponent<ResetData>();
        // Each level from 1 up adds the same YDSD() offset to a fixed base. For example, if YDSD()
        // returned 2, level 2 would be 17 and level 7 would be 32, while level 0 stays 0.
        speeds = new float[] { 0, 6 + resetData.YDSD(), 15 + resetData.YDSD(), 18 + resetData.YDSD(), 21 + resetData.YDSD(), 24 + resetData.YDSD(), 27 + resetData.YDSD(), 30 + resetData.YDSD() };
        // The base vertical speed for Revolve is 5, plus the FXGD() bonus.
        upSpeed = 5 + resetData.FXGD();
    }
    //获得当前主角
    public static GameObject GetGaren()
    {
        // Found by tag only on the first call. Later calls return the cached object.
        if (GAREN == null)
        {
            GAREN = GameObject.FindGameObjectWithTag("Player");
        }
        return GAREN;
    }
    //获得当前主角控制器
    public static GarenControl GetGarenControl()
    {
        if (GARENCONTROL == null)
        {
            GARENCONTROL = GameObject.FindGameObjectWithTag("Player").GetComponent<GarenControl>();
        }
        return GARENCONTROL;
    }
    // Update is called once per frame
    void Update()
    {
        // Recovers the energy bar reference if Start ran before the bar existed or the bar was
        // replaced.
        if (fever == null)
        {
            fever = GameObject.FindGameObjectWithTag("UI_Root").transform.FindChild("PlayMenu").FindChild("PowerBar").FindChild("FeverBar").gameObject.GetComponent<FeverBar>();
        }
        if (!isDeath)
        {
            // PreData runs before handle, so the Animator sees this frame's velocity and energy
            // before the state checks in handle.
            PreData();
            handle();
            bitTime += Time.deltaTime;
            // Fall and energy checks start only after the animator's isStart flag is set, and then
            // run about every 0.1 s.
            if (anim.GetBool("isStart") && bitTime >= 0.1f)
            {
                // Below y = -15, each check drains 1 energy and records ByFall as the cause of
                // death, so a long fall can empty the bar and trigger the test below.
                if (this.transform.position.y < -15 && !isDeath)
                {
                    fever.SubEnergy(1);
                    data.SetDeathBy("ByFall");
                }
                if (fever.getValue() <= 0.01 && !isDeath)
                {
                    // Death sets isDeath before its first yield, and StartCoroutine runs a
                    // coroutine up to its first yield straight away. So isDeath is true on return,
                    // and this branch cannot start a second Death.
                    ToDeath();
                }
                bitTime = 0;
            }
            if (isMagnet)
            {
                Magnet();
            }
        }
        else
        {
            // Once dead, handle stops running, so gravity is forced back to 10 here.
            if (this.rigidbody2D.gravityScale != 10)
            {
                this.rigidbody2D.gravityScale = 10;
            }
        }
        //金币叠加
        if (IsStartRun)
        {
            TempCoinTime += Time.deltaTime;
            // Every 3 seconds, GZZB coins are added. With GZZB = 2, nine seconds of running adds
            // 6. The label only pulses when GZZB is nonzero.
            if (TempCoinTime >= 3)
            {
                CoinGet += Redata.GZZB;
                coinLab.text = CoinGet.ToString();
                if (Redata.GZZB != 0)
                {
                    TweenScale.Begin(coinLab.gameObject, 0.05f, new Vector3(1.3f, 1.3f, 1f));
                    Invoke("CoinLabelChangeScale", 0.05f);
                }
                TempCoinTime = 0;
            }
        }
    }
    //金币恢复大小
    private void CoinLabelChangeScale()
    {
        // Runs 0.05 s after each 1.3× pulse and tweens the coin label back to normal size.
        TweenScale.Begin(coinLab.gameObject, 0.05f, new Vector3(1, 1, 1));
    }
    void FixedUpdate()
    {
        if (hook != null)
        {
            // Snaps x to the hook only when the gap exceeds 0.03 units. Vertical motion stays free
            // while hooked.
            if (hook.transform.position.x - this.transform.position.x > 0.03 ||
                hook.transform.position.x - this.transform.position.x < -0.03)
            {
                this.transform.position = new Vector3(hook.transform.position.x, this.transform.position.y, this.transform.position.z);//保持人物位置不变
            }
        }
        AnimSpeed();
    }
    //改变动画播放速度
    private void AnimSpeed()
    {
        // Uses the absolute horizontal speed, so moving backwards animates as fast as moving
        // forwards. At 30 units/s the Animator speed is 30 × 0.068 = 2.04.
        speedX = this.rigidbody2D.velocity.x;
        if (speedX < 0)
        {
            speedX *= -1;
        }
        else if (speedX == 0)
        {
            // A stationary body uses 14.7 in place of 0, which keeps the idle animation near
            // normal speed instead of frozen.
            speedX = 14.7f;
        }
        anim.speed = speedX * animSpeed;

    }
    //传递数据给动画
    private void PreData()
    {
        // The int cast truncates toward zero, so a vertical speed of -0.9 reads as 0. The Zack
        // springboards, which test Y_Speed < 0, only react while the player falls at 1 unit/s or
        // faster.
        anim.SetInteger("Y_Speed", (int)rigidbody2D.velocity.y);
        anim.SetFloat("energy", fever.getValue());
        noMana.SetFloat("energy", fever.getValue());
    }
    //主角死亡
    public void ToDeath()
    {
        StartCoroutine(Death());
    }
    //处理输入
    private void handle()
    {
        // While Revolve plays, gravity is switched off and vertical velocity is held at upSpeed,
        // so the player rises steadily. Passive energy gain is paused until the state ends.
        if (anim.GetCurrentAnimatorStateInfo(0).IsName("Revolve"))
        {
            this.rigidbody2D.gravityScale = 0;
            this.rigidbody2D.velocity = new Vector2(this.rigidbody2D.velocity.x, upSpeed);
            fever.AutoAdd(false);
        }
        else
        {
            this.rigidbody2D.gravityScale = gravity;
            fever.AutoAdd(true);
        }
        //控制输入（PC端的输入)
        if (!isOutControl)
        {
            // Holding Rush sets isDown_Q. Jump plays Jump_1 or Jump_2 directly according to
            // jump_Times, so a third press before landing does nothing. Resetting land clears a
            // pending landing trigger so it cannot fire into the new jump.
            if (gameMode == 0 || gameMode == 3)
            {
                if (Input.GetButtonDown("Rush"))
                {
                    anim.SetBool("isDown_Q", true);
                }
                if (Input.GetButtonUp("Rush"))
                {
                    anim.SetBool("isDown_Q", false);
                }
                if (Input.GetButtonDown("Jump"))
                {
                    if (anim.GetInteger("jump_Times") == 0)
                    {
                        anim.Play("Jump_1");
                        anim.ResetTrigger("land");
                    }
                    else if (anim.GetInteger("jump_Times") == 1)
                    {
                        anim.Play("Jump_2");
                        anim.ResetTrigger("land");
                    }
                }
            }
            else if (gameMode == 2)
            {
                if (Input.GetButtonDown("Jump"))
                {
                    // Mode 2 sends the same down_J trigger for the first and second jump. At two
                    // or more jumps the press is ignored.
                    if (anim.GetInteger("jump_Times") == 0)
                    {
                        anim.SetTrigger("down_J");
                    }
                    else if (anim.GetInteger("jump_Times") == 1)
                    {
                        anim.SetTrigger("down_J");
                    }
                }
                if (Input.GetButtonDown("Rush"))
                {
                    // The axe is thrown in an arc at 55 right and 35 up, spinning at -720°/s, and
                    // is destroyed after 3 s. Its sound follows the SoundButton preference, where
                    // 0 means silent.
                    if (isAxe)
                    {
                        Vector3 pos = this.gameObject.transform.position;
                        GameObject axeObj = Instantiate(axe, pos, this.transform.rotation) as GameObject;
                        if (PlayerPrefs.GetInt("SoundButton") == 0)
                        {
                            axeObj.GetComponent<AudioSource>().Stop();
                        }
                        else
                        {
                            axeObj.GetComponent<AudioSource>().Play();
                        }
                        axeObj.rigidbody2D.gravityScale = 10f;
                        axeObj.rigidbody2D.velocity = Vector2.right * 55 + Vector2.up * 35;
                        axeObj.rigidbody2D.angularVelocity = -720;
                        Destroy(axeObj, 3);
                    }
                    else
                    {
                        // The knife flies level at 55 units/s and is destroyed after 1 s.
                        Vector3 pos_knife = this.gameObject.transform.position;
                        GameObject knifeObj = Instantiate(knife, pos_knife, this.transform.rotation) as GameObject;
                        knifeObj.rigidbody2D.velocity = Vector2.right * 55;
                        Destroy(knifeObj, 1);
                    }
                }
                if (Input.GetButtonUp("Rush"))
                {
                    anim.SetBool("isDown_Q", false);
                }
            }
        }
        //尝试更改速度
        if (Input.GetKeyDown(KeyCode.W) || Input.GetKeyDown(KeyCode.UpArrow))
        {
            rigidbody2D.AddForce(new Vector2(0, 500));
        }
        if (Input.GetKeyDown(KeyCode.A) || Input.GetKeyDown(KeyCode.LeftArrow))
        {
            rigidbody2D.AddForce(new Vector2(-100, 0));
        }
        if (Input.GetKeyDown(KeyCode.S) || Input.GetKeyDown(KeyCode.DownArrow))
        {
            rigidbody2D.AddForce(new Vector2(0, -100));
        }
        if (Input.GetKeyDown(KeyCode.D) || Input.GetKeyDown(KeyCode.RightArrow))
        {
            rigidbody2D.AddForce(new Vector2(300, 0));
        }
    }

    //碰撞
    void OnCollisionEnter2D(Collision2D coll)
    {
        // Map breaks out to the landing logic after the switch. Every other case returns, so the
        // code after the switch runs only for Map contacts.
        switch (coll.transform.tag)
        {
            case "Map":
                break;
            case "Barrier"://碰撞障碍物
                // A top contact on a barrier counts as landing. Unity's Vector2 equality is
                // approximate, so only near-flat tops match. The current level's speed is
                // reapplied, so a bump does not leave the player slowed.
                if (coll.contacts[0].normal == Vector2.up && anim.GetBool("isStart"))
                {
                    if (CouldToRun() && !isDeath)
                    {
                        anim.SetTrigger("land");
                        anim.SetInteger("jump_Times", 0);
                    }
                    ChangeVelocityX(speedLevel);
                }
                return;
            case "Hero":
            case "Soldier":
            case "Surprise":
                data.SetDeathBy(coll.gameObject.name);
                // Contact from above counts as a stomp (Steped) and any other contact as Impact.
                // The code goes straight to BeHit, which does not check isInjury. Codes that BeHit
                // does not list do nothing beyond ending Assault.
                int damage = -1;
                Collisionable c = coll.gameObject.GetComponent(typeof(Collisionable)) as Collisionable;
                if (coll.contacts[0].normal == Vector2.up)
                {
                    damage = c.Steped();
                }
                else
                {
                    damage = c.Impact();
                }
                BeHit(damage);
                return;
            case "Coin":
                garenAudio.PlayCoin();
                // Without doubling, a coin is worth 1. With CoinJ = 1 and CoinM = 0 it is worth 2,
                // and with both set to 1 it is worth 4.
                if (CoinJ == 0 && CoinM == 0)
                {
                    CoinGet += 1;
                }
                else
                {
                    CoinGet += 2 * CoinJ + 2 * CoinM;
                }
                coinLab.text = CoinGet.ToString();
                TweenScale.Begin(coinLab.gameObject, 0.05f, new Vector3(1.3f, 1.3f, 1f));
                Invoke("CoinLabelChangeScale", 0.05f);
                Vector3 pos = new Vector3(this.transform.position.x + 6, this.transform.position.y + 2, -2);
                Instantiate(money_2, pos, this.transform.rotation);
                Destroy(coll.gameObject);
                sco.CountScoreCoin(point);
                return;
            default:
                return;
        }
        // Landing on Map while not in Run fires land, restores both jumps and plays the smoke
        // effect just ahead of and below the player.
        if (coll.contacts[0].normal == Vector2.up && anim.GetBool("isStart"))
        {
            AnimatorStateInfo info = this.anim.GetCurrentAnimatorStateInfo(0);
            if (!info.IsName("Run") && !isDeath)
            {
                anim.SetTrigger("land");
                anim.SetInteger("jump_Times", 0);
                Vector3 position = new Vector3(this.transform.position.x + 1.5f, this.transform.position.y - 1, this.transform.position.z);
                garenSmoke.transform.position = position;
                garenSmoke.transform.GetComponent<Animator>().Play("smoke");
                return;
            }
        }
        // A contact normal pointing left means the player ran into a wall in front. The player is
        // knocked up and back, loses control and shows the dizzy effect. Control returns through
        // CheckVelocity once the player is back on Map at speed.
        if (coll.contacts[0].normal == Vector2.right * (-1))//处于将要被夹击的状态
        {
            rigidbody2D.velocity = new Vector2(-2, 15);
            OutControl();
            DisplayDizzy();
        }
        else
        {
            // Any other Map contact, such as landing while already running, just resets the jump
            // count.
            anim.SetInteger("jump_Times", 0);
        }
    }

    void OnCollisionStay2D(Collision2D coll)
    {
        switch (coll.transform.tag)
        {
            case "Map":
                // While the player rests on Map after the start, CheckVelocity runs every physics
                // step to keep horizontal speed at the level's value.
                if (coll.contacts[0].normal == Vector2.up && anim.GetBool("isStart"))
                {
                    CheckVelocity();
                }
                break;
        }
    }

    void OnTriggerEnter2D(Collider2D coll)
    {
        // The tag switch handles hazards and pickups and returns. Only tags it does not list fall
        // through to the name switch below.
        switch (coll.tag)
        {
            case "Surprise"://碰撞障碍物和怪物
            case "Soldier":
            case "Hero":
                data.SetDeathBy(coll.gameObject.name);
                Collisionable c = coll.GetComponent(typeof(Collisionable)) as Collisionable;
                // An object named Jie always uses code 6, the knockdown, whatever its own Impact
                // would return.
                if (coll.transform.name == "Jie")
                {
                    DamageHandle(6);
                }
                else
                {
                    DamageHandle(c.Impact());
                }
                return;
            case "Bullet":
                data.SetDeathBy(coll.gameObject.name);
                // Unity's Destroy takes effect at the end of the frame, so the bullet's ToDeath
                // component can still be read on the next lines.
                Destroy(coll.gameObject);
                if (coll.name == "zidan(Clone)")
                {
                    coll.GetComponent<ToDeath>().Death();
                }
                DamageHandle(2);
                return;
            case "Coin":
                // A trigger coin goes through DamageHandle with code 101, which adds 1 coin
                // without doubling. Unlike the collision coin, it adds no score.
                DamageHandle(101);
                garenAudio.PlayCoin();
                Vector3 pos = new Vector3(this.transform.position.x + 4, this.transform.position.y + 3, -2);
                Instantiate(money_2, pos, this.transform.rotation);
                Destroy(coll.gameObject);
                return;
            case "Widget":
                coll.gameObject.GetComponent<Animator>().Play("Active");
                return;
            case "Hook":
                // Hooks whose parent is tagged Finished are ignored.
                if (coll.transform.parent.tag != "Finished")
                {
                    BeCatch(coll.gameObject);
                }
                return;
        }
        switch (coll.name)
        {
            case "Flyingzack":
            case "Zack":
                // Springboards only act on a falling player. They launch at 30 units/s right with
                // a level-based lift, which is 49 at level 4, and they restore both jumps.
                if (anim.GetInteger("Y_Speed") < 0)
                {
                    float[] _speedY = new float[]{
                        45,45,45,47,49,51,53,55};
                    rigidbody2D.velocity = new Vector2(30, _speedY[speedLevel]);
                    anim.SetInteger("jump_Times", 0);
                    if (coll.name == "Zack")
                    {
                        coll.gameObject.GetComponent<Animator>().SetTrigger("active");
                    }
                    coll.gameObject.GetComponent<playAudio>().PlayC1();
                }
                break;
            case "FlyingzackDown":
                // Forces the player down at the current level's forward speed. The downward speed
                // is -16 at levels 0 and 1, then grows from -50 to -60.
                float[] speedY = new float[]{
                    -16,-16,-50,-52,-54,-56,-58,-60};
                rigidbody2D.velocity = new Vector2(speeds[speedLevel], speedY[speedLevel]);
                break;
            case "SpeedAdd":
                garenAudio.PlayAddSpeed();
                // ChangeVelocityX caps the level at 7. lastspeedLevel is capped separately, so
                // repeated pickups at the top neither overflow the tables nor the record.
                ChangeVelocityX(speedLevel + 1);
                lastspeedLevel += 1;
                if (lastspeedLevel > 7)
                {
                    lastspeedLevel = 7;
                }
                disLabel.SetAddScore(lastspeedLevel);
                if (gameMode == 3)
                {
                    unique.SpeedLevelNow += 1;
                }
                GameObject.FindGameObjectWithTag("UI_Root").transform.FindChild("PlayMenu").FindChild("Speedupword").gameObject.SetActive(true);
                GameObject.FindGameObjectWithTag("UI_Root").transform.FindChild("PlayMenu").FindChild("Speedupword").gameObject.GetComponent<Animator>().Play("Speedupword");
                break;
            case "axe":
                if (gameMode == 3)
                {
                    unique.StopChange();
                }
                // Picking up a weapon switches to throwing mode 2 and hides the pickup's sprite.
                // In mode 3 the UniqueButton's change is stopped first.
                this.isAxe = true;
                coll.gameObject.GetComponent<SpriteRenderer>().enabled = false;
                gameMode = 2;
                break;
            case "knife":
                if (gameMode == 3)
                {
                    unique.StopChange();
                }
                this.isAxe = false;
                coll.gameObject.GetComponent<SpriteRenderer>().enabled = false;
                gameMode = 2;
                break;
            case "playOut":
                // Returns to mode 0 and re-enables both on-screen jump button colliders.
                gameMode = 0;
                jump_boxColl.enabled = true;
                jump_boxCollL.enabled = true;
                break;
        }

    }

    //处理伤害状态
    private void DamageHandle(int damage)
    {
        // Code ranges: -1 means no effect, below 100 is a hit, 100 to 999 is a coin amount plus
        // 100, and 1001 to 1008 are specific power-ups. Any other value does nothing.
        if (damage == -1)
        {
            return;
        }
        else if (damage < 100)
        {
            // Hits are dropped while the 0.5 s injury window is active, so overlapping hazards
            // only hurt once.
            if (!isInjury)
            {
                BeHit(damage);
            }
        }
        else if (damage < 1000)
        {
            // Without doubling, a code of 105 adds 5 coins. With any doubling flag set, the amount
            // is ignored and 2×CoinJ + 2×CoinM is added.
            if (CoinJ == 0 && CoinM == 0)
            {
                CoinGet += damage - 100;
            }
            else
            {
                CoinGet += 2 * CoinJ + 2 * CoinM;
            }
            coinLab.text = CoinGet.ToString();
            TweenScale.Begin(coinLab.gameObject, 0.05f, new Vector3(1.3f, 1.3f, 1f));
            Invoke("CoinLabelChangeScale", 0.05f);
        }
        else if (damage == 1001)
        {
            garenAudio.PlayProPCoin();
            // Magnet lasts 5 + UpLevelM seconds. A second pickup restarts the timer rather than
            // adding time or spawning a second particle.
            if (!isMagnet)
            {
                isMagnet = true;
                Invoke("ChangeIsMagnet", 5 + UpLevelM);
                Vector3 pos = new Vector3(this.transform.position.x, this.transform.position.y + 1.5f, -2);
                particleMega = Instantiate(money_Mege, pos, money_Mege.transform.rotation) as GameObject;
                particleMega.transform.parent = transform;
            }
            else
            {
                CancelInvoke("ChangeIsMagnet");
                Invoke("ChangeIsMagnet", 5 + UpLevelM);
            }
            megatime.GetProp(5 + UpLevelM);
        }
        else if (damage == 1002)
        {
            // A nonzero protect preference silences the pickup sound once and is then reset to 0.
            if (PlayerPrefs.GetInt("protect") == 0)
            {
                garenAudio.PlayProPCoin();
            }
            else
            {
                PlayerPrefs.SetInt("protect", 0);
            }
            // A shield pickup while shielded changes nothing, because the shield absorbs only one
            // hit.
            if (!shield)
            {
                shield = true;
                Vector3 pos = new Vector3(this.transform.position.x, this.transform.position.y - 2.2f, -2);
                particleSD = Instantiate(money_shied, pos, this.transform.rotation) as GameObject;
                particleSD.transform.parent = transform;
                sdtime.PlayForward();
            }

        }
        else if (damage == 1003)
        {
            garenAudio.PlayProPCoin();
            ChangeVelocityX(speedLevel + 1);//加速

        }
        else if (damage == 1004)
        {
            garenAudio.PlayProPCoin();
            Vector3 pos1 = new Vector3(this.transform.position.x + 1, this.transform.position.y + 0.5f, -2);
            GameObject mE = Instantiate(money_Energy, pos1, this.transform.rotation) as GameObject;
            mE.transform.parent = transform;
            Destroy(mE, 2);
            // Energy gained is 0.3 + 0.04 per energy upgrade level, so level 2 gives 0.38.
            fever.AddEnergy(0.3f + 0.04f * UpLevelR);

        }
        else if (damage == 1005)
        {
            Vector3 pos2 = new Vector3(this.transform.position.x + 1, this.transform.position.y + 0.5f, -2);
            GameObject luckyT = Instantiate(Lucky_token, pos2, this.transform.rotation) as GameObject;
            Destroy(luckyT, 1);
            garenAudio.PlayProPCoin();
            // A lucky token gives a draw coin. Death later loads DrawCard rather than GameOver
            // when any draw coins are held.
            data.SetDrawCoins(1);

        }
        else if (damage == 1006)
        {
            Vector3 pos3 = new Vector3(this.transform.position.x - 6, this.transform.position.y + 0.5f, -2);
            GameObject heart_F = Instantiate(heart_free, pos3, this.transform.rotation) as GameObject;
            Destroy(heart_F, 1);
            garenAudio.PlayProPCoin();
            int revive = PlayerPrefs.GetInt("revive");
            // Adds a stored revive. The revive menu shows this count.
            PlayerPrefs.SetInt("revive", revive + 1);
        }
        else if (damage == 1007)
        {
            garenAudio.PlayProPCoin();
            // Double lasts 5 + UpLevelB seconds, and a repeat pickup restarts the timer.
            if (!isDouble)
            {
                isDouble = true;
                Invoke("ChangeisDouble", 5 + UpLevelB);
            }
            else
            {
                CancelInvoke("ChangeisDouble");
                Invoke("ChangeisDouble", 5 + UpLevelB);
            }
            doubletime.GetProp(5 + UpLevelB);
        }
        else if (damage == 1008)
        {
            garenAudio.PlayBigPCoin();
            if (CoinJ == 0 && CoinM == 0)
            {
                // A big coin is worth 10 + 5 × UpLevelB. With doubling, the value is multiplied by
                // 2 × (CoinJ + CoinM). With UpLevelB = 1 and both flags set to 1, it gives 15 × 2
                // + 15 × 2 = 60.
                CoinGet += 10 + 5 * UpLevelB;
            }
            else
            {
                CoinGet += (10 + 5 * UpLevelB) * 2 * CoinJ + (10 + 5 * UpLevelB) * 2 * CoinM;
            }
            coinLab.text = CoinGet.ToString();
            TweenScale.Begin(coinLab.gameObject, 0.05f, new Vector3(1.3f, 1.3f, 1f));
            Invoke("CoinLabelChangeScale", 0.05f);
            Vector3 pos4 = new Vector3(this.transform.position.x + 6, this.transform.position.y + 0.5f, -2);
            Instantiate(money_2, pos4, this.transform.rotation);
            sco.CountScoreCoin(pointTen);
        }
    }

    void OnTriggerExit2D(Collider2D coll)
    {
        // Clears the widget's active trigger on exit so that it does not fire late.
        if (coll.gameObject.tag == "Widget")
        {
            coll.gameObject.GetComponent<Animator>().ResetTrigger("active");
        }
        switch (coll.name)
        {
            case "FlyingzackDown":
                coll.gameObject.GetComponent<playAudio>().PlayC1();
                break;
        }
    }
    //磁铁状态网
    private void ChangeIsMagnet(bool state)
    {
        isMagnet = state;
    }
    //关闭磁铁状态操作
    private void ChangeIsMagnet()
    {
        // Called by the delayed Invoke from the magnet pickup. It ends the magnet pull and removes
        // the particle attached to the player.
        isMagnet = false;
        Destroy(particleMega);

    }
    //双倍状态网
    private void ChangeisDouble(bool state)
    {
        isDouble = state;
    }
    //关闭双倍积分状态操作
    private void ChangeisDouble()
    {
        // Called by the delayed Invoke from the 1007 pickup when the double duration ends.
        isDouble = false;
    }
    //受伤
    IEnumerator Injury(int level, float x, float y, bool changeAnim)
    {
        // Runs only when not already injured. isInjury is true for the whole 0.5 s window, during
        // which DamageHandle drops further hits.
        if (isInjury == false)
        {
            // A shield absorbs the hit: it is removed along with its effect and UI timer, and the
            // player flashes translucent for 0.5 s. There is no energy loss, knockback or combo
            // reset.
            if (shield)
            {
                isInjury = true;
                shield = false;
                Destroy(particleSD);
                sdtime.PlayReverse();
                ChangeColor(I_Color);
                yield return new WaitForSeconds(0.5f);
                ChangeColor(N_Color);
                isInjury = false;
            }
            else
            {
                // An unshielded hit shows the screen effect, resets the combo, shakes the camera,
                // bruises the energy bar and overrides velocity with the given knockback.
                screenhurt.Play("Screenhurt");
                GarenCombo.ResetCombo();
                //播放受击音效
                garenAudio.PlayInjuryAudio();
                //让摄像机抖一下
                cameraControl.Shake();
                fever.BruiseValue();
                isInjury = true;
                int speedNow = speedLevel;
                if (changeAnim && !isDeath)
                {
                    anim.Play("Injury");
                }
                rigidbody2D.velocity = new Vector2(x, y);
                ChangeColor(I_Color);
                if (isSlow)
                {
                    ChangeVelocityX(1);
                }
                if (isSlow)
                {
                    ChangeVelocityX(speedNow);
                    isSlow = false;
                }
                yield return new WaitForSeconds(0.5f);
                ChangeColor(N_Color);
                isInjury = false;
            }
        }
    }
    //更改播放颜色
    public void ChangeColor(Color color)
    {
        // Tints every cached sprite. Only the alpha differs between the colors used, so this
        // toggles transparency.
        for (int i = 0; i < sprites.Length; i++)
        {
            sprites[i].color = color;
        }
    }
    private void SlowOver()
    {
        // Invoked 1 s after a code 3 slow. It returns to lastspeedLevel unless the player has died
        // in the meantime.
        if (!isDeath)
        {
            ChangeVelocityX(lastspeedLevel);
        }

    }
    //受击
    public void BeHit(int damage)
    {
        //击打时，控制系统是否需要恢复正常
        //如果正在冲刺
        if (anim.GetCurrentAnimatorStateInfo(0).IsName("Assault"))
        {
            anim.Play("Run");
        }
        switch (damage)
        {
            case -1:
                return;
            case 1:
                //默认接受这个系数
                break;
            case 2://因子弹等造成的眩晕
                // Code 2 is a stun that keeps the current velocity and does not switch to the
                // Injury animation.
                StartCoroutine(Injury(2, rigidbody2D.velocity.x, rigidbody2D.velocity.y, false));
                break;
            case 3:
                // Code 3 drops to level 1 for one second unless a shield is up, then runs the same
                // injury as code 2. The shield is used up by that injury.
                if (!shield)
                {
                    ChangeVelocityX(1);
                    Invoke("SlowOver", 1);
                }
                StartCoroutine(Injury(2, rigidbody2D.velocity.x, rigidbody2D.velocity.y, false));
                break;
            case 4: //受到小兵的攻击
                // Codes 4 to 9 set a fixed knockback and play Injury. For example, code 8 launches
                // the player at (5, 40) and code 4 at (-25, -20).
                StartCoroutine(Injury(2, -25f, -20f, true));
                break;
            case 5: //弹起
                StartCoroutine(Injury(2, rigidbody2D.velocity.x, 25f, true));
                break;
            case 6: //倒在地上
                StartCoroutine(Injury(2, 5f, -20f, true));
                break;
            case 7: //正面起飞
                StartCoroutine(Injury(2, 5f, 25f, true));
                break;
            case 8: //反向起飞
                StartCoroutine(Injury(2, 5f, 40f, true));
                break;
            case 9: //硬直
                StartCoroutine(Injury(2, -15f, 5f, true));
                break;
            default:
                break;
        }
    }
    //替换加速度
    public void ChangeVelocityX(int level)
    {
        // Only the upper bound is clamped, so callers must pass a level of 0 or more.
        if (level > 7)
        {
            level = 7;
        }
        speedLevel = level;//可以控制当成耐力与承受能力，对应垂直速度
        switch (level)
        {
            case 2:
                break;
            case 3:
                // Speed lines show for 3 s at level 3 and 5 s at level 4. At level 5 they stay on
                // with no timer. Other levels leave them as they are.
                speedline.SetActive(true);
                Invoke("NoSpeedline", 3);
                break;
            case 4:
                speedline.SetActive(true);
                Invoke("NoSpeedline", 5);
                break;
            case 5:
                speedline.SetActive(true);
                break;

        }
        // Only horizontal velocity is replaced, so a jump in progress keeps its vertical speed.
        rigidbody2D.velocity = new Vector2(speeds[speedLevel], rigidbody2D.velocity.y);
        // At level 0 while the start platform is active, gravity is 0, which holds the player in
        // place. Otherwise the level's gravity applies.
        if (mapBegin.activeInHierarchy && speedLevel == 0)
        {
            gravity = 0;
        }
        else
        {
            gravity = gravitys[speedLevel];
        }

    }
    //检查速度，避免出问题
    private void CheckVelocity()
    {
        // Below the target speed, the player is pushed with 100 units of force each physics step.
        // If the player is moving backwards, they also lose control until they catch up.
        if (rigidbody2D.velocity.x < speeds[speedLevel])
        {
            rigidbody2D.AddForce(Vector2.right * 100);
            if (rigidbody2D.velocity.x < 0)
            {
                isOutControl = true;
            }
        }
        else if (rigidbody2D.velocity.x > speeds[speedLevel])
        {
            RecoverControl();
            ChangeVelocityX(speedLevel);
        }
        else if (rigidbody2D.velocity.x == speeds[speedLevel])
        {
            RecoverControl();
        }
    }
    private void NoSpeedline()
    {
        speedline.SetActive(false);
    }
    //处于攻击状态
    public bool IsAttack()
    {
        // Revolve counts as both attacking and defending. Execute only attacks, and Assault only
        // defends.
        return anim.GetCurrentAnimatorStateInfo(0).IsName("Revolve") || anim.GetCurrentAnimatorStateInfo(0).IsName("Execute");
    }
    //处于防御状态
    public bool IsDefense()
    {
        return anim.GetCurrentAnimatorStateInfo(0).IsName("Revolve") || anim.GetCurrentAnimatorStateInfo(0).IsName("Assault");
    }
    //验证是否可以恢复跑步动作
    private bool CouldToRun()
    {
        // Jump_2 is not excluded, so landing from a double jump fires land, while landing from
        // Jump_1 does not.
        return (!anim.GetCurrentAnimatorStateInfo(0).IsName("Run")) &&
               (!anim.GetCurrentAnimatorStateInfo(0).IsName("Execute")) &&
               (!anim.GetCurrentAnimatorStateInfo(0).IsName("Assault")) &&
               (!anim.GetCurrentAnimatorStateInfo(0).IsName("Jump_1"));
    }
    //显示没有能量效果
    private void DisplayNomana()
    {
        noMana.Play("Nomana");
    }
    //显示眩晕特效
    private void DisplayDizzy()
    {
        dizzy.Play("Dizzy");
    }
    //garen死后掉落装备
    private void ThrowSword()
    {
        // Drops the sword as a spinning projectile, moving up and forward at (25, 25).
        GameObject swordG = Instantiate(sword, this.transform.position, this.transform.rotation) as GameObject;
        swordG.rigidbody2D.angularVelocity = 720;
        swordG.rigidbody2D.velocity = new Vector2(25, 25);


    }
    //死后操作
    IEnumerator Death()
    {
        // Maps the recorded cause of death to a Data setter. Bomb matches so that it skips the
        // other checks, and unmatched causes set nothing.
        string str = data.GetDeathBy();
        if (str == "Leesinbo")
        {
            data.SetDeadLee();
        }
        else if (str == "NDL")
        {
            data.SetDartlike();
        }
        else if (str == "Bomb")
        {
        }
        else
        {
            if (str == "zidan")
            {
                data.SetDeadJinx();
            }
            else if (str == "Lee")
            {
                //残血时的死法和其它死法语音公用一个
                data.SetDeadLee();
            }
            else if (str == "Spine1")
            {
                data.SetSpine();
            }
            else if (str == "Mushroom_new")
            {

                data.SetMushroom();
            }
        }


        // isDeath is set before the first yield, so Update's death checks stop at once.
        garenAudio.PlayDeathAudio(data.GetDeathBy());
        ThrowSword();
        isDeath = true;
        fever.AutoAdd(false);
        anim.Play("Dead");
        anim.ResetTrigger("land");
        anim.SetBool("superQ", false);
        OutControl();
        // Level 0 stops horizontal motion. The gravity scale is then set directly to 10, because
        // level 0 can set gravity to 0 while the start platform is active.
        ChangeVelocityX(0);
        rigidbody2D.gravityScale = 10;
        string score = GameObject.FindGameObjectWithTag("UI_Root").transform.FindChild("PlayMenu").FindChild("ScoreLabel").FindChild("Score_Label").gameObject.GetComponent<UILabel>().text;
        data.SetCoins(CoinGet);
        // The cast binds before the division, so x = 101.7 gives 101 / 2 = 50 by integer division.
        data.SetDis((int)this.transform.position.x / 2);
        data.SetScore(score);

        this.gameObject.layer = 19;
        // Active power-ups and their UI timers are cancelled so that none carry over into a
        // revive.
        if (gameMode == 3)
        {
            unique.StopChange();
        }
        if (isDouble)
        {
            isDouble = false;
            doubletime.PropCancel();
        }
        if (isMagnet)
        {
            Destroy(particleMega);
            isMagnet = false;
            megatime.PropCancel();
        }
        if (shield)
        {
            sdtime.PlayReverse();
            Destroy(particleSD);
            shield = false;
        }
        GarenCombo.ResetCombo();
        // A revive is offered while clickCount is below 3. With reviveOnce set to 1, the player
        // revives automatically after 3 s and the preference is used up.
        if (resTime.clickCount < 3)
        {
            if (PlayerPrefs.GetInt("reviveOnce") == 1)
            {
                GameObject.FindGameObjectWithTag("UI_Root").transform.FindChild("PlayMenu").FindChild("resurgenceSign").GetComponent<TweenAlpha>().Play();
                yield return new WaitForSeconds(3f);
                resTime.GarenResurgence();
                GameObject.FindGameObjectWithTag("UI_Root").transform.FindChild("PlayMenu").FindChild("resurgenceSign").gameObject.SetActive(false);
                PlayerPrefs.SetInt("reviveOnce", 0);
            }
            else
            {

                //显示复活菜单
                GameObject.FindGameObjectWithTag("UI_Root").transform.FindChild("Resurgence").FindChild("ResurgenceBG").FindChild("ResurgenceSmallMain").FindChild("HeartCount").GetComponent<UILabel>().text = "x" + PlayerPrefs.GetInt("revive");

                // The pause button is disabled before the revive menu slides in, so pausing cannot
                // interrupt it.
                GameObject.FindGameObjectWithTag("UI_Root").transform.FindChild("PlayMenu").FindChild("Pause_Button").GetComponent<BoxCollider>().enabled = false;
                yield return new WaitForSeconds(0.5f);
                //显示复活菜单
                GameObject.FindGameObjectWithTag("UI_Root").transform.FindChild("Resurgence").gameObject.SetActive(true);
                GameObject.FindGameObjectWithTag("UI_Root").transform.FindChild("ResurgenceSKIP").gameObject.SetActive(true);
                resTime.ResurgenceCount();
                GameObject.FindGameObjectWithTag("UI_Root").transform.FindChild("Resurgence").GetComponent<TweenPosition>().Play();
                yield return new WaitForSeconds(0.1f);
                resTime.reset();
                // Random.Range with ints excludes its upper bound, so the result is 0, 1 or 2. SLK
                // is shown on one draw in three.
                if (UnityEngine.Random.Range(0, 3) == 1)
                {
                    GameObject.FindGameObjectWithTag("UI_Root").transform.FindChild("Resurgence").FindChild("ResurgenceBG").FindChild("SLK").gameObject.SetActive(true);
                }

                GameObject.FindGameObjectWithTag("UI_Root").transform.FindChild("Resurgence").FindChild("ResurgenceBG").FindChild("ResurgenceSmallMain").GetComponent<TweenPosition>().Play();
                GameObject.FindGameObjectWithTag("UI_Root").transform.FindChild("ResurgenceSKIP").FindChild("Skip").GetComponent<TweenTransform>().Play();

            }
        }
        else
        {
            // With no revives left, the run ends after 1 s. DrawCard loads if draw coins remain,
            // stopping Data's audio first, and GameOver loads otherwise.
            yield return new WaitForSeconds(1.0f);
            data.SetGameO();
            if (data.GetDrawCoins() <= 0)
            {
                //绘抽卡界面或游戏结束界面
                Application.LoadLevel("GameOver");
            }
            else
            {
                Data.GetData().GetComponent<AudioSource>().Stop();
                Application.LoadLevel("DrawCard");
            }
        }
    }
    /// <summary>
    /// Takes control away for a limited time. A time of 0 means 0.3 s. Any pending recovery is
    /// cancelled, so the latest call sets when control returns.
    /// </summary>
    public void OutControl(float time)
    {
        isOutControl = true;
        anim.SetBool("isDown_Q", false);
        if (time == 0)
        {
            time = 0.3f;
        }
        if (IsInvoking("RecoverControl"))
        {
            CancelInvoke("RecoverControl");
        }
        Invoke("RecoverControl", time);
    }
    /// <summary>
    /// Takes control away with no timer. Control comes back only through RecoverControl, BeFree or
    /// CheckVelocity.
    /// </summary>
    public void OutControl()
    {
        isOutControl = true;
        anim.SetBool("isDown_Q", false);
    }
    public void RecoverControl()
    {
        isOutControl = false;
    }
    //磁铁的具体操作
    private void Magnet()
    {
        // Scans every Coin-tagged object each frame. Coins less than 15 units ahead or 10 behind
        // on x are pulled in, whatever their height.
        GameObject[] coins = GameObject.FindGameObjectsWithTag("Coin");
        Vector3 p;
        foreach (GameObject coin in coins)
        {
            if (coin.transform.position.x - this.gameObject.transform.position.x < 15)
            {
                //计算金币离小鸡的位置,假保在15范围内
                if (this.gameObject.transform.position.x - coin.transform.position.x < 10)
                {
                    //如果在出吸附范围内
                    Vector3 cPosition = coin.transform.position;
                    Vector3 temp = this.gameObject.transform.position;
                    Vector3 direction = temp - cPosition;
                    direction.z = 0;
                    direction.Normalize();//标准化，方向不用改变
                    // Lerping toward a point 40 units along the unit direction by deltaTime moves
                    // a coin 40 × deltaTime units per frame, about 0.67 at 60 fps. That works out
                    // to roughly 40 units per second.
                    p = cPosition + direction * (40);
                    coin.transform.position = Vector3.Lerp(cPosition, p, Time.deltaTime);
                }
            }
        }
    }
    //有钩点
    private void BeCatch(GameObject obj)
    {
        // While hooked, input is disabled and isDown_Q is cleared. FixedUpdate pins x to the hook
        // until BeFree runs.
        isOutControl = true;
        anim.SetBool("isDown_Q", false);
        if (!anim.GetCurrentAnimatorStateInfo(0).IsName("Run") && !isDeath)
        {
            anim.SetTrigger("land");
        }
        hook = obj;
    }
    //离开钩点
    public void BeFree()
    {
        // Restores control and releases the hook, so FixedUpdate stops pinning x.
        isOutControl = false;
        hook = null;
    }
    //获得hook点
    public GameObject GetHook()
    {
        return hook;
    }
    //击杀类的怪物获得能量
    public void KillSomethong(float f)
    {
        // Energy gained is 0.05 per unit of f, so f = 2 gives 0.1.
        fever.AddEnergy(0.05f * f);
    }

}
