using Dalnolio.Daldedor.ServerClientShared.Definations;

namespace Dalnolio.Daldedor.ServerClientShared.Templates
{
    /// <summary>
    /// 装备背包扩展表
    /// </summary>
    [TemplateMappingOptions("EquipmentBagExpand")]
    public class EquipmentBagExpandTemplate : ITemplate
    {
        /// <summary>
        /// 等级
        /// </summary>
        public string Id { get; internal set; }

        /// <summary>
        /// 扩展后的上限
        /// </summary>
        public ushort BagTopLimit { get; internal set; }

        /// <summary>
        /// 消耗钻石
        /// </summary>
        public uint ConsumeRealMoney { get; internal set; }

        /// <summary>
        /// 下一级ID
        /// </summary>
        public string NextId { get; internal set; }
    }
}
