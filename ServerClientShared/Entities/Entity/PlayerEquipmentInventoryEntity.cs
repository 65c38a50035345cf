/*
 * Holds a player's equipment bag keyed by Guid with a cell-count cap, plus forge state: a template
 * id, random and relic attribute maps, a fusion point total, and a refresh time and count. Add and
 * delete report problems through GameErrorCode. Because the constructor is private, instances come
 * from CreateForNet with empty dictionaries.
 */
using System;
using System.Collections.Generic;
using Dalnolio.Daldedor.ServerClientShared.Definations;
using Dalnolio.Daldedor.ServerClientShared.Definations.LogEventTypes;

namespace Dalnolio.Daldedor.ServerClientShared.Entities.Entity
{
    public class PlayerEquipmentInventoryEntity:IPlayerEquipmentInventoryEntity<PlayerEquipmentEntity>,IEntity
    {
        private PlayerEquipmentInventoryEntity()
        {
            Equipments = new Dictionary<Guid, PlayerEquipmentEntity>();
            ForgeRandomAttributes = new Dictionary<FightAttributeTypes, PlayerEquipmentAttribute>();
            ForgeRelicAttributes = new Dictionary<string, RelicAttribute>();
        }

        public bool IsClientEntity { get { return false; } }

        public Dictionary<Guid, PlayerEquipmentEntity> Equipments { get; set; }

        public GameErrorCode AddEquipment(Guid equipmentId, PlayerEquipmentEntity equipment, PlayerEquipmentChangeReason reason)
        {
            // Capacity is checked before the key, so a duplicate equipmentId in a bag that is not
            // full makes Dictionary.Add throw.
            if(IsFull(1))
                return GameErrorCode.PlayerEquipmentBagIsFull;
            Equipments.Add(equipmentId, equipment);
            return GameErrorCode.Ok;
        }

        public GameErrorCode DeleteEquipment(Guid equipmentId, PlayerEquipmentChangeReason reason)
        {
            // Checking first turns a missing id into PlayerEquipmentNotFound instead of a silent
            // false from Remove.
            if(!Equipments.ContainsKey(equipmentId))
                return GameErrorCode.PlayerEquipmentNotFound;
            Equipments.Remove(equipmentId);
            return GameErrorCode.Ok;    
        }

        public ushort EquipmentBagCellCount { get; set; }

        public string EquipmentBagExpandId { get; set; }

        public uint FusionPoint { get; set; }

        public string ForgeTemplateId { get; set; }

        public Dictionary<FightAttributeTypes, PlayerEquipmentAttribute> ForgeRandomAttributes { get; set; }

        public Dictionary<string, RelicAttribute> ForgeRelicAttributes { get; set; }

        public DateTime RefreshForgeTemplateTime { get; set; }

        public byte RefreshForgeTemplateCount { get; set; }

        /// <summary>
        /// Example: 100 held plus 1 new against 100 cells gives 101 &gt; 100, so true; 99 plus 1
        /// gives false.
        /// </summary>
        public bool IsFull(int newEquipmentCount)
        {
            return Equipments.Count + newEquipmentCount > EquipmentBagCellCount;
        }

        public static PlayerEquipmentInventoryEntity CreateForNet()
        {
            return new PlayerEquipmentInventoryEntity();
        }
    }
}
