// The host's part of the stand-in engine: what Unity, the device and the player would do around the
// scripts. It advances frames, builds a level's objects when one is loaded, registers Resources paths,
// presses an input for a frame, names the Game Center user and adds friends, and keeps what the scripts
// hand outside the game (log lines, an opened address, a screenshot, the last clip played at a point,
// the Game Center board shown). Nothing else lives here.
using System;
using System.Collections.Generic;

namespace UnityEngine
{
    public static class Host
    {
        public static Action<string> LevelBuilder;
        public static readonly List<string> Log = new List<string>();
        public static string OpenedUrl;
        public static string Screenshot;
        public static AudioClip LastClipAtPoint;
        public static string ShownLeaderboard;

        public static void Reset()
        {
            Scene.Clear();
            PlayerPrefs.DeleteAll();
            Time.time = 0;
            Time.timeScale = 1;
            Time.deltaTime = 0;
            Input.Clear();
            Resources.registered.Clear();
            Social.Clear();
            AudioListener.volume = 1;
            LastClipAtPoint = null;
            ShownLeaderboard = null;
            Application.loadedLevelName = string.Empty;
            OpenedUrl = null;
            Screenshot = null;
            LevelBuilder = null;
            Log.Clear();
        }

        public static void Frame()
        {
            Scene.Frame();
        }

        public static void Frames(int count)
        {
            for (int i = 0; i < count; i++)
                Scene.Frame();
        }

        public static void Seconds(float seconds)
        {
            Frames((int)Math.Ceiling(seconds / Time.frameTime - 0.001f));
        }

        internal static void BuildLevel(string level)
        {
            if (LevelBuilder != null)
                LevelBuilder(level);
        }

        // An asset: an object outside the scene, as a prefab is.
        public static GameObject Asset(string name)
        {
            return new GameObject(name, false);
        }

        public static void RegisterResource(string path, Object asset)
        {
            Resources.registered[path] = asset;
        }

        public static void PressButton(string buttonName)
        {
            Input.Press(buttonName);
        }

        public static void PressKey(KeyCode key)
        {
            Input.Press(key.ToString());
        }

        public static void SetScreen(int width, int height)
        {
            Screen.width = width;
            Screen.height = height;
        }

        public static void SetUser(string id, string userName)
        {
            Social.user = new Social.LocalUser(id, userName);
        }

        public static void AddFriend(string id, string userName, long score, string board)
        {
            Social.user.friendList.Add(new Social.UserProfile(id, userName));
            Social.Keep(id, score, board);
        }
    }
}
