/*
 * Serializable record of one berry theft: which tree, which player, when, and a byte count, so at
 * most 255. The derived record adds the player's name.
 */
using System;


namespace Dalnolio.Daldedor.ServerClientShared.Entities.Entity
{
    [Serializable]
    public class StealBerryEntity
    {
        public StealBerryEntity()
        {
        }


        public UInt64 TreeId { get; set; }
        public Guid PlayerId { get; set; }
        public DateTime StealTime { get; set; }
        public byte Count { get; set; }
    }

    [Serializable]
    public class StealBerryRecordEntity : StealBerryEntity
    {
        public StealBerryRecordEntity()
        {
        }


        public string PlayerName { get; set; }
    }
}
