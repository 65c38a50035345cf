/*
 * Wraps the shared item inventory entity for the client and raises the item inventory change event
 * after mutations, so listeners hear about changes from one place. Counting and checking calls are
 * forwarded unchanged, and only AddItem and ConsumeItem notify. The event fires after the entity
 * has applied the change, so a handler that reads the inventory sees the new counts.
 */
using Dalnolio.Daldedor.ClientLibrary.Core.DebugTools;
using static Dalnolio.Daldedor.ClientLibrary.Core.Events.EventSenders;
using Dalnolio.Daldedor.ServerClientShared.Definations;
using Dalnolio.Daldedor.ServerClientShared.Definations.LogEventTypes;
using Dalnolio.Daldedor.ServerClientShared.Entities;
using Entity = Dalnolio.Daldedor.ServerClientShared.Entities.Entity;

namespace Dalnolio.Daldedor.ClientLibrary.Core.Entities
{
    public class ItemInventory : IItemInventoryEntity
    {
        Entity.ItemInventoryEntity _sharedInventoryEntity;

        /// <summary>
        /// Private, so FromServer is the only way to build an ItemInventory, and each instance
        /// holds whatever entity was passed there.
        /// </summary>
        private ItemInventory() { }

        public static ItemInventory FromServer(Entity.ItemInventoryEntity serverEntity)
        {
            return new ItemInventory
            {
                _sharedInventoryEntity = serverEntity,
            };
        }

        public bool IsClientEntity
        {
            get { return true; }
        }

        /// <summary>
        /// Forwarded straight to the entity; setting it raises no change event, unlike AddItem.
        /// </summary>
        public uint LevelUpJewelLuckPoint
        {
            get { return _sharedInventoryEntity.LevelUpJewelLuckPoint; }
            set { _sharedInventoryEntity.LevelUpJewelLuckPoint = value; }
        }

        /// <summary>
        /// Returns the entity's own dictionary; writing into it or replacing it skips AddItem and
        /// ConsumeItem, so no change event is raised.
        /// </summary>
        public System.Collections.Generic.Dictionary<string, TemplateWithCount> Items
        {
            get { return _sharedInventoryEntity.Items; }
            set { _sharedInventoryEntity.Items = value; }
        }

        /// <summary>
        /// The change event is always raised, even when count is zero.
        /// </summary>
        public void AddItem(string templateId, int count, ItemChangeReason reason = default(ItemChangeReason))
        {
            _sharedInventoryEntity.AddItem(templateId, count, reason);
            LogicEventHolder.OnItemInventoryChanged();
        }

        public GameErrorCode ConsumeItem(string templateId, int count, ItemChangeReason reason = default(ItemChangeReason))
        {
            // The event fires only on success, so a failed consume leaves listeners untouched; the
            // debug line logs every attempt.
            GameErrorCode rsp = _sharedInventoryEntity.ConsumeItem(templateId, count,reason);
            DebugLog.LogDebug("Inventory Consumed {0} {1}",templateId,count);

            if (rsp == GameErrorCode.Ok)
                LogicEventHolder.OnItemInventoryChanged();

            return rsp;
        }

        /// <summary>
        /// Checks only, with no change and no event.
        /// </summary>
        public GameErrorCode HasEnoughItem(string templateId, int count)
        {
            return _sharedInventoryEntity.HasEnoughItem(templateId, count);
        }

        /// <summary>
        /// Forwarded unchanged with no event, like HasEnoughItem.
        /// </summary>
        public int GetItemCount(string templateId)
        {
            return _sharedInventoryEntity.GetItemCount(templateId);
        }
    }
}
