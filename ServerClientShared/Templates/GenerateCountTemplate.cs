using Dalnolio.Daldedor.ServerClientShared.Definations;

namespace Dalnolio.Daldedor.ServerClientShared.Templates
{
    /// <summary>
    /// 生成Daldedor/Equipment次数模板
    /// </summary>
    [TemplateMappingOptions("GenerateCount")]
    public class GenerateCountTemplate : ITemplate
    {
        /// <summary>
        /// 模板ID
        /// </summary>
        public string Id { get; internal set; }

        /// <summary>
        /// 生成数量
        /// </summary>
        public byte GenerateNum { get; internal set; }

        /// <summary>
        /// 等级限值
        /// </summary>
        public byte LevelLimited { get; internal set; }

        /// <summary>
        /// 钻石消耗
        /// </summary>
        public uint ConsumeRealMoney { get; internal set; }
    }
}
