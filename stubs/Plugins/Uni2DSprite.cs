// Stand-in for the Uni2D plug-in's sprite: its animation keeps its clips and which one plays.
using UnityEngine;

public class Uni2DSprite : MonoBehaviour
{
    public Uni2DSpriteAnimation spriteAnimation = new Uni2DSpriteAnimation();
}

public class Uni2DAnimationClip
{
}

public class Uni2DSpriteAnimation
{
    public Uni2DAnimationClip[] clips = new Uni2DAnimationClip[0];
    public int playingClip = -1;

    public int ClipCount
    {
        get { return clips.Length; }
    }

    public Uni2DAnimationClip GetClipByIndex(int index)
    {
        return index < clips.Length ? clips[index] : null;
    }

    public void Play(int index)
    {
        playingClip = index;
    }
}
