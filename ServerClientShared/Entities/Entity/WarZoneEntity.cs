/*
 * Server-side state of one war zone, keyed by an integer Id, with points per force, a list of
 * buffs per force and the force that owns the zone. Instances come only from CreateForNet, which
 * starts both per-force dictionaries empty, so a force's entry must be added before it is read
 * through the indexer.
 */
using System;
using System.Collections.Generic;
using Dalnolio.Daldedor.ServerClientShared.Definations;

namespace Dalnolio.Daldedor.ServerClientShared.Entities.Entity
{
    public class WarZoneEntity : IWarZoneEntity
    {
        private WarZoneEntity()
        {
            ArmyPoint = new Dictionary<ForceType, int>();
            ArmyBuffDictionary = new Dictionary<ForceType, List<WarBuffInfo>>();
        }

        public int Id { get; set; }

        public Dictionary<ForceType, int> ArmyPoint { get; set; }

        public Dictionary<ForceType, List<WarBuffInfo>> ArmyBuffDictionary { get; set; }

        public ForceType OwnerType { get; set; }
        
        public Boolean IsClientEntity
        {
            get { return false; }
        }

        public static WarZoneEntity CreateForNet()
        {
            return new WarZoneEntity();
        }
    }
}
