// Stand-in for UnityEngine.GameObject: a named node of the scene tree holding components.
namespace UnityEngine
{
    using System;
    using System.Collections.Generic;

    public sealed class GameObject : Object
    {
        internal readonly List<Component> Components = new List<Component>();

        private readonly Transform _transform;

        internal bool ActiveSelf = true;

        /// <summary>
        /// In the scene and active in the hierarchy, as last announced to its behaviours.
        /// </summary>
        internal bool Live;

        /// <summary>
        /// The root of a prefab loaded by Resources.Load: kept out of the scene.
        /// </summary>
        internal bool IsAsset;

        /// <summary>
        /// Part of a loaded prefab or of its clones: Find makes missing children and
        /// GetComponent adds missing components.
        /// </summary>
        internal bool SelfBuilding;

        public GameObject(string name) : this(name, true)
        {
        }

        internal GameObject(string name, bool inScene)
        {
            this.name = name;
            tag = "Untagged";
            _transform = new Transform(this);
            Components.Add(_transform);
            if (inScene)
            {
                Scene.Roots.Add(this);
                Live = true;
            }
        }

        public Transform transform
        {
            get { return _transform; }
        }

        public GameObject gameObject
        {
            get { return this; }
        }

        public int layer { get; set; }

        public string tag { get; set; }

        public bool activeSelf
        {
            get { return ActiveSelf; }
        }

        public bool activeInHierarchy
        {
            get
            {
                for (var t = _transform; !ReferenceEquals(t, null); t = t.parent)
                {
                    if (!t.gameObject.ActiveSelf)
                    {
                        return false;
                    }
                }

                return true;
            }
        }

        /// <summary>
        /// Legacy name of activeInHierarchy.
        /// </summary>
        public bool active
        {
            get { return activeInHierarchy; }
        }

        /// <summary>
        /// Raises OnEnable/OnDisable on the behaviours of this object and its children whose
        /// state changes (and Awake on those never woken).
        /// </summary>
        public void SetActive(bool value)
        {
            if (ActiveSelf == value)
            {
                return;
            }

            ActiveSelf = value;
            Scene.Refresh(this);
        }

        /// <summary>
        /// The active object at a path from a scene root ("Scripts/Singletons"); a single name
        /// is searched anywhere in the scene. Never builds prefab parts.
        /// </summary>
        public static GameObject Find(string name)
        {
            var parts = name.Trim('/').Split(new[] { '/' }, 2);
            if (parts.Length == 1)
            {
                foreach (var go in Scene.LiveObjects())
                {
                    if (go.name == parts[0])
                    {
                        return go;
                    }
                }

                return null;
            }

            foreach (var root in Scene.Roots.ToArray())
            {
                if (root.name != parts[0])
                {
                    continue;
                }

                var found = Scene.FindPath(root.transform, parts[1], false);
                if (!ReferenceEquals(found, null) && found.gameObject.Live)
                {
                    return found.gameObject;
                }
            }

            return null;
        }

        public T AddComponent<T>() where T : Component
        {
            return (T)AddComponent(typeof(T));
        }

        /// <summary>
        /// Creates the component through its (possibly private) constructor; Awake and OnEnable
        /// run before this returns when the object is active in the scene.
        /// </summary>
        public Component AddComponent(Type componentType)
        {
            if (!Scene.CanAdd(componentType))
            {
                throw new ArgumentException("Cannot add a component of type " + componentType);
            }

            var c = (Component)Activator.CreateInstance(componentType, true);
            c.Owner = this;
            Components.Add(c);
            if (SelfBuilding)
            {
                Scene.Wire(c);
            }

            var mb = c as MonoBehaviour;
            if (!ReferenceEquals(mb, null) && Live)
            {
                Scene.Activate(mb);
            }

            return c;
        }

        public T GetComponent<T>()
        {
            return (T)(object)GetComponent(typeof(T));
        }

        /// <summary>
        /// The first component of the type; within a prefab a missing one is added.
        /// </summary>
        public Component GetComponent(Type type)
        {
            var c = FindComponent(type);
            if (ReferenceEquals(c, null) && SelfBuilding && Scene.CanAdd(type))
            {
                c = AddComponent(type);
            }

            return c;
        }

        internal Component FindComponent(Type type)
        {
            foreach (var c in Components)
            {
                if (type.IsInstanceOfType(c))
                {
                    return c;
                }
            }

            return null;
        }

        /// <summary>
        /// Calls the named method (any visibility) on every behaviour of this active object.
        /// </summary>
        public void SendMessage(string methodName)
        {
            if (!Live)
            {
                return;
            }

            foreach (var c in Components.ToArray())
            {
                var mb = c as MonoBehaviour;
                if (!ReferenceEquals(mb, null) && !mb.IsDestroyed)
                {
                    Scene.Send(mb, methodName);
                }
            }
        }
    }
}
