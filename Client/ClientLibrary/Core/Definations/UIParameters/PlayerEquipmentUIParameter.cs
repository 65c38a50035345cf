/*
 * Settings for the equipment screen: one equipment to show and a second to compare, the current
 * and previous page, a preview flag, a filter for eligible equipment, a slot position and a jewel
 * item. Two flags set how a jewel level-up is handled. Every property only stores and returns its
 * field, so the screen that reads this object must read the fields together.
 */
using Dalnolio.Daldedor.ClientLibrary.Core.Entities;
using Dalnolio.Daldedor.ClientLibrary.Core.Operations.Filters;
using Dalnolio.Daldedor.ServerClientShared.Definations;

namespace Dalnolio.Daldedor.ClientLibrary.Core.Definations.UIParameters
{
    public class PlayerEquipmentUIParameter : IUIParameter
    {
        /// <summary>
        /// Picks between levelling a loose jewel and levelling a jewel that is already set in
        /// equipment.
        /// </summary>
        public enum LevelupJewelFlag
        { 
            LevelUpJewel,
            LevelUpEquippedJewel
        }
        /// <summary>
        /// A new instance defaults to the equipped-jewel path unless a caller switches it.
        /// </summary>
        public LevelupJewelFlag EnmLevelupJewelFlag = LevelupJewelFlag.LevelUpEquippedJewel;

        /// <summary>
        /// Starts false and stays false until a caller sets it.
        /// </summary>
        public bool IsClickJewelLevelupButton = false;

        /// <summary>
        /// 装备部位
        /// </summary>
        private PlayerEquipmentPart enmPart;

        private PlayerEquipment equipment;

            /// <summary>
        ///  当前要显示的装备，如果为null则是产看装备的图纸
        /// </summary>
        public PlayerEquipment Equipment
        {
            get { return equipment; }
            set { equipment = value; }
        }

        /// <summary>
        /// Null leaves the screen with nothing to compare against.
        /// </summary>
        private PlayerEquipment equipment2;
        /// <summary>
        /// 当前第二个要对比的装备，如果为null
        /// </summary>
        public PlayerEquipment Equipment2
        {
            get { return equipment2; }
            set { equipment2 = value; }
        }

        private PlayerEquipmentUIPages enmShowPage;
        /// <summary>
        /// 显示者哪个界面
        /// </summary>
        public PlayerEquipmentUIPages ShowPage
        {
            get { return enmShowPage; }
            set { enmShowPage = value; }
        }

        /// <summary>
        /// Kept next to ShowPage so the screen can tell which page it came from.
        /// </summary>
        private PlayerEquipmentUIPages enmPreviousPage;
        /// <summary>
        /// 前一个界面
        /// </summary>
        public PlayerEquipmentUIPages PreviousPage
        {
            get { return enmPreviousPage; }
        set { enmPreviousPage = value; }
        }

        private bool previewMode;
        /// <summary>
        /// 是否是预览装备模式，如果是则不能装备
        /// </summary>
        public bool PreviewMode
        {
            get { return previewMode; }
            set { previewMode = value; }
        }

        /// <summary>
        /// Any IFilter implementation can be supplied. It decides which PlayerEquipment entries
        /// count as valid to equip.
        /// </summary>
        private IFilter<PlayerEquipment> equipmentFilter;
        /// <summary>
        /// 装备条件
        /// </summary>
        public IFilter<PlayerEquipment> EquipmentFilter
        {
            get { return equipmentFilter; }
            set { equipmentFilter = value; }
        }

        /// <summary>
        /// Stored as a byte, so positions range from 0 to 255.
        /// </summary>
        private byte position;

        public byte Position
        {
            get { return position; }
            set { position = value; }
        }

        /// <summary>
        /// The jewel item that the level-up flags act on.
        /// </summary>
        private Item jewelItemInfo;

        public Item JewelItemInfo
        {
            get { return jewelItemInfo; }
            set { jewelItemInfo = value; }
        }
    }
}
