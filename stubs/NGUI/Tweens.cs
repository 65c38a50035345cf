// Stand-in for NGUI's tweens: UITweener, TweenPosition, TweenAlpha, TweenScale, run on the game clock.
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// After delay seconds, moves from "from" to "to" over duration seconds of game time. A Once
/// tween then disables itself and runs what SetOnFinished gave it; Loop and PingPong go on.
/// </summary>
public abstract class UITweener : MonoBehaviour
{
    public enum Style
    {
        Once,
        Loop,
        PingPong,
    }

    public Style style = Style.Once;

    public float delay;

    public float duration = 1f;

    private readonly List<EventDelegate> _onFinished = new List<EventDelegate>();

    private float _elapsed;

    public void SetOnFinished(EventDelegate.Callback del)
    {
        _onFinished.Clear();
        _onFinished.Add(new EventDelegate(del));
    }

    private void Update()
    {
        _elapsed += Time.deltaTime;
        if (_elapsed < delay)
        {
            return;
        }

        float factor = duration > 0f ? (_elapsed - delay) / duration : 1f;
        if (style == Style.Once)
        {
            if (factor >= 1f)
            {
                OnUpdate(1f);
                enabled = false;
                EventDelegate.Execute(_onFinished);
                return;
            }
        }
        else
        {
            int lap = (int)factor;
            factor -= lap;
            if (style == Style.PingPong && lap % 2 == 1)
            {
                factor = 1f - factor;
            }
        }

        OnUpdate(factor);
    }

    protected abstract void OnUpdate(float factor);

    protected static Vector3 Lerp(Vector3 a, Vector3 b, float t)
    {
        return new Vector3(a.x + (b.x - a.x) * t, a.y + (b.y - a.y) * t, a.z + (b.z - a.z) * t);
    }
}

public class TweenPosition : UITweener
{
    public Vector3 from;

    public Vector3 to;

    protected override void OnUpdate(float factor)
    {
        transform.localPosition = Lerp(from, to, factor);
    }
}

public class TweenScale : UITweener
{
    public Vector3 from = Vector3.one;

    public Vector3 to = Vector3.one;

    protected override void OnUpdate(float factor)
    {
        transform.localScale = Lerp(from, to, factor);
    }
}

/// <summary>
/// Fades the widget or panel on the same object.
/// </summary>
public class TweenAlpha : UITweener
{
    public float from = 1f;

    public float to = 1f;

    protected override void OnUpdate(float factor)
    {
        var rect = gameObject.FindComponent(typeof(UIRect)) as UIRect;
        if (rect != null)
        {
            rect.alpha = from + (to - from) * factor;
        }
    }
}
