namespace Dalnolio.Daldedor.ClientLibrary.Templates
{
    using ServerClientShared.Definations;

    /// <summary>
    /// 用于ConfigForLua表模板类为entry提供转换类。
    /// </summary>
    [ServerClientShared.Definations.TemplateMappingOptions("ConfigForLua")]
    public class ConfigForLuaTemplate : ITemplate
    {
        /// <summary>
        /// Id
        /// </summary>
        public string Id { get; internal set; }

        /// <summary>
        /// FileName
        /// </summary>
        public string FileName { get; internal set; }
    }
}
