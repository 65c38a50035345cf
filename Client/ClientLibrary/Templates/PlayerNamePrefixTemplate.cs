namespace Dalnolio.Daldedor.ClientLibrary.Templates
{
    using SharedTemplates = Dalnolio.Daldedor.ServerClientShared.Definations.ITemplate;

    /// <summary>
    /// 用于PlayerNamePrefix表模板类为entry提供转换类。
    /// </summary>
    [ServerClientShared.Definations.TemplateMappingOptions("PlayerNamePrefix")]
    public class PlayerNamePrefixTemplate : SharedTemplates
    {
        /// <summary>
        /// ID
        /// </summary>
        public string Id { get; internal set; }

        /// <summary>
        /// 名称
        /// </summary>
        public string Name { get; internal set; }
    }
}
