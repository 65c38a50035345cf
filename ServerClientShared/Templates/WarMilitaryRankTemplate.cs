/*
 * Maps one military rank: its fight point lower limit, its serial number, the id of the next
 * title, the title names for the red and blue armies, and a NeedRecord flag.
 */
using Dalnolio.Daldedor.ServerClientShared.Definations;

namespace Dalnolio.Daldedor.ServerClientShared.Templates
{
    [TemplateMappingOptions("WarMilitaryRank")]
    public class WarMilitaryRankTemplate : ITemplate
    {
        public string Id { get; internal set; }

        public int FightPointLowerLimit { get; internal set; }

        public int SerialNumber { get; internal set; }

        public string NextTitleId { get; internal set; }

        public string RedArmyTitle { get; internal set; }

        public string BlueArmyTitle { get; internal set; }

        public bool NeedRecord { get; internal set; }
    }
}
