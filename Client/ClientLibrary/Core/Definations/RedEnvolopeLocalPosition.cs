using UnityEngine;

namespace Dalnolio.Daldedor.ClientLibrary.Core.Definations
{
    /// <summary>
    /// Where the red envelope panel sits over one screen, in the screen's local coordinates.
    /// </summary>
    public class RedEnvolopeLocalPosition
    {
        public RedEnvolopeLocalPosition(Vector3 localPosition)
        {
            LocalPosition = localPosition;
        }

        public Vector3 LocalPosition { get; private set; }
    }
}
