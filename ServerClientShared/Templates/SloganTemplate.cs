using Dalnolio.Daldedor.ServerClientShared.Definations;

namespace Dalnolio.Daldedor.ServerClientShared.Templates
{
    /// <summary>
    /// Slogan模板
    /// </summary>
    [TemplateMappingOptions("Slogan")]
    public class SloganTemplate : ITemplate
    {
        /// <summary>
        /// 属性
        /// </summary>
        public string Id { get; internal set; }

        /// <summary>
        /// 排序编号
        /// </summary>
        public uint SerialNumber { get; internal set; }

        /// <summary>
        /// 显示内容
        /// </summary>
        public string Content { get; internal set; }

        /// <summary>
        /// 性别类型
        /// </summary>
        public SexTypes SexType { get;  internal set; }
    }
}
