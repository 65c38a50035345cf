using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using Dalnolio.Daldedor.ClientLibrary.Core.Entities;
using Dalnolio.Daldedor.ServerClientShared.Definations;
using static Dalnolio.Daldedor.ClientLibrary.Core.Events.EventSenders;

namespace Dalnolio.Daldedor.ClientLibrary.Core.Operations
{
    /// <summary>
    /// Dressing every part at once in the strongest pieces of the bag.
    /// </summary>
    public class AutoDressOperations : OperationsBase
    {
        /// <summary>
        /// For each part, the unequipped piece of the bag with the highest base fight point when it
        /// beats what is worn there (or the part is empty), with the piece it replaces. A change
        /// swaps jewels when the piece taken off has any inlaid.
        /// </summary>
        public List<FastChangePlayerEquipmentInfo<PlayerEquipment>> GetAutoDressList()
        {
            var player = Client.CurrentPlayer;
            var result = new List<FastChangePlayerEquipmentInfo<PlayerEquipment>>();
            var bestByPart = player.PlayerEquipmentInventory.Equipments.Values
                .Where(x => !x.IsEquipped)
                .GroupBy(x => x.Template.Part)
                .Select(x => x.OrderByDescending(e => e.BaseFightPoint).First());
            foreach (var best in bestByPart)
            {
                PlayerEquipment worn;
                if (!player.PlayerEquipments.TryGetValue(best.Template.Part, out worn))
                    result.Add(new FastChangePlayerEquipmentInfo<PlayerEquipment>(best, false));
                else if (best.BaseFightPoint > worn.BaseFightPoint)
                    result.Add(new FastChangePlayerEquipmentInfo<PlayerEquipment>(best, worn, HasJewel(worn)));
            }
            return result;
        }

        private static bool HasJewel(PlayerEquipment equipment)
        {
            return equipment.JewelList != null && equipment.JewelList.Values.Any(x => !string.IsNullOrEmpty(x.JewelItemId));
        }

        /// <summary>
        /// Whether any change of the list moves jewels, which the jewel screen then handles.
        /// </summary>
        public bool CheckNeedAutoDressWithJewel(List<FastChangePlayerEquipmentInfo<PlayerEquipment>> changes)
        {
            return changes.Any(x => x.IsSwapJewel);
        }

        /// <summary>
        /// The first change the shared rules refuse, or Ok: a piece for an empty part is added, any
        /// other replaces the one worn.
        /// </summary>
        public GameErrorCode CheckCanChangeEquipment(List<FastChangePlayerEquipmentInfo<PlayerEquipment>> changes)
        {
            var playerOperator = Game.PlayerLogic.SharedPlayerOperator;
            foreach (var change in changes)
            {
                var part = change.NewPlayerEquipment.Template.Part;
                var error = change.OldPlayerEquipment == null
                    ? playerOperator.CanAddEquipment(change.NewPlayerEquipment, part)
                    : playerOperator.CanChangeEquipment(change.NewPlayerEquipment, part);
                if (error != GameErrorCode.Ok)
                    return error;
            }
            return GameErrorCode.Ok;
        }

        /// <summary>
        /// Sends the changes and, once the server has made them, dresses the player the same way;
        /// callback gets the request's error code.
        /// </summary>
        public IEnumerator CoSendAutoDressRequest(List<FastChangePlayerEquipmentInfo<PlayerEquipment>> changes, Action<GameErrorCode> callback)
        {
            var ids = changes.Select(x => new FastChangePlayerEquipmentInfo<Guid>(x.NewPlayerEquipment.Id,
                x.OldPlayerEquipment == null ? Guid.Empty : x.OldPlayerEquipment.Id, x.IsSwapJewel)).ToList();
            var coroutine = StartCoroutine<GameErrorCode>(Network.PlayerEquipment.CoFastChangePlayerEquipment(ids));
            yield return coroutine.ActualCoroutine;
            if (coroutine.ReturnValue == GameErrorCode.Ok)
                Dress(changes);
            callback(coroutine.ReturnValue);
        }

        private void Dress(List<FastChangePlayerEquipmentInfo<PlayerEquipment>> changes)
        {
            var playerOperator = Game.PlayerLogic.SharedPlayerOperator;
            var inventory = Client.CurrentPlayer.PlayerEquipmentInventory;
            foreach (var change in changes)
            {
                var part = change.NewPlayerEquipment.Template.Part;
                int detaFightPoint;
                if (change.OldPlayerEquipment == null)
                    playerOperator.AddEquipment(inventory, change.NewPlayerEquipment, part, out detaFightPoint);
                else
                    playerOperator.ChangeEquipment(inventory, change.NewPlayerEquipment, change.OldPlayerEquipment, part, out detaFightPoint);
            }
            // Unknown tells the team screen that every part may have changed.
            UIEventHolder.OnUpdatePlayerEquipFinished(PlayerEquipmentPart.Unknown);
        }
    }
}
