// Stand-in for NGUI's NGUITools: the global sound volume and the search up the parents.
using UnityEngine;

public static class NGUITools
{
    public static float soundVolume { get; set; } = 1f;

    /// <summary>
    /// The first T on the object or one of its parents (never added), or null.
    /// </summary>
    public static T FindInParents<T>(GameObject go) where T : Component
    {
        for (var t = go == null ? null : go.transform; t != null; t = t.parent)
        {
            var found = t.gameObject.FindComponent(typeof(T)) as T;
            if (found != null)
            {
                return found;
            }
        }

        return null;
    }
}
