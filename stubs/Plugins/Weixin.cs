// Stand-in for the WeChat share plug-in: it keeps what was sent where; nothing leaves the device.
using System.Collections.Generic;

public enum WXScene
{
    WXSceneSession,
    WXSceneTimeline,
}

public class Weixin
{
    public static readonly Weixin instance = new Weixin();

    public readonly List<KeyValuePair<WXScene, string>> shared = new List<KeyValuePair<WXScene, string>>();

    public void ShareWithImage(string imagePath, WXScene scene)
    {
        shared.Add(new KeyValuePair<WXScene, string>(scene, imagePath));
    }
}
