using Dalnolio.Daldedor.ServerClientShared.Definations;

namespace Dalnolio.Daldedor.ClientLibrary.Core.Operations
{
    /// <summary>
    /// One line of the sea war's battle report: what happened to an island and whether it was a
    /// big (global) island.
    /// </summary>
    public class BattleReport
    {
        public bool BigIslandReport { get; set; }

        public GlobalIslandHistory IslandHistory { get; set; }
    }
}
