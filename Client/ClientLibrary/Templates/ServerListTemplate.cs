namespace Dalnolio.Daldedor.ClientLibrary.Templates
{
    using SharedTemplates = Dalnolio.Daldedor.ServerClientShared.Definations.ITemplate;

    /// <summary>
    /// 用于ServerList表模板类为entry提供转换类。
    /// </summary>
    [ServerClientShared.Definations.TemplateMappingOptions("ServerList")]
    public class ServerListTemplate : SharedTemplates
    {
        /// <summary>
        /// Id
        /// </summary>
        public string Id { get; internal set; }

        /// <summary>
        /// ServerName
        /// </summary>
        public string ServerName { get; internal set; }

        /// <summary>
        /// ServerUri
        /// </summary>
        public string ServerUri { get; internal set; }

        /// <summary>
        /// ServerChatUri
        /// </summary>
        public string ChatServerUri { get; internal set; }

        /// <summary>
        /// OpenTime
        /// </summary>
        public System.DateTime ServerOpenTime { get; internal set; }

        /// <summary>
        /// ZoneId
        /// </summary>
        public int ServerZoneId { get; internal set; }

        /// <summary>
        /// ServerType
        /// </summary>
        public Definations.Templates.ServerTagTypes ServerType { get; internal set; }

        /// <summary>
        /// ServerId
        /// </summary>
        public int ServerId { get; internal set; }
    }
}
