namespace Dalnolio.Daldedor.ClientLibrary.Core.Managers
{
    using System;
    using System.Collections;
    using System.Collections.Generic;
    using UnityEngine;
    using Dalnolio.Daldedor.ClientLibrary.Core.Extensions;
    using Dalnolio.Daldedor.ClientLibrary.Core.Resource;

    /// <summary>
    /// 资源管理器：loads prefabs and textures by asset id. No asset server or bundle ships here, so
    /// the engine's loader answers: a prefab that builds itself as it is used, and blank
    /// placeholder art for every texture.
    /// </summary>
    public class ResourceManager : SingletonMonoBehaviourBase<ResourceManager>
    {
        /// <summary>
        /// How many holders each cached asset has; it is destroyed when the last one lets it go.
        /// </summary>
        private readonly Dictionary<UnityEngine.Object, int> _cacheHolders = new Dictionary<UnityEngine.Object, int>();

        private ResourceManager()
        {
        }

        protected override void OnAwake()
        {
        }

        /// <summary>
        /// Loads the asset of the id and hands it to the callback with the load result and the
        /// caller's index. A cached asset is shared and must be let go with DestroyCachedResource,
        /// any other with DestroyResource. checkUpdate and loadAsync are kept as the callers pass
        /// them: there is no update server, and loading ends at once.
        /// </summary>
        public IEnumerator CoLoadResource<T, TData>(string id, Action<string, T, string, ResourceLoadResult, TData> callback,
            bool cache = true, bool checkUpdate = false, bool loadAsync = false, TData index = default(TData))
            where T : UnityEngine.Object
        {
            T asset = string.IsNullOrEmpty(id) ? null : Resources.Load<T>(id);
            if (asset != null && cache)
            {
                int holders;
                _cacheHolders.TryGetValue(asset, out holders);
                _cacheHolders[asset] = holders + 1;
            }

            if (callback != null)
            {
                callback(id, asset, string.Empty, asset == null ? ResourceLoadResult.NotFound : ResourceLoadResult.Success, index);
            }

            yield break;
        }

        /// <summary>
        /// Destroys an asset loaded without the cache.
        /// </summary>
        public void DestroyResource(UnityEngine.Object asset)
        {
            Destroy(asset);
        }

        /// <summary>
        /// Lets one holder of a cached asset go; the last one destroys it.
        /// </summary>
        public void DestroyCachedResource(UnityEngine.Object asset)
        {
            int holders;
            if (asset == null || !_cacheHolders.TryGetValue(asset, out holders))
            {
                return;
            }

            if (holders > 1)
            {
                _cacheHolders[asset] = holders - 1;
                return;
            }

            _cacheHolders.Remove(asset);
            Destroy(asset);
        }
    }
}
