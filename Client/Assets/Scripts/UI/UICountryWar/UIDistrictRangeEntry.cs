/*
 * Fills one row of a war ranking list, as either a player row or a guild row. Each UpdateData
 * overload sets the rank badge, hides the other layout's container, shows its own, and fills its
 * labels from the rank record. A row can be reused for either kind, because every call sets the
 * visibility of both containers.
 */
using System.Globalization;
using Assets.Scripts.UI.Tools;
using Dalnolio.Daldedor.ClientLibrary.Core.Extensions;
using Dalnolio.Daldedor.ClientLibrary.Core.Managers;
using Dalnolio.Daldedor.ServerClientShared.Definations;
using UnityEngine;

namespace Assets.Scripts.UI.UICountryWar
{
    public class UIDistrictRangeEntry : ExtendedMonoBehaviour
    {
        public UISprite Spr1;
        public UISprite Spr2;
        public UISprite Spr3;
        public UISprite SprN;
        public UILabel LblRank;
        public Transform TfmPersonal;
        public Transform TfmGuild;
        public UILabel LblCountryName;
        public UILabel LblMilitaryRank;
        public UILabel LblName;
        public UILabel LblVictoryPoint;
        public UILabel LblCountryNameGuild;
        public UILabel LblVictoryPointGuild;
        public UILabel LblGuildName;

        /// <summary>
        /// Player row. The military rank title is worked out from both the war points and the force
        /// type, not read from the record.
        /// </summary>
        internal void UpdateData(int index, WarRankInfo rankInfo)
        {
            SetSprRankByRank(index);
            UITools.Instance.HideGameObject(TfmGuild.gameObject);
            UITools.Instance.ShowGameObject(TfmPersonal.gameObject);
            LblCountryName.text = _(GameManager.Instance.CountryWarLogic.GetColorForceNameByForceType(rankInfo.ForceType, false));
            LblMilitaryRank.text = _(GameManager.Instance.CountryWarLogic.GetWarMilitaryRankTitle(rankInfo.WarPoint, rankInfo.ForceType));
            LblName.text = rankInfo.PlayerName;
            // Formats the number with the invariant culture, so it does not depend on the device's
            // culture settings.
            LblVictoryPoint.text = rankInfo.WarPoint.ToString(CultureInfo.InvariantCulture);
        }

        /// <summary>
        /// Guild row. It uses the same badge logic but has no military rank label to fill.
        /// </summary>
        internal void UpdateData(int index, WarGuildRankInfo guildRankInfo)
        {
            SetSprRankByRank(index);
            UITools.Instance.HideGameObject(TfmPersonal.gameObject);
            UITools.Instance.ShowGameObject(TfmGuild.gameObject);
            LblCountryNameGuild.text = _(GameManager.Instance.CountryWarLogic.GetColorForceNameByForceType(guildRankInfo.ForceType, false));
            LblVictoryPointGuild.text = guildRankInfo.WarPoint.ToString(CultureInfo.InvariantCulture);
            LblGuildName.text = guildRankInfo.GuildName;
        }

        private void SetSprRankByRank(int rank)
        {
            // Hides all four badges first, so a reused row never keeps a badge from an earlier
            // rank.
            UITools.Instance.HideGameObject(Spr1.gameObject, Spr2.gameObject, Spr3.gameObject, SprN.gameObject);

            if (rank == 1) UITools.Instance.ShowGameObject(Spr1.gameObject);
            else if (rank == 2) UITools.Instance.ShowGameObject(Spr2.gameObject);
            else if (rank == 3) UITools.Instance.ShowGameObject(Spr3.gameObject);
            else
            {
                // Any rank other than 1 to 3, including zero or a negative value, shows the
                // generic badge. For example, rank 7 shows SprN with "7".
                UITools.Instance.ShowGameObject(SprN.gameObject);
                // LblRank is written only in this branch, so for ranks 1 to 3 it keeps whatever
                // text it had before.
                LblRank.text = rank.ToString(CultureInfo.InvariantCulture);
            }
        }
    }
}
