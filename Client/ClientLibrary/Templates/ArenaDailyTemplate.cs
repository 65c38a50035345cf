/*
 * One row of the ArenaDaily table: the daily arena reward for ranks between two limits. It holds a
 * fixed RealMoney and Honor, and awards that change by weekday.
 */
namespace Dalnolio.Daldedor.ClientLibrary.Templates
{
    using System.Collections.Generic;
    using Dalnolio.Daldedor.ServerClientShared.Definations;
    using SharedTemplates = Dalnolio.Daldedor.ServerClientShared.Definations.ITemplate;

    /// <summary>
    /// 用于ArenaDaily表模板类为entry提供转换类。
    /// </summary>
    [ServerClientShared.Definations.TemplateMappingOptions("ArenaDaily")]
    public class ArenaDailyTemplate : SharedTemplates
    {
        public string Id { get; internal set; }

        public int ArenaRankLowerLimit { get; internal set; }

        public int ArenaRankUpperLimit { get; internal set; }

        public uint RealMoney { get; internal set; }

        public uint Honor { get; internal set; }

        /// <summary>
        /// Awards that depend on the weekday, given beside the fixed amounts.
        /// </summary>
        public List<AwardsWeekDay> AwardsByWeekDay { get; internal set; }
    }
}
