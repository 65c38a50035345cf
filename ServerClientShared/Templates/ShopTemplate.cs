using Dalnolio.Daldedor.ServerClientShared.Definations;

namespace Dalnolio.Daldedor.ServerClientShared.Templates
{
    /// <summary>
    /// 商城的物品模板
    /// </summary>
    [TemplateMappingOptions("Shop")]
    public class ShopTemplate : ITemplate
    {
        /// <summary>
        /// 固有属性
        /// </summary>
        public string Id { get; internal set; }

        /// <summary>
        /// 物品编号
        /// </summary>
        public string ItemId { get;  internal set; }

        /// <summary>
        /// 物品数量
        /// </summary>
        public byte ItemCount { get;  internal set; }

        /// <summary>
        /// 物品折扣,0到1之间
        /// </summary>
        public float ItemDiscount { get;  internal set; }

        /// <summary>
        /// 玩家等级低限制
        /// </summary>
        public byte PlayerLevelLowerLimit { get;  internal set; }

        /// <summary>
        /// 玩家等级高限制
        /// </summary>
        public byte PlayerLevelUpperLimit { get;  internal set; }

        /// <summary>
        /// 玩家Vip等级低限制
        /// </summary>
        public byte PlayerVipLowerLimit { get;  internal set; }

        /// <summary>
        /// 玩家Vip等级高限制
        /// </summary>
        public byte PlayerVipUpperLimit { get;  internal set; }
    }
}
