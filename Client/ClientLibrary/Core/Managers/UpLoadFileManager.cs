// The photo store the players' uploaded avatars come from is an outside service; its stand-in
// here is the branch of LoadPhoto that answers every photo with blank placeholder art.
namespace Dalnolio.Daldedor.ClientLibrary.Core.Managers
{
    using System;
    using UnityEngine;
    using Dalnolio.Daldedor.ClientLibrary.Core.Extensions;
    using Dalnolio.Daldedor.ClientLibrary.Core.Resource;

    /// <summary>
    /// 头像管理器：the players' avatars. A player who uploaded a photo (UploadAvatarTime set) shows
    /// it from the photo store; the store is an outside service, and here it answers each photo
    /// with blank placeholder art. Other players show their chosen avatar icon. The textures are
    /// cached resources (the callback's flag is true): let them go with DestroyCachedResource.
    /// </summary>
    public class UpLoadFileManager : SingletonMonoBehaviourBase<UpLoadFileManager>
    {
        private UpLoadFileManager()
        {
        }

        protected override void OnAwake()
        {
        }

        public void LoadPhoto(Guid playerId, string avatarIconId, DateTime uploadAvatarTime, Action<Texture2D, bool> callback)
        {
            if (uploadAvatarTime != default(DateTime))
            {
                LoadCached(string.Format("photo/{0}_{1:yyyyMMddHHmmss}", playerId, uploadAvatarTime), callback);
                return;
            }

            LoadLocalTexture(playerId, avatarIconId, callback);
        }

        /// <summary>
        /// The avatar icon that ships with the game.
        /// </summary>
        public void LoadLocalTexture(Guid playerId, string avatarIconId, Action<Texture2D, bool> callback)
        {
            LoadCached(avatarIconId, callback);
        }

        private void LoadCached(string assetId, Action<Texture2D, bool> callback)
        {
            StartCoroutine(ResourceManager.Instance.CoLoadResource<Texture2D, string>(assetId,
                (id, texture, version, result, data) => callback(texture, true)));
        }
    }
}
