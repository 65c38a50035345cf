// Stand-in for NGUI's widgets: UIRect, UIWidget, UILabel, UISprite, UITexture (they hold their values; nothing draws).
using UnityEngine;

public abstract class UIRect : MonoBehaviour
{
    public abstract float alpha { get; set; }
}

public class UIWidget : UIRect
{
    public enum Pivot
    {
        TopLeft,
        Top,
        TopRight,
        Left,
        Center,
        Right,
        BottomLeft,
        Bottom,
        BottomRight,
    }

    private Color _color = Color.white;

    public Color color
    {
        get { return _color; }
        set { _color = value; }
    }

    public override float alpha
    {
        get { return _color.a; }
        set { _color.a = value; }
    }

    public int width { get; set; } = 100;

    public int height { get; set; } = 100;

    public Pivot pivot { get; set; } = Pivot.Center;

    public Texture mainTexture { get; set; }

    /// <summary>
    /// NGUI sizes the widget from its sprite or texture; no art ships here, so the size stays.
    /// </summary>
    public void MakePixelPerfect()
    {
    }
}

public class UILabel : UIWidget
{
    public string text { get; set; } = string.Empty;

    public int fontSize { get; set; } = 16;
}

public class UISprite : UIWidget
{
    public string spriteName { get; set; }
}

public class UITexture : UIWidget
{
}
