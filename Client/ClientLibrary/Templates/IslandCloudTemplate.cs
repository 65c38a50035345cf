namespace Dalnolio.Daldedor.ClientLibrary.Templates
{
    using SharedTemplates = Dalnolio.Daldedor.ServerClientShared.Definations.ITemplate;

    /// <summary>
    /// 用于IslandCloud表模板类为entry提供转换类。
    /// </summary>
    [ServerClientShared.Definations.TemplateMappingOptions("IslandCloud")]
    public class IslandCloudTemplate : SharedTemplates
    {
        /// <summary>
        /// Id
        /// </summary>
        public string Id { get; internal set; }

        /// <summary>
        /// Sn
        /// </summary>
        public byte Sn { get; internal set; }

        /// <summary>
        /// X
        /// </summary>
        public int X { get; internal set; }

        /// <summary>
        /// Y
        /// </summary>
        public int Y { get; internal set; }

        /// <summary>
        /// ResId
        /// </summary>
        public string ResId { get; internal set; }

        /// <summary>
        /// area
        /// </summary>
        public int area { get; internal set; }
    }
}
