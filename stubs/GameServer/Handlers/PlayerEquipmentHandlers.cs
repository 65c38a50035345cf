// Stand-in for the game server: dressing the player, one part or several at once.
using System;
using Dalnolio.Daldedor.ServerClientShared.Definations;
using Dalnolio.Daldedor.ServerClientShared.Definations.LogEventTypes;
using Dalnolio.Daldedor.ServerClientShared.Entities.Entity;
using Dalnolio.Daldedor.ServerClientShared.Net;
using Dalnolio.Daldedor.ServerClientShared.Net.Request;
using Dalnolio.Daldedor.ServerClientShared.Net.Response;

namespace Dalnolio.Daldedor.Server
{
    internal static class PlayerEquipmentHandlers
    {
        /// <summary>
        /// Moves a piece of the bag onto its empty part.
        /// </summary>
        [Handles(CommandCodes.CAddPlayerEquipment)]
        private static void AddPlayerEquipment(Session session, AddPlayerEquipmentRequest request, ErrorCodeResponse response)
        {
            var entity = session.Player.Entity;
            PlayerEquipmentEntity equipment;
            if (!entity.PlayerEquipmentInventory.Equipments.TryGetValue(request.PlayerEquipmentId, out equipment))
                response.Result = GameErrorCode.PlayerEquipmentNotFound;
            else if (PartOf(session, equipment) != request.Part)
                response.Result = GameErrorCode.PlayerEquipmentPartNotMatch;
            else if (entity.ContainsPlayerEquipment(request.Part))
                response.Result = GameErrorCode.HasEquipmentInThisPart;
            if (response.Result != GameErrorCode.Ok)
                return;

            entity.PlayerEquipmentInventory.DeleteEquipment(equipment.Id, PlayerEquipmentChangeReason.AddEquipment);
            entity.AddOrUpdatePlayerEquipments(request.Part, equipment);
            equipment.IsEquipped = true;
        }

        /// <summary>
        /// Each change puts a piece of the bag on its part, the piece worn there (if named) going
        /// back into the bag, with its jewels when asked. All are checked before any is made.
        /// </summary>
        [Handles(CommandCodes.CFastChangePlayerEquipment)]
        private static void FastChangePlayerEquipment(Session session, FastChangePlayerEquipmentRequest request, ErrorCodeResponse response)
        {
            var entity = session.Player.Entity;
            var bag = entity.PlayerEquipmentInventory.Equipments;
            foreach (var change in request.Changes)
            {
                PlayerEquipmentEntity equipment;
                if (!bag.TryGetValue(change.NewPlayerEquipment, out equipment))
                    response.Result = GameErrorCode.PlayerEquipmentNotFound;
                else if (entity.GetPlayerEquiment(PartOf(session, equipment)) != change.OldPlayerEquipment)
                    response.Result = GameErrorCode.OldPlayerEquipmentNotFound;
                if (response.Result != GameErrorCode.Ok)
                    return;
            }

            foreach (var change in request.Changes)
            {
                var equipment = bag[change.NewPlayerEquipment];
                var part = PartOf(session, equipment);
                entity.PlayerEquipmentInventory.DeleteEquipment(equipment.Id, PlayerEquipmentChangeReason.ChangeEquipment);
                if (change.OldPlayerEquipment != Guid.Empty)
                {
                    var old = entity.PlayerEquipments[part];
                    if (change.IsSwapJewel)
                    {
                        var jewels = equipment.JewelList;
                        equipment.JewelList = old.JewelList;
                        old.JewelList = jewels;
                    }
                    old.IsEquipped = false;
                    entity.PlayerEquipmentInventory.AddEquipment(old.Id, old, PlayerEquipmentChangeReason.ChangeEquipment);
                }
                entity.AddOrUpdatePlayerEquipments(part, equipment);
                equipment.IsEquipped = true;
            }
        }

        private static PlayerEquipmentPart PartOf(Session session, PlayerEquipmentEntity equipment)
        {
            PlayerEquipmentPart part;
            var row = session.State.Templates.Row("PlayerEquipment", equipment.TemplateId);
            return Enum.TryParse(TemplateData.Text(row, "part"), out part) ? part : PlayerEquipmentPart.Unknown;
        }
    }
}
