/*
 * Sends the hello command to a game server and passes a successful reply to the client
 * application. The coroutine waits for the shared send to end, then yields the code recorded for
 * the command.
 */
using System.Collections;
using Dalnolio.Daldedor.ServerClientShared.Definations;
using Dalnolio.Daldedor.ServerClientShared.Net;
using Dalnolio.Daldedor.ServerClientShared.Net.Request;
using Dalnolio.Daldedor.ServerClientShared.Net.Response;

namespace Dalnolio.Daldedor.ClientLibrary.Core.Networking
{
    /// <summary>
    /// The greeting to a game server, sent before the first login to it.
    /// </summary>
    public class ClientApplicationNetworking : NetworkingBase
    {
        protected override TResponseBody GetFakeResponseBodyForTest<TResponseBody>(CommandCodes command, PacketBodyBase requestPacketBody)
        {
            return default(TResponseBody);
        }

        internal IEnumerator CoHello()
        {
            yield return StartCoroutine(CoSendRequest<HelloResponse>(CommandCodes.CHello, new EmptyRequest(), HelloCallback));
            yield return LastGameErrorCodeByCommand[CommandCodes.CHello];
        }

        void HelloCallback(NetworkRequestStatus status, IPacketHeader header, HelloResponse response)
        {
            if (status != NetworkRequestStatus.Ok)
                return;
            if (response.Result != GameErrorCode.Ok)
                return;
            // Client is ClientApplication.Instance, so this reply goes to the application object
            // rather than to a GameManager logic class.
            Client.HelloCallback(response);
        }
    }
}
