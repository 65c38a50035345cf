/*
 * Contract for a player's destiny tower progress: the current layer, the last sweep time, the
 * sweep count and bought sweep count, and the time of the last boss fight.
 */
using System;

namespace Dalnolio.Daldedor.ServerClientShared.Entities
{
    public interface IDestinyTowerEntity : IEntity
    {
        byte Layer { get; set; }

        DateTime LastSweepTime { get; set; }

        byte SweepCount { get; set; }

        byte BuySweepCount { get; set; }

        DateTime LastFightWithBossTime { get; set; }
    }
}
