// Stand-in for NGUI's input parts: EventDelegate, UIButton, UIEventListener, UIToggle, UIInput (a click is the OnClick message sent to the object).
using System.Collections.Generic;
using UnityEngine;

public class EventDelegate
{
    public delegate void Callback();

    private readonly Callback _callback;

    public EventDelegate(Callback call)
    {
        _callback = call;
    }

    public void Execute()
    {
        if (_callback != null)
        {
            _callback();
        }
    }

    public static void Execute(List<EventDelegate> list)
    {
        if (list == null)
        {
            return;
        }

        for (int i = 0; i < list.Count; i++)
        {
            list[i].Execute();
        }
    }
}

public class UIButton : MonoBehaviour
{
    public List<EventDelegate> onClick = new List<EventDelegate>();

    private bool _isEnabled = true;

    /// <summary>
    /// A button that is not enabled ignores clicks.
    /// </summary>
    public bool isEnabled
    {
        get { return enabled && _isEnabled; }
        set { _isEnabled = value; }
    }

    private void OnClick()
    {
        if (isEnabled)
        {
            EventDelegate.Execute(onClick);
        }
    }
}

public class UIEventListener : MonoBehaviour
{
    public delegate void VoidDelegate(GameObject go);

    public delegate void BoolDelegate(GameObject go, bool state);

    public VoidDelegate onClick;

    public BoolDelegate onPress;

    private void OnClick()
    {
        if (onClick != null)
        {
            onClick(gameObject);
        }
    }

    /// <summary>
    /// The object's listener, added if it has none.
    /// </summary>
    public static UIEventListener Get(GameObject go)
    {
        var listener = go.GetComponent<UIEventListener>();
        if (listener == null)
        {
            listener = go.AddComponent<UIEventListener>();
        }

        return listener;
    }
}

public class UIToggle : MonoBehaviour
{
    /// <summary>
    /// The enabled toggles, among which a group acts as radio buttons.
    /// </summary>
    private static readonly List<UIToggle> List = new List<UIToggle>();

    /// <summary>
    /// Non-zero: checking this toggle clears the others of the same group.
    /// </summary>
    public int group;

    /// <summary>
    /// Lets the checked toggle of a group be cleared.
    /// </summary>
    public bool optionCanBeNone;

    public List<EventDelegate> onChange = new List<EventDelegate>();

    private bool _value;

    /// <summary>
    /// Setting a new value runs onChange.
    /// </summary>
    public bool value
    {
        get { return _value; }
        set
        {
            if (group == 0 || value || optionCanBeNone)
            {
                Set(value);
            }
        }
    }

    private void Set(bool state)
    {
        if (_value == state)
        {
            return;
        }

        if (state && group != 0)
        {
            foreach (var other in List.ToArray())
            {
                if (other != this && other.group == group)
                {
                    other.Set(false);
                }
            }
        }

        _value = state;
        EventDelegate.Execute(onChange);
    }

    private void OnEnable()
    {
        List.Add(this);
    }

    private void OnDisable()
    {
        List.Remove(this);
    }

    private void OnClick()
    {
        if (enabled)
        {
            value = !value;
        }
    }
}

public class UIInput : MonoBehaviour
{
    public string value { get; set; } = string.Empty;

    public string defaultText { get; set; }
}
