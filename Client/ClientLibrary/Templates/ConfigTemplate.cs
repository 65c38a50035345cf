namespace Dalnolio.Daldedor.ClientLibrary.Templates
{
    using SharedTemplates = Dalnolio.Daldedor.ServerClientShared.Definations.ITemplate;

    /// <summary>
    /// 用于Config表模板类为entry提供转换类。
    /// </summary>
    [ServerClientShared.Definations.TemplateMappingOptions("Config")]
    public class ConfigTemplate : SharedTemplates
    {
        /// <summary>
        /// Id
        /// </summary>
        public string Id { get; internal set; }

        /// <summary>
        /// UpdateServerUri
        /// </summary>
        public string UpdateServerUri { get; internal set; }

        /// <summary>
        /// UpgradeAddressUri
        /// </summary>
        public string UpgradeAddressUri { get; internal set; }

        /// <summary>
        /// UpdateServerDir
        /// </summary>
        public string UpdateServerDir { get; internal set; }

        /// <summary>
        /// ServerStatusUri
        /// </summary>
        public string ServerStatusUri { get; internal set; }

        /// <summary>
        /// UpdateConfigUri
        /// </summary>
        public string UpdateConfigUri { get; internal set; }

        /// <summary>
        /// UpdateConfigLocalName
        /// </summary>
        public string UpdateConfigLocalName { get; internal set; }

        /// <summary>
        /// ResourceListVersion
        /// </summary>
        public int ResourceListVersion { get; internal set; }

        /// <summary>
        /// Developer
        /// </summary>
        public bool Developer { get; internal set; }

        /// <summary>
        /// ConfigVersion
        /// </summary>
        public int ConfigVersion { get; set; }

        /// <summary>
        /// Version
        /// </summary>
        public ulong Version { get; internal set; }
    }
}
