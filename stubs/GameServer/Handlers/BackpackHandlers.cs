// Stand-in for the game server: the player's item bag, as the items this process stored for him.
using Dalnolio.Daldedor.ServerClientShared.Net;
using Dalnolio.Daldedor.ServerClientShared.Net.Response;

namespace Dalnolio.Daldedor.Server
{
    internal static class BackpackHandlers
    {
        [Handles(CommandCodes.CGetItems)]
        private static void GetItems(Session session, GetItemsResponse response)
        {
            response.ItemInventory = session.Player.Entity.ItemInventory;
        }
    }
}
