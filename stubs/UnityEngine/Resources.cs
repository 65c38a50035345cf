// Stand-in for UnityEngine.Resources: no assets ship, so a prefab is a GameObject that builds itself and art is a blank texture.
namespace UnityEngine
{
    using System.Collections.Generic;

    public static class Resources
    {
        private static readonly Dictionary<string, Object> Loaded = new Dictionary<string, Object>();

        /// <summary>
        /// Loads the prefab at the path (see Load&lt;T&gt;).
        /// </summary>
        public static Object Load(string path)
        {
            return Load<GameObject>(path);
        }

        /// <summary>
        /// For GameObject: the prefab, an empty GameObject named after the last part of the path,
        /// kept out of the scene. Within it and its clones, Transform.Find makes a missing child,
        /// GetComponent adds a missing component, and a component added there gets its empty
        /// public fields of engine types filled (see Scene.Wire). For Texture/Texture2D: a blank
        /// Texture2D. Other types: null. The same path gives the same asset until it is destroyed.
        /// </summary>
        public static T Load<T>(string path) where T : Object
        {
            bool texture = typeof(T) == typeof(Texture) || typeof(T) == typeof(Texture2D);
            if (!texture && typeof(T) != typeof(GameObject) && typeof(T) != typeof(Object))
            {
                return null;
            }

            var key = (texture ? "texture:" : "prefab:") + path;
            Object asset;
            if (!Loaded.TryGetValue(key, out asset) || asset == null)
            {
                var name = path.Substring(path.LastIndexOf('/') + 1);
                if (texture)
                {
                    asset = new Texture2D { name = name };
                }
                else
                {
                    asset = new GameObject(name, false) { IsAsset = true, SelfBuilding = true };
                }

                Loaded[key] = asset;
            }

            return (T)asset;
        }

        /// <summary>
        /// Forgets the loaded assets that have been destroyed.
        /// </summary>
        public static void UnloadUnusedAssets()
        {
            foreach (var key in new List<string>(Loaded.Keys))
            {
                if (Loaded[key] == null)
                {
                    Loaded.Remove(key);
                }
            }
        }
    }
}
