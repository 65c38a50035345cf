/*
 * Fetches the activity data the server runs and hands a successful reply to the activity logic.
 * CoGetActivityBasicData sends an empty request through the shared CoSendRequest, waits for it to
 * finish, then yields the error code that send recorded for the command. The callback passes the
 * reply on only when both the transport status and the game Result are Ok.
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
    /// The activities the server runs, as the one string the activity script reads.
    /// </summary>
    public class ActivityNetworking : NetworkingBase
    {
        protected override TResponseBody GetFakeResponseBodyForTest<TResponseBody>(CommandCodes command, PacketBodyBase requestPacketBody)
        {
            return default(TResponseBody);
        }

        internal IEnumerator CoGetActivityBasicData()
        {
            yield return StartCoroutine(CoSendRequest<GetActivityBasicDataResponse>(CommandCodes.CGetActivityBasicData, new EmptyRequest(), GetActivityBasicDataCallback));
            // The lookup always finds its key here, because CoSendRequest stores the command's
            // code on every path before it ends, timeouts and failures included.
            yield return LastGameErrorCodeByCommand[CommandCodes.CGetActivityBasicData];
        }

        void GetActivityBasicDataCallback(NetworkRequestStatus status, IPacketHeader header, GetActivityBasicDataResponse response)
        {
            if (status != NetworkRequestStatus.Ok)
                return;
            if (response.Result != GameErrorCode.Ok)
                return;
            GameManager.Instance.ActivityLogic.GetActivityBasicDataCallback(response);
        }
    }
}
