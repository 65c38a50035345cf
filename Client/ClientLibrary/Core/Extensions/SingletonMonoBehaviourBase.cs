/*
 * Singleton base for Unity components. The first read of Instance creates a new GameObject named
 * after the type and adds the component. Unity runs Awake right away during AddComponent, so Awake
 * and then OnAwake run inside that first read. The new object is then parented under the scene
 * object at path Scripts/Singletons and marked DontDestroyOnLoad. Subclasses put their setup in
 * OnAwake.
 */
namespace Dalnolio.Daldedor.ClientLibrary.Core.Extensions
{
    using System;

    using UnityEngine;

    using Dalnolio.Daldedor.ClientLibrary.Core.DebugTools;

    /// <summary>
    /// Inherit from this class to create a Singleton for MonoBehaviour classes.
    /// </summary>
    /// <typeparam name="TMonoBehaviour">The type of the MonoBehaviour singleton.</typeparam>
    public abstract class SingletonMonoBehaviourBase<TMonoBehaviour> : ExtendedMonoBehaviour
        where TMonoBehaviour : ExtendedMonoBehaviour
    {
        /// <summary>
        /// Static in a generic class, so there is one flag per TMonoBehaviour type, not one shared
        /// across all singletons.
        /// </summary>
        private static bool _hasInit = false;

        protected SingletonMonoBehaviourBase()
        {
        }

        protected abstract void OnAwake();

        public static TMonoBehaviour Instance
        {
            get
            {
                return SingletonCreator.Instance;
            }
        }

        public void Awake()
        {
            // A second component of the same type, for example one placed in a scene by hand,
            // throws here after logging a fatal message.
            if (_hasInit)
            {
                var desc = "A SingletonMonoBehaviourBase is being initialized again.";
                DebugLog.LogFatal(desc);
                throw new Exception(desc);
            }

            _hasInit = true;
            this.OnAwake();
        }

        /// <summary>
        /// Internal class to create singleton
        /// </summary>
        private static class SingletonCreator
        {
            private static Transform _singletonParent;
            internal static readonly TMonoBehaviour Instance = CreateInstance();

            private static TMonoBehaviour CreateInstance()
            {
                // _singletonParent starts null, so this lookup runs during the one-time creation.
                // GameObject.Find returns only active objects, so an active Scripts/Singletons
                // object must exist first or .transform throws.
                if (_singletonParent == null)
                {
                    var scriptsParent = GameObject.Find("Scripts/Singletons");
                    _singletonParent = scriptsParent.transform;
                }

                try
                {
                    var go = new GameObject(typeof(TMonoBehaviour).ToString());
                    var s = go.AddComponent<TMonoBehaviour>();
                    s.transform.parent = _singletonParent;

                    DontDestroyOnLoad(s);
                    return s;
                }
                catch (Exception e)
                {
                    DebugLog.LogFatal("{0},{1}", e.Message, e.StackTrace);
                    // The bare throw rethrows the original exception after logging, so its stack
                    // trace is kept.
                    throw;
                }
            }
        }
    }
}
