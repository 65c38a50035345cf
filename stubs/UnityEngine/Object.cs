// Stand-in for UnityEngine.Object: names, the null test of destroyed objects, Instantiate, Destroy, FindObjectOfType.
namespace UnityEngine
{
    public class Object
    {
        private string _name;

        internal bool IsDestroyed;

        /// <summary>
        /// The object whose name this one shows (a component shows its GameObject's name).
        /// </summary>
        internal virtual Object NameHolder
        {
            get { return this; }
        }

        public string name
        {
            get { return NameHolder._name; }
            set { NameHolder._name = value; }
        }

        /// <summary>
        /// As in Unity, a destroyed object compares equal to null.
        /// </summary>
        public static bool operator ==(Object x, Object y)
        {
            bool xNull = ReferenceEquals(x, null) || x.IsDestroyed;
            bool yNull = ReferenceEquals(y, null) || y.IsDestroyed;
            if (xNull || yNull)
            {
                return xNull && yNull;
            }

            return ReferenceEquals(x, y);
        }

        public static bool operator !=(Object x, Object y)
        {
            return !(x == y);
        }

        /// <summary>
        /// Clones the GameObject (or the GameObject of the component) with its children and
        /// components, re-pointing references into the clone, then runs Awake on the clone.
        /// </summary>
        public static Object Instantiate(Object original)
        {
            return Scene.Clone(original);
        }

        public static T Instantiate<T>(T original) where T : Object
        {
            return (T)Scene.Clone(original);
        }

        /// <summary>
        /// Destroys the object at the end of the current frame.
        /// </summary>
        public static void Destroy(Object obj)
        {
            Scene.Destroy(obj, false);
        }

        public static void DestroyImmediate(Object obj)
        {
            Scene.Destroy(obj, true);
        }

        /// <summary>
        /// No scene is ever unloaded here, so every object already survives.
        /// </summary>
        public static void DontDestroyOnLoad(Object target)
        {
        }

        /// <summary>
        /// The first component of type T on an active object of the scene, or null.
        /// </summary>
        public static T FindObjectOfType<T>() where T : Object
        {
            foreach (var go in Scene.LiveObjects())
            {
                foreach (var c in go.Components)
                {
                    var found = c as T;
                    if (!ReferenceEquals(found, null))
                    {
                        return found;
                    }
                }
            }

            return null;
        }
    }
}
