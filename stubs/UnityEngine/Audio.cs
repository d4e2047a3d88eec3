// Stand-ins for Unity's audio: a source keeps its clip and whether it plays; the last clip played
// at a point is kept; the listener's volume is kept. Nothing is heard.
namespace UnityEngine
{
    public class AudioClip : Object
    {
        public AudioClip(string name) { this.name = name; }
    }

    public class AudioSource : Behaviour
    {
        public AudioClip clip;
        public bool mute;
        public bool isPlaying { get; private set; }

        public void Play() { isPlaying = true; }
        public void Stop() { isPlaying = false; }

        public static void PlayClipAtPoint(AudioClip clip, Vector3 position) { Host.LastClipAtPoint = clip; }
    }

    public static class AudioListener
    {
        public static float volume = 1f;
    }

    public class Material : Object
    {
        private readonly System.Collections.Generic.Dictionary<string, Color> colors = new System.Collections.Generic.Dictionary<string, Color>();

        public int renderQueue;

        public void SetColor(string propertyName, Color color) { colors[propertyName] = color; }
        public Color GetColor(string propertyName) { Color c; colors.TryGetValue(propertyName, out c); return c; }
    }

    public class Renderer : Behaviour
    {
        public Material sharedMaterial = new Material();
    }

    public class SpriteRenderer : Renderer
    {
        public Color color = Color.white;
    }
}
