using System.Collections;
using UnityEngine;
using Dalnolio.Daldedor.ClientLibrary.Core.Extensions;
using Dalnolio.Daldedor.ClientLibrary.Core.Managers;
using Dalnolio.Daldedor.ServerClientShared.Templates;
using Daldedor = Dalnolio.Daldedor.ClientLibrary.Core.Entities.Daldedor;

namespace Assets.Scripts.UI.EquipTeam
{
    /// <summary>
    /// One skill slot of a daldedor on the team screen: the skill's icon, name and level, and a
    /// marker when it can level up. A slot the daldedor has no skill in is hidden.
    /// </summary>
    internal class UISkillItem : ExtendedMonoBehaviour
    {
        public UITexture Icon;
        public UILabel LblName;
        public UILabel LblLevel;
        public UISprite NormalTip;

        /// <summary>
        /// True when the skills are only looked at (another player's daldedor, or one opened from
        /// the skill screen): the level-up marker is not shown.
        /// </summary>
        public bool ViewDetailMode { get; set; }

        /// <summary>
        /// skillSlot is zero-based.
        /// </summary>
        public void UpdateItemData(Daldedor daldedor, byte skillSlot)
        {
            string skillId = daldedor.Temeplate.GetSkillByNum(skillSlot);
            gameObject.SetActive(!string.IsNullOrEmpty(skillId));
            if (string.IsNullOrEmpty(skillId))
            {
                return;
            }

            var template = TemplateManager.Instance.FindTemplateFromCache<DaldedorSkillTemplate>(skillId);
            LblName.text = template.Name;
            LblLevel.text = "Lv." + daldedor.SkillLevels[skillSlot];
            StartCoroutine(CoLoadIcon(template.Picture));
        }

        public void ShowNormalTip(bool show)
        {
            NormalTip.enabled = show && !ViewDetailMode;
        }

        /// <summary>
        /// Releases the icon back to the resource cache.
        /// </summary>
        public void FreeItemRes()
        {
            Texture texture = Icon.mainTexture;
            Icon.mainTexture = null;
            if (texture != null)
            {
                ResourceManager.Instance.DestroyCachedResource(texture);
            }
        }

        private IEnumerator CoLoadIcon(string assetId)
        {
            FreeItemRes();
            yield return StartCoroutine(ResourceManager.Instance.CoLoadResource<Texture2D, string>(assetId,
                (id, o, v, result, data) => Icon.mainTexture = o));
        }
    }
}
