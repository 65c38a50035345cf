using System.Collections;
using Dalnolio.Daldedor.ClientLibrary.Core.Entities;
using static Dalnolio.Daldedor.ClientLibrary.Core.Events.EventSenders;
using Dalnolio.Daldedor.ServerClientShared.Definations;
using Dalnolio.Daldedor.ServerClientShared.Definations.LogEventTypes;
using Dalnolio.Daldedor.ServerClientShared.Entities.Entity;
using Dalnolio.Daldedor.ServerClientShared.Net.Response;

namespace Dalnolio.Daldedor.ClientLibrary.Core.Operations
{
    /// <summary>
    /// The player's bags: items and equipment won, and the item bag as the server holds it.
    /// </summary>
    public class BackpackOperations : OperationsBase
    {
        /// <summary>
        /// Puts what a fight gave into the player's bags, as the server already has.
        /// </summary>
        internal void ProcessAutoFightTrophy(AddItems addItems, AddPlayerEquipments addPlayerEquipments)
        {
            foreach (var item in addItems.Items)
            {
                Client.CurrentPlayer.ItemInventory.AddItem(item.Key, item.Value, ItemChangeReason.StageLoot);
            }
            foreach (var equipment in addPlayerEquipments.PlayerEquipmentEntities)
            {
                Client.CurrentPlayer.PlayerEquipmentInventory.AddEquipment(equipment.Id, PlayerEquipment.FromServer(equipment),
                    PlayerEquipmentChangeReason.FightLoot);
            }
        }

        /// <summary>
        /// Fetches the item bag; yields the request's error code last.
        /// </summary>
        public IEnumerator CoGetItems()
        {
            var coroutine = StartCoroutine<GameErrorCode>(Network.Backpack.CoGetItems());
            yield return coroutine.ActualCoroutine;
            ProcessGameErrorCode(coroutine.ReturnValue);
            yield return coroutine.ReturnValue;
        }

        internal void GetItemsCallback(GetItemsResponse response)
        {
            Client.CurrentPlayer.ItemInventory = ItemInventory.FromServer(response.ItemInventory);
            LogicEventHolder.OnItemInventoryChanged();
        }
    }
}
