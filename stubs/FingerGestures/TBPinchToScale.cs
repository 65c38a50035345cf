// Stand-in for the FingerGestures toolbox's pinch-to-scale component (no touch input here; the setting is kept).
using UnityEngine;

public class TBPinchToScale : MonoBehaviour
{
    public static bool CanPinch = true;
}
