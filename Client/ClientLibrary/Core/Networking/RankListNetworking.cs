/*
 * Fetches four ranking lists, each with an empty request. Each Co method runs the shared send
 * coroutine with its own callback, then yields the error code stored for its command. Each
 * callback passes the reply to the matching RankListLogic method on GameManager.Instance, but only
 * when both the transport status and the reply's Result are Ok.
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
    /// The server's ranking lists. A successful reply goes to RankListLogic, which keeps the list
    /// until the ranking screen resets it.
    /// </summary>
    public class RankListNetworking : NetworkingBase
    {
        /// <summary>
        /// default(TResponseBody) is null for a reference type, so no ranking command gets a fake
        /// body in tests.
        /// </summary>
        protected override TResponseBody GetFakeResponseBodyForTest<TResponseBody>(CommandCodes command, PacketBodyBase requestPacketBody)
        {
            return default(TResponseBody);
        }

        internal IEnumerator CoGetPlayerRankingList()
        {
            // The request carries no data, so the command code alone tells the server which list
            // to send.
            yield return StartCoroutine(CoSendRequest<GetGalleryRankingListResponse>(CommandCodes.CGetPlayerRankingList, new EmptyRequest(), GetPlayerRankingListCallback));
            yield return LastGameErrorCodeByCommand[CommandCodes.CGetPlayerRankingList];
        }

        void GetPlayerRankingListCallback(NetworkRequestStatus status, IPacketHeader header, GetGalleryRankingListResponse response)
        {
            // The status is checked first, so response.Result is read only for a request that came
            // back Ok. For a failed or refused request, this callback leaves RankListLogic
            // untouched.
            if (status != NetworkRequestStatus.Ok)
                return;
            if (response.Result != GameErrorCode.Ok)
                return;
            // GameManager.Instance is read when the reply arrives, so the reply goes to whichever
            // RankListLogic the manager holds at that moment.
            GameManager.Instance.RankListLogic.GetPlayerRankingListCallback(response);
        }

        internal IEnumerator CoGetDaldedorRankingList()
        {
            yield return StartCoroutine(CoSendRequest<GetDaldedorRankingListResponse>(CommandCodes.CGetDaldedorRankingList, new EmptyRequest(), GetDaldedorRankingListCallback));
            yield return LastGameErrorCodeByCommand[CommandCodes.CGetDaldedorRankingList];
        }

        void GetDaldedorRankingListCallback(NetworkRequestStatus status, IPacketHeader header, GetDaldedorRankingListResponse response)
        {
            if (status != NetworkRequestStatus.Ok)
                return;
            if (response.Result != GameErrorCode.Ok)
                return;
            GameManager.Instance.RankListLogic.GetDaldedorRankingListCallback(response);
        }

        internal IEnumerator CoGetGalleryRankingList()
        {
            yield return StartCoroutine(CoSendRequest<GetGalleryRankingListResponse>(CommandCodes.CGetGalleryRankingList, new EmptyRequest(), GetGalleryRankingListCallback));
            // Same two steps as the other lists: the last yield is this command's stored error
            // code, which a caller reads as the coroutine's result.
            yield return LastGameErrorCodeByCommand[CommandCodes.CGetGalleryRankingList];
        }

        void GetGalleryRankingListCallback(NetworkRequestStatus status, IPacketHeader header, GetGalleryRankingListResponse response)
        {
            if (status != NetworkRequestStatus.Ok)
                return;
            if (response.Result != GameErrorCode.Ok)
                return;
            GameManager.Instance.RankListLogic.GetGalleryRankingListCallback(response);
        }

        internal IEnumerator CoGetRedEnvelopeRankingList()
        {
            yield return StartCoroutine(CoSendRequest<GetRedEnvelopeRankingListResponse>(CommandCodes.CGetRedEnvelopeRankingList, new EmptyRequest(), GetRedEnvelopeRankingListCallback));
            yield return LastGameErrorCodeByCommand[CommandCodes.CGetRedEnvelopeRankingList];
        }

        void GetRedEnvelopeRankingListCallback(NetworkRequestStatus status, IPacketHeader header, GetRedEnvelopeRankingListResponse response)
        {
            if (status != NetworkRequestStatus.Ok)
                return;
            if (response.Result != GameErrorCode.Ok)
                return;
            // Same guards as the other callbacks. A refusal still reaches the caller through the
            // yielded code, but never reaches RankListLogic.
            GameManager.Instance.RankListLogic.GetRedEnvelopeRankingListCallback(response);
        }
    }
}
