namespace Dalnolio.Daldedor.ClientLibrary.Core.Operations
{
    /// <summary>
    /// Fights and rounds counted since the game started.
    /// </summary>
    public class FightStatistics
    {
        public int FightAllCount { get; set; }

        public int FightRoundCount { get; set; }
    }
}
