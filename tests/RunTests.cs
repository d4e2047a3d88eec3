/*
 * Tests Garen's run. Thing builds tagged objects with a box collider and a sprite, and Touch hands
 * them to the player as trigger hits. Inputs go in as OnPress messages, clicks, or keys and
 * buttons pressed through Host. The results are read from GarenControl's speedLevel, gameMode,
 * isInjury and isOutControl, the player's rigidbody velocity, animator states and PlayMenu
 * widgets.
 */
using UnityEngine;
using Xunit;

public class RunTests : GameTest
{
    const string PM = "UI Root/PlayMenu/";

    static GameObject Thing(string name, string tag = "Untagged")
    {
        GameObject go = new GameObject(name);
        go.tag = tag;
        go.AddComponent<BoxCollider2D>();
        go.AddComponent<SpriteRenderer>();
        return go;
    }

    static void Touch(GameObject go)
    {
        At("Player").SendMessage("OnTriggerEnter2D", go.GetComponent<Collider2D>());
    }

    [Fact]
    public void RunStartsOnJumpThenSpeedsUpAndScoresDistance()
    {
        // With RuneButton4 at 3100, the first jump starts the run at speed level 2 with an x
        // velocity of 16. The Q button's collider is off right after it.
        PlayerPrefs.SetInt("RuneButton4", 3100);
        GarenControl g = StartRun();
        At(PM + "JumpButton").SendMessage("OnPress", true);
        Assert.Equal(2, g.speedLevel);
        Assert.Equal(16f, At<Rigidbody2D>("Player").velocity.x);
        Assert.True(g.anim.GetCurrentAnimatorStateInfo(0).IsName("Jump_1"));
        Assert.False(At<BoxCollider>(PM + "Q_Button").enabled);
        // jump_Times is set to 1 by hand so that the second button press reaches Jump_2.
        g.anim.SetInteger("jump_Times", 1);
        At(PM + "JumpButtonL").SendMessage("OnPress", true);
        Assert.True(g.anim.GetCurrentAnimatorStateInfo(0).IsName("Jump_2"));
        At(PM + "Q_Button").SendMessage("OnPress", true);
        Assert.True(g.anim.GetBool("isDown_Q"));

        At("Map_Begin").SetActive(false);
        Host.Seconds(1);
        UILabel score = At<UILabel>(PM + "ScoreLabel/Score_Label");
        int before = int.Parse(score.text);
        // One SpeedAdd raises the level from 2 to 3 and the velocity to 19, and adds 5000 to the
        // score.
        Touch(Thing("SpeedAdd"));
        Assert.Equal(3, g.speedLevel);
        Assert.Equal(19f, At<Rigidbody2D>("Player").velocity.x);
        Assert.Equal(before + 5000, int.Parse(score.text));
        // Placing the player at x 498 and waiting a second makes the distance board read 250. The
        // score is then checked against 5000 + 2 * 258 - before.
        At("Player").transform.position = new Vector3(498, 0, 0);
        Host.Seconds(1);
        Assert.Equal("250", At<UILabel>("UI Root/DistanceBoard/Board/Distance").text);
        Assert.Equal(5000 + 2 * 258 - before, int.Parse(score.text));
    }

    [Fact]
    public void SpeedAddCapsAtSevenAndPaysEachLevel()
    {
        GarenControl g = StartRun();
        At("Map_Begin").SetActive(false);
        // Six SpeedAdds stop at level 7, with lastspeedLevel also 7. The velocity reaches 30, and
        // the score reaches 100000.
        for (int i = 0; i < 6; i++)
            Touch(Thing("SpeedAdd"));
        Assert.Equal(7, g.speedLevel);
        Assert.Equal(7, g.lastspeedLevel);
        Assert.Equal(30f, At<Rigidbody2D>("Player").velocity.x);
        Assert.Equal("100000", At<UILabel>(PM + "ScoreLabel/Score_Label").text);
    }

    [Theory]
    [InlineData("axe", 55f, 35f)]
    [InlineData("knife", 40f, 0f)]
    public void PickedWeaponIsThrownByQWithCooldown(string weapon, float vx, float vy)
    {
        GarenControl g = StartRun();
        At("Map_Begin").SetActive(false);
        GameObject pick = Thing(weapon);
        // Picking up the weapon sets gameMode 2 and hides its sprite. Q throws a clone with the
        // row's velocity, such as (55, 35) for the axe.
        Touch(pick);
        Assert.Equal(2, g.gameMode);
        Assert.False(pick.GetComponent<SpriteRenderer>().enabled);
        At(PM + "Q_Button").SendMessage("OnPress", true);
        GameObject thrown = GameObject.Find(weapon + "(Clone)");
        Assert.Equal(new Vector2(vx, vy), thrown.rigidbody2D.velocity);
        Assert.False(At<BoxCollider>(PM + "Q_Button").enabled);
        // The Q cooldown is partly filled (0.3 to 0.7) at 0.5 seconds and is complete by 1.2
        // seconds, when the collider comes back. playOut returns gameMode to 0.
        Host.Seconds(0.5f);
        Assert.InRange(At<UISprite>(PM + "Q_Button").fillAmount, 0.3f, 0.7f);
        Host.Seconds(0.7f);
        Assert.True(At<BoxCollider>(PM + "Q_Button").enabled);
        Assert.Equal(1f, At<UISprite>(PM + "Q_Button").fillAmount);
        Touch(Thing("playOut"));
        Assert.Equal(0, g.gameMode);
    }

    [Theory]
    [InlineData(0, 6f)]
    [InlineData(4300, 9f)]
    public void FullFeverGivesTimedUltimate(int slot9, float time)
    {
        // RuneButton9 sets the ultimate's length in seconds: 6 with 0 in the slot and 9 with 4300.
        PlayerPrefs.SetInt("RuneButton9", slot9);
        PlayerPrefs.SetInt("RuneButton1", 3200);
        GarenControl g = StartRun();
        FeverBar fever = At<FeverBar>(PM + "PowerBar/FeverBar");
        // Revolve fills the fever to about 0.35 in one second. Fourteen more seconds of Run fill
        // it to 1, and the coin label reaches 4.
        g.anim.Play("Revolve");
        Host.Seconds(1);
        Assert.InRange(fever.getValue(), 0.3f, 0.4f);
        g.anim.Play("Run");
        Host.Seconds(14);
        Assert.Equal(1f, fever.getValue());
        Assert.Equal("4", At<UILabel>(PM + "Coin_Label").text);
        // BarButton starts the ultimate. Big is 1, Garen is injured, he runs at level 7 in
        // gameMode 3, and both effects show.
        Click(PM + "BarButton");
        Assert.Equal(1, Data.GetData().GetBig());
        Assert.True(g.isInjury);
        Assert.Equal(7, g.speedLevel);
        Assert.Equal(3, g.gameMode);
        Assert.True(At(PM + "Fevertime").activeSelf);
        Assert.True(At("Player/Effect/UniqueSkill").activeSelf);
        Host.Seconds(0.5f);
        Assert.InRange(fever.getValue(), 0.05f, 0.15f);
        // gameMode 3 still holds at time - 0.1 and is over by time + 0.1. Garen is then back at
        // level 2 in mode 0, uninjured, with the effect hidden.
        Host.Seconds(time - 0.6f);
        Assert.Equal(3, g.gameMode);
        Host.Seconds(0.2f);
        Assert.Equal(0, g.gameMode);
        Assert.Equal(2, g.speedLevel);
        Assert.False(g.isInjury);
        Assert.False(At("Player/Effect/UniqueSkill").activeSelf);
        // A second ultimate is interrupted by picking up an axe and dropping it with playOut. A
        // third ultimate's Fevertime fill is near 0 just 0.12 seconds after it starts.
        fever.AddEnergy(1, true);
        Click(PM + "BarButton");
        Host.Seconds(0.3f);
        Touch(Thing("axe"));
        Touch(Thing("playOut"));
        fever.AddEnergy(1, true);
        Click(PM + "BarButton");
        Host.Seconds(0.12f);
        Assert.InRange(At<UISprite>(PM + "Fevertime").fillAmount, 0f, 0.05f);
    }

    [Fact]
    public void KeyboardDrivesGaren()
    {
        GarenControl g = StartRun();
        Rigidbody2D body = At<Rigidbody2D>("Player");
        Host.PressButton("Jump");
        Host.PressButton("Rush");
        // Jump, Rush, W and D together give Jump_1, the Q-down flag and a velocity of (6, 10). A
        // and S in the next frame clear the flag and give (4, 8).
        Host.PressKey(KeyCode.W);
        Host.PressKey(KeyCode.D);
        Host.Frame();
        Assert.True(g.anim.GetCurrentAnimatorStateInfo(0).IsName("Jump_1"));
        Assert.True(g.anim.GetBool("isDown_Q"));
        Assert.Equal(new Vector2(6, 10), body.velocity);
        Host.PressKey(KeyCode.A);
        Host.PressKey(KeyCode.S);
        Host.Frame();
        Assert.False(g.anim.GetBool("isDown_Q"));
        Assert.Equal(new Vector2(4, 8), body.velocity);
    }

    [Fact]
    public void HookHoldsGarenAndPropsFollowHim()
    {
        GarenControl g = StartRun();
        // A SpeedAddFlag sits at x 509, and a KeepDistance object is set to stay 5 ahead.
        GameObject flag = Thing("Flag");
        flag.AddComponent<Animator>();
        flag.AddComponent<SpeedAddFlag>();
        flag.transform.position = new Vector3(509, 0, 0);
        GameObject keep = Thing("Keep");
        keep.AddComponent<KeepDistance>().distance = 5;
        GameObject hook = Thing("Hook", "Hook");
        hook.transform.parent = Thing("Rope").transform;
        hook.transform.position = new Vector3(500, 0, 0);
        // Touching the Hook, whose parent is a Rope, puts Garen out of control. Over four seconds
        // at velocity 15 he stays between x 500 and 500.31, the keeper holds at 505, and BoardBack
        // is not pending.
        Touch(hook);
        Assert.True(g.isOutControl);
        At<Rigidbody2D>("Player").velocity = new Vector2(15, 0);
        Host.Seconds(4);
        Assert.InRange(At("Player").transform.position.x, 500f, 500.31f);
        Assert.Equal(505f, keep.transform.position.x, 1);
        Assert.False(At<Distance_Label>(PM + "ScoreLabel/Score_Label").IsInvoking("BoardBack"));
        // The flag at 509 still reaches its SpeedupBoard state while Garen is held.
        Assert.True(flag.GetComponent<Animator>().GetCurrentAnimatorStateInfo(0).IsName("SpeedupBoard"));
        // BeFree releases him, and one second later he is past x 512.
        g.BeFree();
        Assert.False(g.isOutControl);
        Host.Seconds(1);
        Assert.True(At("Player").transform.position.x > 512);
    }
}
