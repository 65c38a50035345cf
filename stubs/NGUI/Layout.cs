// Stand-in for NGUI's layout parts: UIPanel, UIScrollView, UIGrid, UITable, UIRoot, UIProgressBar, UISlider.
using UnityEngine;

public class UIPanel : UIRect
{
    private float _alpha = 1f;

    public override float alpha
    {
        get { return _alpha; }
        set { _alpha = value; }
    }

    public int depth { get; set; }

    public Vector2 clipOffset { get; set; }
}

public class UIScrollView : MonoBehaviour
{
    /// <summary>
    /// Nothing scrolls here, so the view is always at its start.
    /// </summary>
    public void ResetPosition()
    {
    }
}

public class UIGrid : MonoBehaviour
{
    public float cellWidth = 200f;

    /// <summary>
    /// True: inactive children take no cell.
    /// </summary>
    public bool hideInactive;

    /// <summary>
    /// Set it to lay the grid out on its next Update.
    /// </summary>
    public bool repositionNow;

    /// <summary>
    /// Puts the children in a row of cells, in their order.
    /// </summary>
    public void Reposition()
    {
        int cell = 0;
        for (int i = 0; i < transform.childCount; i++)
        {
            var child = transform.GetChild(i);
            if (hideInactive && !child.gameObject.activeSelf)
            {
                continue;
            }

            child.localPosition = new Vector3(cell * cellWidth, 0f, child.localPosition.z);
            cell++;
        }
    }

    /// <summary>
    /// Makes the transform a child of the grid (keeping its world scale) and lays the grid out.
    /// </summary>
    public void AddChild(Transform trans)
    {
        trans.parent = transform;
        Reposition();
    }

    private void Update()
    {
        if (repositionNow)
        {
            repositionNow = false;
            Reposition();
        }
    }
}

public class UITable : MonoBehaviour
{
    /// <summary>
    /// Stacks the active children top-down in their order, each below the height of the
    /// widget on the one before it.
    /// </summary>
    public void Reposition()
    {
        float y = 0f;
        for (int i = 0; i < transform.childCount; i++)
        {
            var child = transform.GetChild(i);
            if (!child.gameObject.activeSelf)
            {
                continue;
            }

            child.localPosition = new Vector3(0f, y, child.localPosition.z);
            var widget = child.gameObject.FindComponent(typeof(UIWidget)) as UIWidget;
            y -= widget == null ? 0f : widget.height;
        }
    }
}

public class UIRoot : MonoBehaviour
{
    /// <summary>
    /// NGUI's default manual height, which is also Screen.height here.
    /// </summary>
    public int activeHeight
    {
        get { return 720; }
    }
}

public class UIProgressBar : MonoBehaviour
{
    private float _value;

    /// <summary>
    /// From 0 to 1.
    /// </summary>
    public float value
    {
        get { return _value; }
        set { _value = value < 0f ? 0f : value > 1f ? 1f : value; }
    }
}

public class UISlider : UIProgressBar
{
}
