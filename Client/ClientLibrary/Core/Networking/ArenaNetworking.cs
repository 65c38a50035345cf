/*
 * Asks the server for the arena's daily rank award and hands a successful reply to the arena
 * logic. The coroutine sends an empty request via CoSendRequest, waits for it, then yields the
 * code recorded for the command; the callback forwards the reply only when the transport status
 * and the game Result are both Ok.
 */
using System.Collections;
using Dalnolio.Daldedor.ClientLibrary.Core.Managers;
using Dalnolio.Daldedor.ServerClientShared.Definations;
using Dalnolio.Daldedor.ServerClientShared.Net;
using Dalnolio.Daldedor.ServerClientShared.Net.Request;
using Dalnolio.Daldedor.ServerClientShared.Net.Response;

namespace Dalnolio.Daldedor.ClientLibrary.Core.Networking
{
    /// <summary>
    /// The arena's daily rank award; ArenaLogic puts it into the player's purse.
    /// </summary>
    public class ArenaNetworking : NetworkingBase
    {
        protected override TResponseBody GetFakeResponseBodyForTest<TResponseBody>(CommandCodes command, PacketBodyBase requestPacketBody)
        {
            return default(TResponseBody);
        }

        internal IEnumerator CoGetArenaRankAward()
        {
            yield return StartCoroutine(CoSendRequest<GetArenaRankAwardResponse>(CommandCodes.CGetArenaRankAward, new EmptyRequest(), GetArenaRankAwardCallback));
            yield return LastGameErrorCodeByCommand[CommandCodes.CGetArenaRankAward];
        }

        void GetArenaRankAwardCallback(NetworkRequestStatus status, IPacketHeader header, GetArenaRankAwardResponse response)
        {
            // On any other status the body is left at its default, so this test must come before
            // response.Result is read.
            if (status != NetworkRequestStatus.Ok)
                return;
            if (response.Result != GameErrorCode.Ok)
                return;
            GameManager.Instance.ArenaLogic.GetArenaRankAwardCallback(response);
        }
    }
}
