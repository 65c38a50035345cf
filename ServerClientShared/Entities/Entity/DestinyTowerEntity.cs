/*
 * Records a tower layer, sweep counts and the last sweep and boss-fight times. The private
 * constructor leaves CreateForNet as the only way to make one outside the class, and it returns
 * all fields at their defaults.
 */
using System;

namespace Dalnolio.Daldedor.ServerClientShared.Entities.Entity
{
    /// <summary>
    /// 天命塔玩家相关信息
    /// </summary>
    public class DestinyTowerEntity : IDestinyTowerEntity
    {
        private DestinyTowerEntity()
        {
        }

        public bool IsClientEntity { get; } = false;

        public byte Layer { get; set; }

        public DateTime LastSweepTime { get; set; }

        public byte SweepCount { get; set; }

        public byte BuySweepCount { get; set; }

        public DateTime LastFightWithBossTime { get; set; }

        public static DestinyTowerEntity CreateForNet()
        {
            return new DestinyTowerEntity();
        }
    }
}
