namespace Dalnolio.Daldedor.ClientLibrary.Templates
{
    using ServerClientShared.Definations;
    using SharedTemplates = Dalnolio.Daldedor.ServerClientShared.Definations.ITemplate;

    /// <summary>
    /// 用于PlayerNamePostfix表模板类为entry提供转换类。
    /// </summary>
    [ServerClientShared.Definations.TemplateMappingOptions("PlayerNamePostfix")]
    public class PlayerNamePostfixTemplate : SharedTemplates
    {
        /// <summary>
        /// ID
        /// </summary>
        public string Id { get; internal set; }

        /// <summary>
        /// 后缀名
        /// </summary>
        public string Name { get; internal set; }

        /// <summary>
        /// 性别
        /// </summary>
        public GenderTypes Gender { get; internal set; }
    }
}
