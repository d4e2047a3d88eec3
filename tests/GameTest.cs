using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

// Each test starts a new session of the stand-in engine: no objects, no saved prefs, time at 0.
public abstract class GameTest
{
    protected GameTest()
    {
        // Host.Reset must run first. The static state cleared below lives outside the host and
        // would otherwise carry over between tests.
        Host.Reset();
        Host.LevelBuilder = Levels.Build;
        // A fixed seed makes random picks, such as coin counts, repeat from run to run.
        UnityEngine.Random.seed = 1;
        GarenCombo.ResetCombo();
        StoreKitBinding.requests.Clear();
        DMUnityManager.interstitialShowing = false;
        Weixin.instance.shared.Clear();
    }

    protected static GameObject At(string path)
    {
        return Levels.At(path);
    }

    protected static T At<T>(string path)
    {
        return Levels.At(path).GetComponent<T>();
    }

    protected static GameObject Click(string path)
    {
        GameObject go = Levels.At(path);
        go.SendMessage("OnClick");
        return go;
    }

    protected static void Load(string level)
    {
        Application.LoadLevel(level);
        // Two frames let the loaded level's objects wake and start.
        Host.Frames(2);
    }

    // Main loaded, Start clicked and the dance over: Garen has control.
    protected static GarenControl StartRun()
    {
        Load("Main");
        Click("UI Root/Start_In");
        Host.Frame();
        // "Go" ends the start dance and hands control to Garen.
        At("Player/Garen").SendMessage("Go");
        return GarenControl.GetGarenControl();
    }
}
