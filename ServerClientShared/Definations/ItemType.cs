/*
 * Int-backed item kinds, numbered by position from Consumable 0 to ActivityItem 18.
 */
namespace Dalnolio.Daldedor.ServerClientShared.Definations
{
[DoNotRenameMember]
    public enum ItemType : int
    {
        Consumable,
        ExpBerry,
        Berry,
        SkillBook,
        EvolveItem,
        GachaItem,
        Key,
        GenerateItem,
        GameMoneyBox,
        RealMoneyBox,
        LearnItem, //    学习道具
        EquipmentBox,
        TreasureBox,
        EnhanceMaterial,
        /// <summary>
        /// The hex notes on VipBox and DrillTool match their positions, 14 and 16; inserting a
        /// member above them shifts both.
        /// </summary>
        VipBox, // 0x0000e, //月卡10
        Jewel, //龙晶
        DrillTool,  // 打孔器 0X00010
        DaldedorEgg,
        ActivityItem ,
    }
}
