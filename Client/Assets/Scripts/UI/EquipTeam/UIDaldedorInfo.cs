/*
 * Fills the portrait from a daldedor's template and level. The labels are set at once, while the
 * big picture is loaded by a coroutine that first frees the picture shown before. FreeItemRes
 * clears the texture and returns it to ResourceManager's cache; it is called by the loader and is
 * also public.
 */
using System.Collections;
using UnityEngine;
using Dalnolio.Daldedor.ClientLibrary.Core.Extensions;
using Dalnolio.Daldedor.ClientLibrary.Core.Managers;
using Daldedor = Dalnolio.Daldedor.ClientLibrary.Core.Entities.Daldedor;

namespace Assets.Scripts.UI.EquipTeam
{
    /// <summary>
    /// The daldedor page's portrait: big picture, name with evolution postfix, level and
    /// attribute.
    /// </summary>
    internal class UIDaldedorInfo : ExtendedMonoBehaviour
    {
        public UITexture Picture;
        public UILabel LblName;
        public UILabel LblLevel;
        public UILabel LblAttribute;

        public void UpdateItemData(Daldedor daldedor)
        {
            LblName.text = daldedor.Temeplate.Name + daldedor.Temeplate.EvolvePostfix;
            // The level is appended as is; for example, level 12 shows Lv.12.
            LblLevel.text = "Lv." + daldedor.Level;
            LblAttribute.text = CommonUtility.GetDaldedorAttribName(daldedor.Temeplate.Attribute);
            LblAttribute.color = CommonUtility.GetColorByDaldedorAttributes(daldedor.Temeplate.Attribute);
            StartCoroutine(CoLoadPicture(daldedor.Temeplate.PictureBig));
        }

        /// <summary>
        /// Releases the picture back to the resource cache.
        /// </summary>
        public void FreeItemRes()
        {
            Texture texture = Picture.mainTexture;
            // Cleared before the release, so the widget never keeps a texture the cache has
            // destroyed.
            Picture.mainTexture = null;
            if (texture != null)
            {
                ResourceManager.Instance.DestroyCachedResource(texture);
            }
        }

        private IEnumerator CoLoadPicture(string assetId)
        {
            FreeItemRes();
            // The callback sets the texture once the load completes; the old picture is already
            // freed by then, so the portrait stays empty meanwhile.
            yield return StartCoroutine(ResourceManager.Instance.CoLoadResource<Texture2D, string>(assetId,
                (id, o, v, result, data) => Picture.mainTexture = o));
        }
    }
}
