// Stand-in for UnityEngine.Transform: parent and children, '/' path lookup, local and world position and scale.
namespace UnityEngine
{
    using System.Collections.Generic;

    /// <summary>
    /// Rotations are kept but not applied: world position and scale compose translation and
    /// scale only.
    /// </summary>
    public sealed class Transform : Component
    {
        private Transform _parent;

        internal readonly List<Transform> Children = new List<Transform>();

        internal Transform(GameObject owner)
        {
            Owner = owner;
            localScale = Vector3.one;
            localRotation = Quaternion.identity;
        }

        public Vector3 localPosition { get; set; }

        public Vector3 localScale { get; set; }

        public Quaternion localRotation { get; set; }

        public Vector3 localEulerAngles { get; set; }

        /// <summary>
        /// Here eulerAngles reads and writes the local angles, and localEulerAngles is stored apart
        /// from localRotation. In Unity, eulerAngles is the world rotation, and the two local
        /// properties are views of one rotation.
        /// </summary>
        public Vector3 eulerAngles
        {
            get { return localEulerAngles; }
            set { localEulerAngles = value; }
        }

        public Vector3 position
        {
            get
            {
                if (ReferenceEquals(_parent, null))
                {
                    return localPosition;
                }

                var p = _parent.position;
                var s = _parent.LossyScale;
                var l = localPosition;
                return new Vector3(p.x + s.x * l.x, p.y + s.y * l.y, p.z + s.z * l.z);
            }

            set
            {
                if (ReferenceEquals(_parent, null))
                {
                    localPosition = value;
                    return;
                }

                var p = _parent.position;
                var s = _parent.LossyScale;
                localPosition = new Vector3(Div(value.x - p.x, s.x), Div(value.y - p.y, s.y), Div(value.z - p.z, s.z));
            }
        }

        internal Vector3 LossyScale
        {
            get
            {
                var s = localScale;
                if (ReferenceEquals(_parent, null))
                {
                    return s;
                }

                var p = _parent.LossyScale;
                return new Vector3(s.x * p.x, s.y * p.y, s.z * p.z);
            }
        }

        /// <summary>
        /// Setting it keeps the world position and scale, and raises OnEnable/OnDisable where
        /// activity changes.
        /// </summary>
        public Transform parent
        {
            get { return _parent; }
            set
            {
                if (ReferenceEquals(value, _parent))
                {
                    return;
                }

                for (var t = value; !ReferenceEquals(t, null); t = t._parent)
                {
                    if (ReferenceEquals(t, this))
                    {
                        return;
                    }
                }

                var worldPosition = position;
                var worldScale = LossyScale;
                SetParentRaw(value);
                position = worldPosition;
                if (!ReferenceEquals(value, null))
                {
                    var p = value.LossyScale;
                    worldScale = new Vector3(Div(worldScale.x, p.x), Div(worldScale.y, p.y), Div(worldScale.z, p.z));
                }

                localScale = worldScale;
                Scene.Refresh(Owner);
            }
        }

        internal void SetParentRaw(Transform value)
        {
            if (ReferenceEquals(_parent, null))
            {
                Scene.Roots.Remove(Owner);
            }
            else
            {
                _parent.Children.Remove(this);
            }

            _parent = value;
            if (ReferenceEquals(value, null))
            {
                if (!Owner.IsAsset)
                {
                    Scene.Roots.Add(Owner);
                }
            }
            else
            {
                value.Children.Add(this);
            }
        }

        public int childCount
        {
            get { return Children.Count; }
        }

        public Transform GetChild(int index)
        {
            return Children[index];
        }

        /// <summary>
        /// The descendant at a '/' path of names, or null; within a prefab a missing one is made.
        /// </summary>
        public Transform Find(string name)
        {
            // Unity's Find never creates objects. Here, a missing child of a self-building prefab
            // or clone is made on lookup.
            return Scene.FindPath(this, name, true);
        }

        public Transform FindChild(string name)
        {
            return Scene.FindPath(this, name, true);
        }

        private static float Div(float a, float d)
        {
            return d == 0f ? 0f : a / d;
        }
    }
}
