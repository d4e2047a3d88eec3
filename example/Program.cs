// The start: the host's part for one session of Garen Run. It loads Main, plays a scripted run (the
// player's input comes from this script), lets it end and prints what the game's scripts computed.
using System;
using UnityEngine;

public static class Program
{
    /// <summary>
    /// Makes a new top-level object with the tag and a BoxCollider2D, the collider Touch passes to
    /// the player.
    /// </summary>
    static GameObject Pickup(string name, string tag)
    {
        GameObject go = new GameObject(name);
        go.tag = tag;
        go.AddComponent<BoxCollider2D>();
        return go;
    }

    /// <summary>
    /// Enemies share the Hero tag and differ only in the script T, such as EZBig or KQ.
    /// </summary>
    static GameObject Enemy<T>(string name) where T : Component
    {
        GameObject go = Pickup(name, "Hero");
        go.AddComponent<Animator>();
        go.AddComponent<playAudio>();
        go.AddComponent<Rigidbody2D>();
        go.AddComponent(typeof(T));
        return go;
    }

    static void Touch(GameObject player, GameObject other)
    {
        // Runs the player's trigger handler directly with the other object's collider, so no
        // physics step is involved and the touch happens at once.
        player.SendMessage("OnTriggerEnter2D", other.GetComponent<Collider2D>());
    }

    /// <summary>
    /// For each mission id from Task, prints the saved string under the id and the ints under the
    /// id followed by 1 and by 0; for id 3 the keys are "3", "31" and "30".
    /// </summary>
    static string Missions()
    {
        string text = string.Empty;
        foreach (object id in Data.GetData().GetComponent<Task>().getMissions())
            text += string.Format("\n  {0} {1}: {2}/{3}", id, PlayerPrefs.GetString(id.ToString()),
                PlayerPrefs.GetInt(id + "1"), PlayerPrefs.GetInt(id + "0"));
        return text;
    }

    public static void Main(string[] args)
    {
        // The number of coins touched comes from the first argument, or 5 when none is given; text
        // that is not a number makes int.Parse throw.
        int coins = args.Length > 0 ? int.Parse(args[0]) : 5;
        // A fixed seed makes each run with the same argument repeat.
        UnityEngine.Random.seed = 2026;
        Host.LevelBuilder = Levels.Build;
        Application.LoadLevel("Main");
        Host.Frames(2);
        Console.WriteLine("Player Coins before: " + PlayerPrefs.GetInt("Player Coins"));
        Console.WriteLine("Missions:" + Missions());

        GameObject player = Levels.At("Player");
        Levels.At("UI Root/Start_In").SendMessage("OnClick");
        Host.Seconds(1);
        // Sends by hand the Go event of GarenAnimationEvent, which sets isStart and gives control
        // back to GarenControl.
        Levels.At("Player/Garen").SendMessage("Go");
        Levels.At("UI Root/PlayMenu/JumpButton").SendMessage("OnPress", true);
        Host.Seconds(1);
        // The start platform scrolls out of the level.
        Levels.At("Map_Begin").SetActive(false);
        Host.Seconds(5);

        for (int i = 0; i < coins; i++)
            Touch(player, Pickup("Coin", "Coin"));
        GameObject prop = new GameObject("Prop");
        GameObject doubleScore = Pickup("DoubleScore", "Surprise");
        doubleScore.transform.parent = prop.transform;
        doubleScore.AddComponent<StopCrazyGold>().Flag = 1007;
        Touch(player, doubleScore);
        Host.Seconds(2);

        GameObject ez = Enemy<EZBig>("EZBig");
        Host.Frame();
        player.SendMessage("OnCollisionEnter2D", new Collision2D(ez, Vector2.right * -1));

        FeverBar fever = Levels.At("UI Root/PlayMenu/PowerBar/FeverBar").GetComponent<FeverBar>();
        // Up to 3000 frames pass until the fever bar is full; the cap ends the wait even if it
        // never fills.
        for (int i = 0; i < 3000 && fever.getValue() < 1f; i++)
            Host.Frame();
        Levels.At("UI Root/PlayMenu/BarButton").SendMessage("OnClick");
        GameObject kq = Enemy<KQ>("KQ");
        Host.Frame();
        Levels.At("Player/Effect/UniqueSkill").SendMessage("OnTriggerEnter2D", kq.GetComponent<Collider2D>());
        Host.Seconds(7);

        player.transform.position = new Vector3(player.transform.position.x, -20, 0);
        Host.Seconds(2);
        Data data = Data.GetData();
        Console.WriteLine("Distance: " + data.GetDis() + " m");
        Console.WriteLine("Score in run: " + data.GetScore());
        Console.WriteLine("Coins in run: " + data.GetCoins());
        Console.WriteLine("Death: " + data.GetDeathBy());

        Levels.At("UI Root/ResurgenceSKIP/Skip").SendMessage("OnClick");
        Host.Seconds(5);
        Transform final = Levels.At("UI Root/Menu/FinalScore").transform;
        Console.WriteLine("Level: " + Application.loadedLevelName);
        Console.WriteLine("Final score: " + final.FindChild("Score").GetComponent<UILabel>().text
            + " (coins " + final.FindChild("Gold").GetComponent<UILabel>().text + ")");
        Console.WriteLine("Grade: " + final.FindChild("BestGrade").GetComponent<UISprite>().spriteName + " "
            + final.FindChild("BestGrade/Level").GetComponent<UISprite>().spriteName);
        Console.WriteLine("Best score: " + PlayerPrefs.GetInt("Player Score"));
        Console.WriteLine("Player Coins after: " + PlayerPrefs.GetInt("Player Coins"));
        Console.WriteLine("Missions:" + Missions());
    }
}
