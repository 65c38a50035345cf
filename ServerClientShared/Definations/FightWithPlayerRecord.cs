/*
 * Logs one fight with another player: the enemy, the result, the rank before and after, the time,
 * and whether this side attacked.
 */
using System;

namespace Dalnolio.Daldedor.ServerClientShared.Definations
{
    [Serializable]
    public class FightWithPlayerRecord
    {
        public Guid EnemyId { get; set; }

        public bool IsWin { get; set; }

        public int PreviousRank { get; set; }

        public int CurrentRank { get; set; }

        public DateTime Time { get; set; }

        public bool IsAttacker { get; set; }
    }
}
