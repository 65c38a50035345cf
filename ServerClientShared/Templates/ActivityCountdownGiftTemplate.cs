using Dalnolio.Daldedor.ServerClientShared.Definations;

namespace Dalnolio.Daldedor.ServerClientShared.Templates
{
    /// <summary>
    /// 倒计时礼包: an award given once SecondCount seconds have passed.
    /// </summary>
    [TemplateMappingOptions("ActivityCountdownGift")]
    public class ActivityCountdownGiftTemplate : IBaseActivityTemplate
    {
        public string Id { get; internal set; }

        public ActivityType Type { get; internal set; }

        public int SerialNumber { get; internal set; }

        public string ActivityUniqueId { get; internal set; }

        public int SecondCount { get; internal set; }

        /// <summary>
        /// The awarded item and its count.
        /// </summary>
        public string TemplateId { get; internal set; }

        public int Count { get; internal set; }

        public string Picture { get; internal set; }

        public int RelicCount { get; internal set; }
    }
}
