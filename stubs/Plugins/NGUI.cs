// Stand-in for the NGUI widgets the scripts use: labels, sprites, sliders, toggles, grids and buttons
// keep their values; nothing is drawn.
using UnityEngine;

public class UIWidget : MonoBehaviour
{
    public Color color = Color.white;
}

public class UILabel : UIWidget
{
    private string content = string.Empty;

    public string text
    {
        get { return content; }
        set { content = value ?? string.Empty; }
    }
}

public class UISprite : UIWidget
{
    public enum Type
    {
        Simple,
        Sliced,
        Tiled,
        Filled,
    }

    private float fill = 1f;

    public string spriteName;
    public Type type;

    public float fillAmount
    {
        get { return fill; }
        set { fill = Mathf.Clamp01(value); }
    }
}

public class UISlider : MonoBehaviour
{
    private float current;

    public float value
    {
        get { return current; }
        set { current = Mathf.Clamp01(value); }
    }
}

public class UIToggle : MonoBehaviour
{
    public bool value;
}

public class UIGrid : MonoBehaviour
{
    /// <summary>
    /// Nothing moves here; in NGUI, setting this repositions the grid's children.
    /// </summary>
    public bool repositionNow;
}

public class UIImageButton : MonoBehaviour
{
}
