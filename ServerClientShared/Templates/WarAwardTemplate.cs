/*
 * Maps a WarAward row: a rank band given by upper and lower limits, plus five award lists. There
 * is one list for each battle outcome, from perfect victory through tie down to crash loss. Each
 * list holds templates with counts.
 */
using System.Collections.Generic;
using Dalnolio.Daldedor.ServerClientShared.Definations;

namespace Dalnolio.Daldedor.ServerClientShared.Templates
{
    [TemplateMappingOptions("WarAward")]
    public class WarAwardTemplate : ITemplate
    {
        public string Id { get; internal set; }

        /// <summary>
        /// The band is stored as two plain ints, and nothing here checks their order.
        /// </summary>
        public int RankUpperLimit { get; internal set; }

        public int RankLowerLimit { get; internal set; }

        public List<TemplateWithCount> PerfectVictoryAwards { get; internal set; }

        public List<TemplateWithCount> VictoryAwards { get; internal set; }

        public List<TemplateWithCount> TieAwards { get; internal set; }

        public List<TemplateWithCount> LoseAwards { get; internal set; }

        public List<TemplateWithCount> CrashLoseAwards { get; internal set; }
    }
}
