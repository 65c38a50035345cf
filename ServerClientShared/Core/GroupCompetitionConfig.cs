/*
 * Holds contest mob templates in one process-wide static map, keyed first by Level and then by
 * SerialNumber. SetGroupCompetitionConfig fills the map and GetGroupCompetitionConfig reads it.
 * Nothing clears the map, so each load merges into what is already there.
 */
using System.Collections.Generic;
using Dalnolio.Daldedor.ServerClientShared.Templates;

namespace Dalnolio.Daldedor.ServerClientShared.Core
{
    public static class GroupCompetitionConfig
    {
        static readonly Dictionary<int, Dictionary<int, DaldedorContestMobTemplate>> DaldedorContestMobTemplates = new Dictionary<int, Dictionary<int, DaldedorContestMobTemplate>>();

        public static DaldedorContestMobTemplate GetGroupCompetitionConfig(int level, int daldedorNum)
        {
            // Returns null when either the level or the number is missing; daldedorNum is matched
            // against the template's SerialNumber.
            if (DaldedorContestMobTemplates.ContainsKey(level) && DaldedorContestMobTemplates[level].ContainsKey(daldedorNum))
            {
                return DaldedorContestMobTemplates[level][daldedorNum];
            }
            return null;
        }

        public static void SetGroupCompetitionConfig(List<DaldedorContestMobTemplate> contestMobs)
        {
            foreach (DaldedorContestMobTemplate contestMob in contestMobs)
            {
                if (!DaldedorContestMobTemplates.ContainsKey(contestMob.Level))
                {
                    DaldedorContestMobTemplates[contestMob.Level] = new Dictionary<int, DaldedorContestMobTemplate>();
                }
                // A later template with the same Level and SerialNumber replaces the earlier one.
                DaldedorContestMobTemplates[contestMob.Level][contestMob.SerialNumber] = contestMob;
            }
        }
    }
}
