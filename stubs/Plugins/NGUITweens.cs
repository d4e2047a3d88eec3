// Stand-in for NGUI's tweens: a tween moves its value from `from` to `to` over its duration (after its
// delay, in real time as NGUI does, so it plays while the game is paused) and stops at either end.
// UIPlayTween plays the tweens of its target.
using UnityEngine;

public abstract class UITweener : MonoBehaviour
{
    public float duration = 1f;
    public float delay;

    private float factor;
    private bool forward = true;
    private float delayLeft;

    public float tweenFactor
    {
        get { return factor; }
    }

    public void Play()
    {
        Play(true);
    }

    public void PlayForward()
    {
        Play(true);
    }

    public void PlayReverse()
    {
        Play(false);
    }

    public void Play(bool forward)
    {
        this.forward = forward;
        delayLeft = delay;
        enabled = true;
    }

    protected void Restart()
    {
        factor = 0f;
        Play(true);
    }

    void Update()
    {
        if (delayLeft > 0)
        {
            delayLeft -= Time.unscaledDeltaTime;
            return;
        }
        float step = duration > 0 ? Time.unscaledDeltaTime / duration : 1f;
        factor = Mathf.Clamp01(factor + (forward ? step : -step));
        Apply(factor);
        if ((forward && factor >= 1f) || (!forward && factor <= 0f))
            enabled = false;
    }

    protected abstract void Apply(float f);

    protected static T Begin<T>(GameObject go, float duration) where T : UITweener, new()
    {
        T tween = go.GetComponent<T>() ?? go.AddComponent<T>();
        tween.duration = duration;
        tween.Restart();
        return tween;
    }
}

// A tween of one value; until it is given a course, it holds the value it found.
public abstract class ValueTween<T> : UITweener
{
    public T from;
    public T to;
    private bool aimed;

    protected abstract T value { get; set; }
    protected abstract T Lerp(T a, T b, float f);

    void Awake()
    {
        if (!aimed)
            from = to = value;
    }

    protected void Aim(T target)
    {
        aimed = true;
        from = value;
        to = target;
    }

    protected override void Apply(float f)
    {
        value = Lerp(from, to, f);
    }
}

public class TweenPosition : ValueTween<Vector3>
{
    protected override Vector3 value { get { return transform.localPosition; } set { transform.localPosition = value; } }
    protected override Vector3 Lerp(Vector3 a, Vector3 b, float f) { return Vector3.Lerp(a, b, f); }

    public static TweenPosition Begin(GameObject go, float duration, Vector3 pos)
    {
        TweenPosition tween = Begin<TweenPosition>(go, duration);
        tween.Aim(pos);
        return tween;
    }
}

public class TweenScale : ValueTween<Vector3>
{
    protected override Vector3 value { get { return transform.localScale; } set { transform.localScale = value; } }
    protected override Vector3 Lerp(Vector3 a, Vector3 b, float f) { return Vector3.Lerp(a, b, f); }

    public static TweenScale Begin(GameObject go, float duration, Vector3 scale)
    {
        TweenScale tween = Begin<TweenScale>(go, duration);
        tween.Aim(scale);
        return tween;
    }
}

public class TweenRotation : ValueTween<Vector3>
{
    protected override Vector3 value { get { return transform.localEulerAngles; } set { transform.localEulerAngles = value; } }
    protected override Vector3 Lerp(Vector3 a, Vector3 b, float f) { return Vector3.Lerp(a, b, f); }

    public static TweenRotation Begin(GameObject go, float duration, Quaternion rot)
    {
        TweenRotation tween = Begin<TweenRotation>(go, duration);
        tween.Aim(rot.eulerAngles);
        return tween;
    }
}

public class TweenAlpha : ValueTween<float>
{
    protected override float value
    {
        get { UIWidget w = GetComponent<UIWidget>(); return w == null ? 1f : w.color.a; }
        set { UIWidget w = GetComponent<UIWidget>(); if (w != null) w.color.a = value; }
    }

    protected override float Lerp(float a, float b, float f) { return Mathf.Lerp(a, b, f); }
}

public class TweenColor : ValueTween<Color>
{
    protected override Color value
    {
        get { UIWidget w = GetComponent<UIWidget>(); return w == null ? Color.white : w.color; }
        set { UIWidget w = GetComponent<UIWidget>(); if (w != null) w.color = value; }
    }

    protected override Color Lerp(Color a, Color b, float f)
    {
        return new Color(Mathf.Lerp(a.r, b.r, f), Mathf.Lerp(a.g, b.g, f), Mathf.Lerp(a.b, b.b, f), Mathf.Lerp(a.a, b.a, f));
    }
}

/// <summary>
/// This stub moves only the position and needs both ends set, while NGUI's TweenTransform also
/// turns the object toward the rotation of to.
/// </summary>
public class TweenTransform : UITweener
{
    public Transform from;
    public Transform to;

    protected override void Apply(float f)
    {
        if (from != null && to != null)
            transform.position = Vector3.Lerp(from.position, to.position, f);
    }
}

/// <summary>
/// This stub plays only when Play is called and plays every tweener on the target, while NGUI's
/// UIPlayTween also plays on its own trigger, OnClick by default, and picks tweens by group.
/// </summary>
public class UIPlayTween : MonoBehaviour
{
    public GameObject tweenTarget;

    public void Play(bool forward)
    {
        GameObject target = tweenTarget == null ? gameObject : tweenTarget;
        foreach (UITweener tween in target.GetComponents<UITweener>())
            tween.Play(forward);
    }
}
