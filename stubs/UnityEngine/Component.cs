// Stand-in for UnityEngine.Component, Behaviour and MonoBehaviour: parts attached to a GameObject, scripts with coroutines.
namespace UnityEngine
{
    using System.Collections;
    using System.Collections.Generic;

    public abstract class Component : Object
    {
        internal GameObject Owner;

        internal override Object NameHolder
        {
            get { return Owner; }
        }

        public GameObject gameObject
        {
            get { return Owner; }
        }

        public Transform transform
        {
            get { return Owner.transform; }
        }

        public T GetComponent<T>()
        {
            return Owner.GetComponent<T>();
        }

        /// <summary>
        /// Components of type T on this object and its descendants, depth first, skipping
        /// inactive objects unless includeInactive is set.
        /// </summary>
        public T[] GetComponentsInChildren<T>(bool includeInactive = false)
        {
            var found = new List<T>();
            Collect(Owner.transform, found, includeInactive);
            return found.ToArray();
        }

        private static void Collect<T>(Transform t, List<T> found, bool includeInactive)
        {
            if (!includeInactive && !t.gameObject.activeInHierarchy)
            {
                return;
            }

            foreach (var c in t.gameObject.Components)
            {
                if (c is T)
                {
                    found.Add((T)(object)c);
                }
            }

            for (int i = 0; i < t.childCount; i++)
            {
                Collect(t.GetChild(i), found, includeInactive);
            }
        }
    }

    public abstract class Behaviour : Component
    {
        internal bool Enabled = true;

        /// <summary>
        /// Switching it raises OnEnable/OnDisable on an awake script of an active object.
        /// </summary>
        public bool enabled
        {
            get { return Enabled; }
            set
            {
                if (Enabled == value)
                {
                    return;
                }

                Enabled = value;
                var mb = this as MonoBehaviour;
                if (!ReferenceEquals(mb, null) && mb.Awoken && Owner.Live && !IsDestroyed)
                {
                    Scene.Send(mb, value ? "OnEnable" : "OnDisable");
                }
            }
        }
    }

    public abstract class MonoBehaviour : Behaviour
    {
        internal bool Awoken;

        internal bool Started;

        /// <summary>
        /// Runs the routine at once up to its first yield; see Coroutine for how each yielded
        /// value is waited for.
        /// </summary>
        public Coroutine StartCoroutine(IEnumerator routine)
        {
            return Coroutines.Start(this, routine);
        }
    }
}
