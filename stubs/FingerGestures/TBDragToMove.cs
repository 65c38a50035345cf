// Stand-in for the FingerGestures toolbox's drag-to-move component (no touch input here; the settings are kept).
using UnityEngine;

public class TBDragToMove : MonoBehaviour
{
    public static bool CanDrag = true;

    public static int width;

    public static int height;

    public static Vector3 boxSize;
}
