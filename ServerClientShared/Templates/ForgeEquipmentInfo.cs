namespace Dalnolio.Daldedor.ServerClientShared.Templates
{
    /// <summary>
    /// 装备洗练基础信息
    /// </summary>
    /// <remarks>
    /// !品质(递增)|!几率
    /// 如下配置表示装备卓越品质洗练属性升级百分之70几率且洗练属性升级幅度加倍
    /// 4|0.7
    /// </remarks>
    public class ForgeEquipmentInfo
    {
        /// <summary>
        /// 装备品质
        /// </summary>
        public byte Rarity { get; internal set; }

        /// <summary>
        /// 洗练幅度加倍的几率
        /// </summary>
        public float Rate { get; internal set; }
    }
}
