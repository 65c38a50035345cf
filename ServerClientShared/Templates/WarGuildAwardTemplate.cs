/*
 * Has the same shape as the war award row but maps under WarGuildAward. It holds a rank band given
 * by upper and lower limits and five award lists, one for each battle outcome. Each award list
 * holds templates with counts.
 */
using System.Collections.Generic;
using Dalnolio.Daldedor.ServerClientShared.Definations;

namespace Dalnolio.Daldedor.ServerClientShared.Templates
{
    [TemplateMappingOptions("WarGuildAward")]
    public class WarGuildAwardTemplate : ITemplate
    {
        public string Id { get; internal set; }

        public int RankUpperLimit { get; internal set; }

        /// <summary>
        /// Both limits are stored as given, and nothing here compares them.
        /// </summary>
        public int RankLowerLimit { get; internal set; }

        public List<TemplateWithCount> PerfectVictoryAwards { get; internal set; }

        public List<TemplateWithCount> VictoryAwards { get; internal set; }

        public List<TemplateWithCount> TieAwards { get; internal set; }

        public List<TemplateWithCount> LoseAwards { get; internal set; }

        public List<TemplateWithCount> CrashLoseAwards { get; internal set; }
    }
}
