/*
 * Holds the client's view of the player's equipment bag. The bag settings, such as cell count,
 * fusion points and forge state, stay in the wrapped server record. The pieces themselves sit in a
 * client-owned dictionary of PlayerEquipment wrappers, filled once by FromServer. AddEquipment and
 * DeleteEquipment change only that dictionary and then raise events; the record's own equipment
 * list is not touched here. Each change asks PlayerLogic.ExistBetterEquip about the piece's part
 * before touching the dictionary and passes that earlier answer on with the events.
 */
using System;
using System.Collections.Generic;
using Dalnolio.Daldedor.ClientLibrary.Core.Managers;
using Dalnolio.Daldedor.ServerClientShared.Definations;
using Dalnolio.Daldedor.ServerClientShared.Entities;
using Dalnolio.Daldedor.ServerClientShared.Entities.Entity;
using LogEventTypes = Dalnolio.Daldedor.ServerClientShared.Definations.LogEventTypes;

namespace Dalnolio.Daldedor.ClientLibrary.Core.Entities
{
    /// <summary>
    /// Client-side equipment bag keyed by id; the bag's own settings go to the wrapped server
    /// entity.
    /// </summary>
    public class PlayerEquipmentInventory : IPlayerEquipmentInventoryEntity<PlayerEquipment>
    {
        private PlayerEquipmentInventoryEntity _sharedInventoryEntity;

        private PlayerEquipmentInventory()
        {
            // The dictionary is created empty so that FromServer and AddEquipment can add to it
            // straight away.
            Equipments = new Dictionary<Guid, PlayerEquipment>();
        }

        /// <summary>
        /// Builds the bag from the server record, keying each piece by its own Id.
        /// </summary>
        public static PlayerEquipmentInventory FromServer(PlayerEquipmentInventoryEntity serverEntity)
        {
            var ret = new PlayerEquipmentInventory { _sharedInventoryEntity = serverEntity };
            foreach (var equipment in serverEntity.Equipments.Values)
            {
                // Dictionary.Add throws ArgumentException if two server pieces share an Id, so the
                // server list must hold unique ids.
                ret.Equipments.Add(equipment.Id, PlayerEquipment.FromServer(equipment));
            }
            return ret;
        }

        public bool IsClientEntity
        {
            get { return true; }
        }

        public Dictionary<Guid, PlayerEquipment> Equipments { get; set; }

        public GameErrorCode AddEquipment(Guid equipmentId, PlayerEquipment equipment, LogEventTypes.PlayerEquipmentChangeReason reson)
        {
            // The new piece must fit. With 40 cells and 40 pieces, 40 + 1 > 40, so nothing is
            // added and no event is raised.
            if (IsFull(1))
                return GameErrorCode.PlayerEquipmentBagIsFull;
            // This is read before the Add, so RaiseChanged gets the answer as it stood before the
            // change. The Add itself throws if equipmentId is already a key, and that check only
            // happens after the full check.
            var hadStronger = GameManager.Instance.PlayerLogic.ExistBetterEquip(equipment.Template.Part);
            Equipments.Add(equipmentId, equipment);
            RaiseChanged(equipment, true, hadStronger);
            return GameErrorCode.Ok;
        }

        public GameErrorCode DeleteEquipment(Guid equipmentId, LogEventTypes.PlayerEquipmentChangeReason reson)
        {
            PlayerEquipment equipment;
            // An unknown id returns the error and raises no event.
            if (!Equipments.TryGetValue(equipmentId, out equipment))
                return GameErrorCode.PlayerEquipmentNotFound;
            var hadStronger = GameManager.Instance.PlayerLogic.ExistBetterEquip(equipment.Template.Part);
            // The piece is removed before the events so that handlers already see the bag without
            // it.
            Equipments.Remove(equipmentId);
            RaiseChanged(equipment, false, hadStronger);
            return GameErrorCode.Ok;
        }

        /// <summary>
        /// The current player's bag changed by equipment, put in (add) or taken out; also
        /// Got/LostStrongerPlayerEquipment when that turned whether the bag betters its part.
        /// </summary>
        private static void RaiseChanged(PlayerEquipment equipment, bool add, bool hadStronger)
        {
            // Bag listeners are told first, and only then does the part's stronger-equipment check
            // run with the value taken before the change.
            Player.RaiseChanged(holder => holder.OnPlayerEquipmentInventroyChanged(equipment, add));
            Player.RaiseStrongerChanged(equipment.Template.Part, hadStronger);
        }

        public ushort EquipmentBagCellCount { get { return _sharedInventoryEntity.EquipmentBagCellCount; } set { _sharedInventoryEntity.EquipmentBagCellCount = value; } }

        public string EquipmentBagExpandId { get { return _sharedInventoryEntity.EquipmentBagExpandId; } set { _sharedInventoryEntity.EquipmentBagExpandId = value; } }

        public uint FusionPoint { get { return _sharedInventoryEntity.FusionPoint; } set { _sharedInventoryEntity.FusionPoint = value; } }

        public string ForgeTemplateId { get { return _sharedInventoryEntity.ForgeTemplateId; } set { _sharedInventoryEntity.ForgeTemplateId = value; } }

        public Dictionary<FightAttributeTypes, PlayerEquipmentAttribute> ForgeRandomAttributes { get { return _sharedInventoryEntity.ForgeRandomAttributes; } set { _sharedInventoryEntity.ForgeRandomAttributes = value; } }

        public Dictionary<string, RelicAttribute> ForgeRelicAttributes { get { return _sharedInventoryEntity.ForgeRelicAttributes; } set { _sharedInventoryEntity.ForgeRelicAttributes = value; } }

        public DateTime RefreshForgeTemplateTime { get { return _sharedInventoryEntity.RefreshForgeTemplateTime; } set { _sharedInventoryEntity.RefreshForgeTemplateTime = value; } }

        public byte RefreshForgeTemplateCount { get { return _sharedInventoryEntity.RefreshForgeTemplateCount; } set { _sharedInventoryEntity.RefreshForgeTemplateCount = value; } }

        public bool IsFull(int newEquipmentCount)
        {
            // EquipmentBagCellCount is widened to int for the comparison. With a count of 0, the
            // result says whether the bag already holds more pieces than cells, for example 41
            // pieces in 40 cells.
            return Equipments.Count + newEquipmentCount > EquipmentBagCellCount;
        }
    }
}
