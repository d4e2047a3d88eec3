using UnityEngine;
using Xunit;

public class MainMenuTests : GameTest
{
    [Fact]
    public void StartClickRunsTheGameAndTheDanceGivesControl()
    {
        Load("Main");
        GarenControl garen = GarenControl.GetGarenControl();
        Assert.True(garen.isOutControl);

        Click("UI Root/Start_In");
        Host.Frame();

        Assert.Equal("gameMusicLoop", Data.GetData().GetComponent<AudioSource>().clip.name);
        Assert.True(garen.anim.GetCurrentAnimatorStateInfo(0).IsName("Garendance"));
        Assert.Null(At("UI Root/SetMenu"));
        Assert.Equal("copperStar", At<UISprite>("UI Root/BestStar").spriteName);

        At("Player/Garen").SendMessage("Go");
        Assert.True(garen.anim.GetBool("isStart"));
        Assert.False(garen.isOutControl);
    }
}
