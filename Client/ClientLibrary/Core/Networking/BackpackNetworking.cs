/*
 * Loads the player's items from the server with one empty request; a successful reply goes to the
 * backpack logic. The coroutine waits for CoSendRequest to end and yields the code it recorded for
 * the command.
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
    /// The item bag as the server holds it.
    /// </summary>
    public class BackpackNetworking : NetworkingBase
    {
        /// <summary>
        /// In test mode CoSendRequest reads this default as no reply, so the request ends as
        /// InvalidResponse with the code UnspecifiedError and the callback drops it.
        /// </summary>
        protected override TResponseBody GetFakeResponseBodyForTest<TResponseBody>(CommandCodes command, PacketBodyBase requestPacketBody)
        {
            return default(TResponseBody);
        }

        internal IEnumerator CoGetItems()
        {
            yield return StartCoroutine(CoSendRequest<GetItemsResponse>(CommandCodes.CGetItems, new EmptyRequest(), GetItemsCallback));
            yield return LastGameErrorCodeByCommand[CommandCodes.CGetItems];
        }

        void GetItemsCallback(NetworkRequestStatus status, IPacketHeader header, GetItemsResponse response)
        {
            if (status != NetworkRequestStatus.Ok)
                return;
            if (response.Result != GameErrorCode.Ok)
                return;
            GameManager.Instance.BackpackLogic.GetItemsCallback(response);
        }
    }
}
