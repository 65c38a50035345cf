using Dalnolio.Daldedor.ServerClientShared.Definations;

namespace Dalnolio.Daldedor.ServerClientShared.Templates
{
  /// <summary>
    /// 图鉴模板信息 
    /// </summary>
    [TemplateMappingOptions("Gallery")]
    public class GalleryTemplate : ITemplate
    {
        /// <summary>
        /// ID
        /// </summary>
        public string Id { get; internal set; }

        /// <summary>
        /// DALDEDOR TEMPLATE ID
        /// </summary>
        public string DaldedorTemplateId { get; internal set; }

        /// <summary>
        /// DALDEDOR流水号
        /// </summary>
        public int SerialNumber { get; internal set; }

        /// <summary>
        /// DALDEDOR 野外ID
        /// </summary>
        public int RaceId { get; internal set; }

        /// <summary>
        /// 下一级 模板ID
        /// </summary>
        public string NextGalleryTemplateId { get; internal set; }

        /// <summary>
        /// 下一级 ID
        /// </summary>
        public string NextGalleryId { get; internal set; }

        /// <summary>
        /// 图鉴条目基础数据
        /// </summary>
        public DaldedorAttribute Gallery { get; internal set; }
    }
}
