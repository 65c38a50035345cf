/*
 * Shows one reward item in the monster panel: a rarity-coloured frame, an icon loaded
 * asynchronously, a count prefixed with a multiplication sign, and a name. Before each icon load
 * and on destroy, the icon texture is taken off the widget and handed back to the resource
 * manager's cache.
 */
using System;
using System.Collections;
using Assets.Scripts.UI.Tools;
using UnityEngine;
using Dalnolio.Daldedor.ClientLibrary.Core.Extensions;
using Dalnolio.Daldedor.ClientLibrary.Core.Managers;

namespace Assets.Scripts.UI.UICountryWar
{
    public class UIMonsterAwardEntry : ExtendedMonoBehaviour
    {
        #region Unity fields

        public UISprite SprFrameColor;
        public UITexture TexFrame;
        public UITexture TexIcon;
        public UILabel LblNum;
        public UILabel LblName;

        #endregion

        /// <summary>
        /// The icon appears only after the coroutine's load finishes; the labels are set at once.
        /// </summary>
        internal void UpdateData(byte rarity, string icon, int num,string nameStr)
        {
            SpriteTools.Instance.SetTextureColorByRarity(TexFrame, rarity, SprFrameColor);
            StartCoroutine(CoLoadIcon(TexIcon, icon));
            LblNum.text = String.Format(_("×{0}"), num);
            LblName.text = String.Format(_("{0}"), nameStr);
        }

        private IEnumerator CoLoadIcon(UITexture assetTexture, string assetId)
        {
            // Releases the previous icon before loading, so a refilled row does not keep the old
            // texture cached.
            DestroyIcon();
            // The callback writes to the widget passed in, which for every call here is TexIcon.
            yield return StartCoroutine(ResourceManager.Instance.CoLoadResource<Texture2D, string>(assetId,
                (id, o, v, result, data) => { assetTexture.mainTexture = o; }));
        }

        private void OnDestroy()
        {
            DestroyIcon();
        }

        private void DestroyIcon()
        {
            // The widget is cleared before the release, so it never keeps pointing at a texture
            // already returned to the cache; a null texture means nothing was loaded, and the
            // method returns early.
            Texture tTexture = TexIcon.mainTexture;
            TexIcon.mainTexture = null;
            if (tTexture == null)
            {
                return;
            }

            ResourceManager.Instance.DestroyCachedResource(tTexture);
        }
    }
}
