using System.Collections.Generic;

using Dalnolio.Daldedor.ServerClientShared.Definations;

namespace Dalnolio.Daldedor.ServerClientShared.Templates
{
    /// <summary>
    /// 神器的属性值加成
    /// </summary>
    [TemplateMappingOptions("RelicAttribute")]
    public class RelicAttributeTemplate : ITemplate
    {
        /// <summary>
        /// 必须属性
        /// </summary>
        public string Id { get;  internal set; }

        /// <summary>
        /// 必须属性
        /// </summary>
        public string Description { get;  internal set; }

        /// <summary>
        /// 必须属性
        /// </summary>
        public RelicAttributeType Type { get; internal set; }

        /// <summary>
        /// 属性增加的值
        /// </summary>
        public ushort Value { get;  internal set; }

        /// <summary>
        /// 最大强化等级
        /// </summary>
        public int MaxLevel { get;  internal set; }

        /// <summary>
        /// 等级提升后属性的提升值
        /// </summary>
        public int LevelUpIncrement { get;  internal set; }

        /// <summary>
        /// 各强化等级信息
        /// </summary>
        public List<PlayerEquipmentLevelInfo> LevelInfos { get;  internal set; }
    }
}
