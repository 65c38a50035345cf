/*
 * Holds one row of the table named "ResourceIcon" in the mapping attribute: an id, three
 * lower-limit amounts and a picture string. Getters are public and setters internal, so only this
 * assembly fills them. The game-money limit is a ulong, while the real-money and honor limits are
 * uint, so they cover different ranges.
 */
namespace Dalnolio.Daldedor.ClientLibrary.Templates
{
    using SharedTemplates = Dalnolio.Daldedor.ServerClientShared.Definations.ITemplate;

    /// <summary>
    /// 用于ResourceIcon表模板类为entry提供转换类。
    /// </summary>
    [ServerClientShared.Definations.TemplateMappingOptions("ResourceIcon")]
    public class ResourceIconTemplate : SharedTemplates
    {
        public string Id { get; internal set; }

        /// <summary>
        /// GameMoneyLowerLimit
        /// </summary>
        public ulong GameMoneyLowerLimit { get; internal set; }

        /// <summary>
        /// RealMoneyLowerLimit
        /// </summary>
        public uint RealMoneyLowerLimit { get; internal set; }

        /// <summary>
        /// 功勋数量区间
        /// </summary>
        public uint HonorLowerLimit { get; internal set; }

        /// <summary>
        /// 图片
        /// </summary>
        public string Picture { get; internal set; }
    }
}
