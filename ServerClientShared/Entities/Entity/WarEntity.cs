/*
 * Holds the server-side state of one war: the zone ids each force holds, the zones under vote and
 * in fighting, the attacking force, the current phase and the start time of each phase. The
 * constructor is private and fills every collection with an empty instance, so callers get an
 * instance only through CreateForNet, and it starts with empty collections.
 */
using System;
using System.Collections.Generic;
using Dalnolio.Daldedor.ServerClientShared.Definations;

namespace Dalnolio.Daldedor.ServerClientShared.Entities.Entity
{
    public class WarEntity : IWarEntity<WarZoneEntity>
    {
        private WarEntity()
        {
            WarZoneDictionary = new Dictionary<ForceType, List<Int32>>();
            VotingWarZones = new Dictionary<int, WarZoneVoteInfo>();
            FightingWarZones = new List<WarZoneEntity>();
        }

        public Dictionary<ForceType, List<int>> WarZoneDictionary { get; set; }

        public Dictionary<int, WarZoneVoteInfo> VotingWarZones { get; set; }

        public List<WarZoneEntity> FightingWarZones { get; set; }

        public ForceType AttackerType { get; set; }

        public DateTime StartTime { get; set; }

        public DateTime StartVoteTime { get; set; }

        public DateTime StartFightTime { get; set; }

        public DateTime StartCalculateFightTime { get; set; }

        public WarStateType WarStateType { get; set; }

        public Boolean IsClientEntity
        {
            // Hard-wired to false, which marks every instance as a server-side entity for IEntity.
            get { return false; }
        }

        public Int32 WarNumber { get; set; }

        public static WarEntity CreateForNet()
        {
            return new WarEntity();
        }
    }
}
