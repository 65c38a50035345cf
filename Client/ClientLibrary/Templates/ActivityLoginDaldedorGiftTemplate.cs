/*
 * One row of the ActivityLoginDaldedorGift table, mapped by name through TemplateMappingOptions.
 * It gives the awards of one activity for reaching a number of login days.
 */
namespace Dalnolio.Daldedor.ClientLibrary.Templates
{
    using System.Collections.Generic;
    using Dalnolio.Daldedor.ServerClientShared.Definations;

    /// <summary>
    /// 用于ActivityLoginDaldedorGift表模板类为entry提供转换类。
    /// </summary>
    [ServerClientShared.Definations.TemplateMappingOptions("ActivityLoginDaldedorGift")]
    public class ActivityLoginDaldedorGiftTemplate : IBaseActivityTemplate
    {
        public string Id { get; internal set; }

        public ActivityType Type { get; internal set; }

        /// <summary>
        /// Tells this row apart from the other rows of the same activity.
        /// </summary>
        public int SerialNumber { get; internal set; }

        public string ActivityUniqueId { get; internal set; }

        /// <summary>
        /// 登录天数
        /// </summary>
        public byte RequireLoginDays { get; internal set; }

        public int RelicCount { get; internal set; }

        /// <summary>
        /// What the row grants, each entry with a count.
        /// </summary>
        public List<TemplateWithCount> Awards { get; internal set; }
    }
}
