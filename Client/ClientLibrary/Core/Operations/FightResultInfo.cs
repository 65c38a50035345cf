using Dalnolio.Daldedor.ServerClientShared.Entities.Entity;

namespace Dalnolio.Daldedor.ClientLibrary.Core.Operations
{
    /// <summary>
    /// One fight waiting to be played back: its record, what it gave, and the name shown for the
    /// next opponent.
    /// </summary>
    public class FightResultInfo
    {
        /// <summary>
        /// The award starts empty: the island fights fill in only what they gave.
        /// </summary>
        public FightResultInfo()
        {
            FightAward = new PlayerChangesAfterFight();
        }

        public Record FightRecord { get; set; }

        public PlayerChangesAfterFight FightAward { get; set; }

        public string NextFightPlayerName { get; set; }
    }
}
