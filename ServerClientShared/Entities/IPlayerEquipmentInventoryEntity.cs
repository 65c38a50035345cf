/*
 * Contract for an equipment bag keyed by Guid and generic over TPlayerEquipment, which must
 * implement IPlayerEquipmentEntity. Adding and deleting both take a PlayerEquipmentChangeReason
 * and return a GameErrorCode. Alongside the bag it holds capacity fields, a fusion point total,
 * and a pending forge template with its own random and relic attribute sets, refresh time and
 * refresh count.
 */
using System;
using System.Collections.Generic;
using Dalnolio.Daldedor.ServerClientShared.Definations;
using LogEventTypes = Dalnolio.Daldedor.ServerClientShared.Definations.LogEventTypes;

namespace Dalnolio.Daldedor.ServerClientShared.Entities
{
    public interface IPlayerEquipmentInventoryEntity<TPlayerEquipment> : IEntity where TPlayerEquipment : IPlayerEquipmentEntity
    {
        Dictionary<Guid, TPlayerEquipment> Equipments { get; set; }

        GameErrorCode AddEquipment(Guid equipmentId, TPlayerEquipment equipment, LogEventTypes.PlayerEquipmentChangeReason reson);

        GameErrorCode DeleteEquipment(Guid equipmentId, LogEventTypes.PlayerEquipmentChangeReason reson);

        ushort EquipmentBagCellCount { get; set; }
        string EquipmentBagExpandId { get; set; }

        uint FusionPoint { get; set; }

        string ForgeTemplateId { get; set; }

        Dictionary<FightAttributeTypes, PlayerEquipmentAttribute> ForgeRandomAttributes { get; set; }

        Dictionary<string, RelicAttribute> ForgeRelicAttributes { get; set; }
        
        DateTime RefreshForgeTemplateTime { get; set; }

        byte RefreshForgeTemplateCount { get; set; }

        /// <summary>
        /// Takes the number of items about to be added.
        /// </summary>
        bool IsFull(int newEquipmentCount);
    }
}
