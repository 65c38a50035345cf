namespace Dalnolio.Daldedor.ServerClientShared.Templates
{
    /// <summary>
    /// 装备升级属性
    /// </summary>
    public class EquipmentLevelUpAttribute
    {
        /// <summary>
        /// 等级
        /// </summary>
        public byte Level { get; set; }

        /// <summary>
        /// 游戏币
        /// </summary>
        public uint ConsumeGameMoney { get; set; }
    }
}
