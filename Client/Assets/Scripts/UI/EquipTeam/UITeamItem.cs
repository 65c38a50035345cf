using Dalnolio.Daldedor.ClientLibrary.Core.Extensions;
using Daldedor = Dalnolio.Daldedor.ClientLibrary.Core.Entities.Daldedor;

namespace Assets.Scripts.UI.EquipTeam
{
    /// <summary>
    /// One team slot of the team screen: the daldedor's icon (set by the screen), its level, and
    /// three markers: the red one for a possible evolution, the normal one for an empty slot that
    /// can take a daldedor, and the level-up one for a skill that can level up.
    /// </summary>
    internal class UITeamItem : ExtendedMonoBehaviour
    {
        public UITexture Icon;
        public UILabel LblLevel;
        public UISprite RedTip;
        public UISprite NormalTip;
        public UISprite LevelUpTip;

        /// <summary>
        /// A null daldedor leaves the slot empty.
        /// </summary>
        public void UpdateItemData(Daldedor daldedor, byte slot)
        {
            LblLevel.text = daldedor == null ? string.Empty : "Lv." + daldedor.Level;
        }

        public void UpdateLevel(byte level)
        {
            LblLevel.text = "Lv." + level;
        }

        public void ShowEvolveTip(bool show)
        {
            RedTip.enabled = show;
        }

        public void ShowEmptySlotTip(bool show)
        {
            NormalTip.enabled = show;
        }

        public void ShowSkillLevelUpTip(bool show)
        {
            LevelUpTip.enabled = show;
        }
    }
}
