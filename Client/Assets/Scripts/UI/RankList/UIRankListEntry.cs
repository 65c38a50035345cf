using UnityEngine;
using Dalnolio.Daldedor.ClientLibrary.Core.Entities;
using Dalnolio.Daldedor.ClientLibrary.Core.Extensions;
using Dalnolio.Daldedor.ServerClientShared.Entities.Entity;
using Daldedor = Dalnolio.Daldedor.ClientLibrary.Core.Entities.Daldedor;

namespace Assets.Scripts.UI.RankList
{
    /// <summary>
    /// One row of the ranking screen: place, icon (a player photo or a daldedor picture, set by
    /// the screen), name, level and the value ranked by the current tab.
    /// </summary>
    internal class UIRankListEntry : ExtendedMonoBehaviour
    {
        public UILabel LblRank;
        public UITexture Icon;
        public UILabel LblName;
        public UILabel LblLevel;
        public UILabel LblValue;

        /// <summary>
        /// A player of the arena or gallery ranking; index is zero-based. The arena ranks by
        /// battle power, the gallery by daldedors collected.
        /// </summary>
        public void UpdateData(uint index, BasePlayer player)
        {
            SetRow(index, player.Name, player.Level);
            bool gallery = UIRankList.Instance != null && UIRankList.Instance.EnmRankState == UIRankList.RankState.MapCollection;
            LblValue.text = gallery
                ? string.Format(_("收集{0}只"), player.GalleryDaldedorCount)
                : string.Format(_("战力{0}"), player.TotalFightPoint);
        }

        public void UpdateData(uint index, Daldedor daldedor)
        {
            SetRow(index, daldedor.Temeplate.Name + daldedor.Temeplate.EvolvePostfix, daldedor.Level);
            LblValue.text = string.Format(_("战力{0}"), daldedor.DaldedorFightPoint);
        }

        public void UpdateData(uint index, RedEnvelopeEntity entry)
        {
            SetRow(index, entry.Player.Name, entry.Player.Level);
            LblValue.text = string.Format(_("红包{0}个"), entry.Count);
        }

        public void SetIcon(Texture2D texture)
        {
            Icon.mainTexture = texture;
        }

        private void SetRow(uint index, string name, byte level)
        {
            LblRank.text = (index + 1).ToString();
            LblName.text = name;
            LblLevel.text = "Lv." + level;
            Icon.mainTexture = null;
        }
    }
}
