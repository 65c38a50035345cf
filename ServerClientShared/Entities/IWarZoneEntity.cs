/*
 * Contract for a war zone with an int id, an owning force, and army points and buff lists kept per
 * force.
 */
using System.Collections.Generic;
using Dalnolio.Daldedor.ServerClientShared.Definations;

namespace Dalnolio.Daldedor.ServerClientShared.Entities
{
    public interface IWarZoneEntity : IEntity
    {
        int Id { get; set; }

        Dictionary<ForceType, int> ArmyPoint { get; set; }

        Dictionary<ForceType, List<WarBuffInfo>> ArmyBuffDictionary { get; set; }

        ForceType OwnerType { get; set; }
    }
}
