// Stand-in for the game server: the player's team (attack queue) and the wonder-trade lock of a daldedor.
using System;
using Dalnolio.Daldedor.ServerClientShared.Definations;
using Dalnolio.Daldedor.ServerClientShared.Entities.Entity;
using Dalnolio.Daldedor.ServerClientShared.Net;
using Dalnolio.Daldedor.ServerClientShared.Net.Request;
using Dalnolio.Daldedor.ServerClientShared.Net.Response;

namespace Dalnolio.Daldedor.Server
{
    /// <summary>
    /// The client checks the slots the level opens first (PlayerOperator); the server records the
    /// change on a daldedor of the player's bag.
    /// </summary>
    internal static class DaldedorHandlers
    {
        [Handles(CommandCodes.CAddDaldedorIntoAttackQueue)]
        private static void AddDaldedorIntoAttackQueue(Session session, SimpleGuidRequest request, ErrorCodeResponse response)
        {
            var entity = session.Player.Entity;
            if (Find(session, request.Id, response) == null)
                return;
            if (entity.FightDaldedors.Contains(request.Id))
            {
                response.Result = GameErrorCode.DaldedorIsInFight;
                return;
            }
            entity.AddFightDaldedor(request.Id);
        }

        /// <summary>
        /// Puts the daldedor into a filled slot of the team.
        /// </summary>
        [Handles(CommandCodes.CChangeDaldedorInAttackQueue)]
        private static void ChangeDaldedorInAttackQueue(Session session, ChangeDaldedorInAttackQueueRequest request, ErrorCodeResponse response)
        {
            var entity = session.Player.Entity;
            if (Find(session, request.DaldedorId, response) == null)
                return;
            if (request.Slot >= entity.FightDaldedors.Count)
                response.Result = GameErrorCode.ArgumentInvalid;
            else if (entity.FightDaldedors.Contains(request.DaldedorId))
                response.Result = GameErrorCode.DaldedorIsInFight;
            if (response.Result != GameErrorCode.Ok)
                return;
            entity.UpdateFightDaldedor(request.Slot, request.DaldedorId);
        }

        [Handles(CommandCodes.CForbiddenWonder)]
        private static void ForbiddenWonder(Session session, SimpleGuidRequest request, ErrorCodeResponse response)
        {
            var daldedor = Find(session, request.Id, response);
            if (daldedor != null)
                daldedor.ForbiddenWonder = true;
        }

        [Handles(CommandCodes.CAllowWonder)]
        private static void AllowWonder(Session session, SimpleGuidRequest request, ErrorCodeResponse response)
        {
            var daldedor = Find(session, request.Id, response);
            if (daldedor != null)
                daldedor.ForbiddenWonder = false;
        }

        private static DaldedorEntity Find(Session session, Guid id, ErrorCodeResponse response)
        {
            DaldedorEntity daldedor;
            if (!session.Player.Entity.DaldedorInventoryEntity.Daldedors.TryGetValue(id, out daldedor))
                response.Result = GameErrorCode.DaldedorNotFound;
            return daldedor;
        }
    }
}
