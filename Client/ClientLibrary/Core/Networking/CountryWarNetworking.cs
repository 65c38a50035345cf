/*
 * Sends the country-war requests to the server and hands successful replies to the game's
 * country-war logic. Each request is an internal coroutine paired with a private callback. The
 * coroutine builds a request body and runs the base class's CoSendRequest with a command code, the
 * expected response type and the callback. It waits for that to finish, then yields the error code
 * stored for that command. The callback passes the response to the matching method of
 * GameManager.Instance.CountryWarLogic only when both the transport status and the server's result
 * are Ok; otherwise it returns without touching local state.
 */
using System;
using System.Collections;
using Dalnolio.Daldedor.ClientLibrary.Core.Definations;
using Dalnolio.Daldedor.ClientLibrary.Core.Extensions;
using Dalnolio.Daldedor.ClientLibrary.Core.Managers;
using Dalnolio.Daldedor.Defination;
using Dalnolio.Daldedor.ServerClientShared.Definations;
using Dalnolio.Daldedor.ServerClientShared.Net;
using Dalnolio.Daldedor.ServerClientShared.Net.Request;
using Dalnolio.Daldedor.ServerClientShared.Net.Response;
using AttackEnemyRequest = Dalnolio.Daldedor.ServerClientShared.Net.Request.AttackEnemyRequest;
using PacketBodyBase = Dalnolio.Daldedor.ServerClientShared.Net.PacketBodyBase;

namespace Dalnolio.Daldedor.ClientLibrary.Core.Networking
{
    /// <summary>
    /// Stateless beyond what NetworkingBase holds: every method either starts a send or relays a
    /// reply, and all results end up in CountryWarLogic rather than in fields of this class.
    /// </summary>
    public class CountryWarNetworking : NetworkingBase
    {
        #region Test

        // ------------------------- Test ------------------
        protected override TResponseBody GetFakeResponseBodyForTest<TResponseBody>(CommandCodes command, PacketBodyBase requestPacketBody)
        {
            // Returns default(TResponseBody) for every command, which is null when the response
            // type is a class, so no command here has a prepared test body.
            return default(TResponseBody);
        }
        // ------------------------- Test ------------------

        #endregion

        #region Networking

        internal IEnumerator CoGetSelectForceInfo()
        {
            // The current force choice is fetched with an empty body; the server needs no
            // arguments for this command.
            var request = new EmptyRequest();
            // Yielding StartCoroutine suspends this coroutine until CoSendRequest has finished, so
            // the error code on the next line is read only after the send has completed.
            yield return StartCoroutine(CoSendRequest<GetSelectForceInfoResponse>(CommandCodes.CGetSelectForceInfo, request, GetSelectForceInfoCallback));

            // The final yielded value is the error code kept for this command code; a caller
            // stepping the enumerator sees it as Current. Because the lookup is keyed by command,
            // overlapping requests with the same command share one entry.
            yield return LastGameErrorCodeByCommand[CommandCodes.CGetSelectForceInfo];
        }
        void GetSelectForceInfoCallback(NetworkRequestStatus status, IPacketHeader header, GetSelectForceInfoResponse response)
        {
            // The transport status is checked before response.Result is read, so the response
            // object is only inspected for exchanges that completed with Ok status.
            if (status != NetworkRequestStatus.Ok)
                return;
            // A server-side error stops here too, so the logic layer only ever receives responses
            // whose Result is Ok.
            if (response.Result != GameErrorCode.Ok)
                return;

            // The logic layer receives the whole response object and decides what to keep from it.
            GameManager.Instance.CountryWarLogic.GetSelectForceInfoCallback(response);
        }

        internal IEnumerator CoSelectForce(ForceType forceType)
        {
            var request = new SelectForceRequest();
            // The chosen force is the only field sent; the reply is an ErrorCodeResponse carrying
            // just the result.
            request.SelectedForce = forceType;
            yield return StartCoroutine(CoSendRequest<ErrorCodeResponse>(CommandCodes.CSelectForce, request, SelectForceCallback));

            yield return LastGameErrorCodeByCommand[CommandCodes.CSelectForce];
        }
        void SelectForceCallback(NetworkRequestStatus status, IPacketHeader header, ErrorCodeResponse response)
        {
            if (status != NetworkRequestStatus.Ok)
                return;
            if (response.Result != GameErrorCode.Ok)
                return;

            // Called only on success, so the logic side can treat the selection as accepted by the
            // server.
            GameManager.Instance.CountryWarLogic.SelectForceCallback(response);
        }

        internal IEnumerator CoGetWarInfo()
        {
            // War info is requested without arguments, like the select-force info above.
            var request = new EmptyRequest();
            yield return StartCoroutine(CoSendRequest<GetWarInfoResponse>(CommandCodes.CGetWarInfo, request, GetWarInfoCallback));

            yield return LastGameErrorCodeByCommand[CommandCodes.CGetWarInfo];
        }
        void GetWarInfoCallback(NetworkRequestStatus status, IPacketHeader header, GetWarInfoResponse response)
        {
            if (status != NetworkRequestStatus.Ok)
                return;
            if (response.Result != GameErrorCode.Ok)
                return;

            GameManager.Instance.CountryWarLogic.GetWarInfoCallback(response);
        }

        internal IEnumerator CoGetWarZoneInfo(int serialNumber)
        {
            var request = new SimpleInt32Request();
            // The caller's serialNumber goes into the shared Int32 body's SerialNumber field; the
            // same body type later carries zone ids for monster and ranking lists.
            request.SerialNumber = serialNumber;
            yield return StartCoroutine(CoSendRequest<GetWarZoneInfoResponse>(CommandCodes.CGetWarZoneInfo, request, GetWarZoneInfoCallback));

            yield return LastGameErrorCodeByCommand[CommandCodes.CGetWarZoneInfo];
        }
        void GetWarZoneInfoCallback(NetworkRequestStatus status, IPacketHeader header, GetWarZoneInfoResponse response)
        {
            if (status != NetworkRequestStatus.Ok)
                return;
            if (response.Result != GameErrorCode.Ok)
                return;

            // The zone details arrive in GetWarZoneInfoResponse and are forwarded unchanged.
            GameManager.Instance.CountryWarLogic.GetWarZoneInfoCallback(response);
        }

        internal IEnumerator CoVote(int zoneId)
        {
            var request = new VoteRequest();
            // Only the zone id is sent. The vote is applied locally only after the server returns
            // Ok.
            request.ZoneId = zoneId;
            // ErrorCodeResponse carries no vote data, so the logic side learns only that the vote
            // succeeded.
            yield return StartCoroutine(CoSendRequest<ErrorCodeResponse>(CommandCodes.CVote, request, VoteCallback));

            yield return LastGameErrorCodeByCommand[CommandCodes.CVote];
        }
        void VoteCallback(NetworkRequestStatus status, IPacketHeader header, ErrorCodeResponse response)
        {
            if (status != NetworkRequestStatus.Ok)
                return;
            if (response.Result != GameErrorCode.Ok)
                return;

            GameManager.Instance.CountryWarLogic.VoteCallback(response);
        }

        internal IEnumerator CoRefreshEnemy(int zoneId)
        {
            var request = new EmptyRequest();
            // The request body is empty; the reply type RefreshEnemyResponse carries the refreshed
            // data.
            yield return StartCoroutine(CoSendRequest<RefreshEnemyResponse>(CommandCodes.CRefreshEnemy, request, RefreshEnemyCallback));

            yield return LastGameErrorCodeByCommand[CommandCodes.CRefreshEnemy];
        }
        void RefreshEnemyCallback(NetworkRequestStatus status, IPacketHeader header, RefreshEnemyResponse response)
        {
            if (status != NetworkRequestStatus.Ok)
                return;
            if (response.Result != GameErrorCode.Ok)
                return;

            // Forwarded only when both checks pass, as in every callback here.
            GameManager.Instance.CountryWarLogic.RefreshEnemyCallback(response);
        }

        internal IEnumerator CoAttackEnemy(Guid enemyId, int zoneId)
        {
            var request = new AttackEnemyRequest();
            // Both the enemy id and the zone id are sent, so the server knows which zone the
            // attack belongs to.
            request.EnemyId = enemyId;
            request.ZoneId = zoneId;
            yield return
                StartCoroutine(CoSendRequest<AttackWarEnemyResponse>(CommandCodes.CAttackEnemy, request, AttackEnemyCallback));

            yield return LastGameErrorCodeByCommand[CommandCodes.CAttackEnemy];
        }
        void AttackEnemyCallback(NetworkRequestStatus status, IPacketHeader header, AttackWarEnemyResponse response)
        {
            if (status != NetworkRequestStatus.Ok)
                return;
            if (response.Result != GameErrorCode.Ok)
                return;

            GameManager.Instance.CountryWarLogic.AttackEnemyCallback(response);
        }

        internal IEnumerator CoAttackMonster(Guid monsterId, bool isBruteForceAttack)
        {
            var request = new AttackMonsterRequest();
            request.MonsterId = monsterId;
            // The brute-force flag is passed through as the caller gave it; the result comes back
            // as AttackWarMonsterResponse.
            request.IsBruteForceAttack = isBruteForceAttack;
            yield return
                StartCoroutine(CoSendRequest<AttackWarMonsterResponse>(CommandCodes.CAttackMonster, request, AttackMonsterCallback));

            yield return LastGameErrorCodeByCommand[CommandCodes.CAttackMonster];
        }
        void AttackMonsterCallback(NetworkRequestStatus status, IPacketHeader header, AttackWarMonsterResponse response)
        {
            if (status != NetworkRequestStatus.Ok)
                return;
            if (response.Result != GameErrorCode.Ok)
                return;

            GameManager.Instance.CountryWarLogic.AttackMonsterCallback(response);
        }

        internal IEnumerator CoAskGuildForHelp(Guid guid)
        {
            var request = new SimpleGuidRequest();
            // The guid goes into the Id field of a SimpleGuidRequest; the force-help request below
            // builds the identical body and differs only in command code and callback.
            request.Id = guid;
            yield return StartCoroutine(CoSendRequest<ErrorCodeResponse>(CommandCodes.CAskGuildForHelp, request, AskGuildForHelpCallback));

            yield return LastGameErrorCodeByCommand[CommandCodes.CAskGuildForHelp];
        }
        void AskGuildForHelpCallback(NetworkRequestStatus status, IPacketHeader header, ErrorCodeResponse response)
        {
            if (status != NetworkRequestStatus.Ok)
                return;
            if (response.Result != GameErrorCode.Ok)
                return;

            GameManager.Instance.CountryWarLogic.AskGuildForHelpCallback(response);
        }

        internal IEnumerator CoAskForceForHelp(Guid guid)
        {
            var request = new SimpleGuidRequest();
            request.Id = guid;
            // Same body as the guild-help request; the command code CAskForceForHelp alone tells
            // the server which group is asked.
            yield return StartCoroutine(CoSendRequest<ErrorCodeResponse>(CommandCodes.CAskForceForHelp, request, AskForceForHelpCallback));

            yield return LastGameErrorCodeByCommand[CommandCodes.CAskForceForHelp];
        }
        void AskForceForHelpCallback(NetworkRequestStatus status, IPacketHeader header, ErrorCodeResponse response)
        {
            if (status != NetworkRequestStatus.Ok)
                return;
            if (response.Result != GameErrorCode.Ok)
                return;

            GameManager.Instance.CountryWarLogic.AskForceForHelpCallback(response);
        }

        internal IEnumerator CoGetWarHistory()
        {
            var request = new EmptyRequest();
            // The whole history is requested with an empty body and returned in
            // GetWarHistoryResponse.
            yield return StartCoroutine(CoSendRequest<GetWarHistoryResponse>(CommandCodes.CGetWarHistory, request, GetWarHistoryCallback));

            yield return LastGameErrorCodeByCommand[CommandCodes.CGetWarHistory];
        }
        void GetWarHistoryCallback(NetworkRequestStatus status, IPacketHeader header, GetWarHistoryResponse response)
        {
            if (status != NetworkRequestStatus.Ok)
                return;
            if (response.Result != GameErrorCode.Ok)
                return;

            GameManager.Instance.CountryWarLogic.GetWarHistoryCallback(response);
        }

        internal IEnumerator CoBuyAttackEnemyCount()
        {
            var request = new EmptyRequest();
            // Buying an attack count sends no amount; each call is one purchase request and the
            // reply holds only the result code.
            yield return StartCoroutine(CoSendRequest<ErrorCodeResponse>(CommandCodes.CBuyAttackEnemyCount, request, BuyAttackEnemyCountCallback));

            yield return LastGameErrorCodeByCommand[CommandCodes.CBuyAttackEnemyCount];
        }
        void BuyAttackEnemyCountCallback(NetworkRequestStatus status, IPacketHeader header, ErrorCodeResponse response)
        {
            if (status != NetworkRequestStatus.Ok)
                return;
            if (response.Result != GameErrorCode.Ok)
                return;

            GameManager.Instance.CountryWarLogic.BuyAttackEnemyCountCallback(response);
        }

        internal IEnumerator CoBuyAttackMonsterCount()
        {
            var request = new EmptyRequest();
            // Mirrors the enemy-count purchase, with its own command code and callback.
            yield return StartCoroutine(CoSendRequest<ErrorCodeResponse>(CommandCodes.CBuyAttackMonsterCount, request, BuyAttackMonsterCountCallback));

            yield return LastGameErrorCodeByCommand[CommandCodes.CBuyAttackMonsterCount];
        }
        void BuyAttackMonsterCountCallback(NetworkRequestStatus status, IPacketHeader header, ErrorCodeResponse response)
        {
            if (status != NetworkRequestStatus.Ok)
                return;
            if (response.Result != GameErrorCode.Ok)
                return;

            GameManager.Instance.CountryWarLogic.BuyAttackMonsterCountCallback(response);
        }

        internal IEnumerator CoGetWarMonsterList(int zoneId)
        {
            var request = new SimpleInt32Request();
            // The zone id travels in SerialNumber because the shared Int32 body has no field named
            // for zones.
            request.SerialNumber = zoneId;
            yield return StartCoroutine(CoSendRequest<GetWarMonsterListResponse>(CommandCodes.CGetWarMonsterList, request, GetWarMonsterListCallback));

            yield return LastGameErrorCodeByCommand[CommandCodes.CGetWarMonsterList];
        }
        void GetWarMonsterListCallback(NetworkRequestStatus status, IPacketHeader header, GetWarMonsterListResponse response)
        {
            if (status != NetworkRequestStatus.Ok)
                return;
            if (response.Result != GameErrorCode.Ok)
                return;

            GameManager.Instance.CountryWarLogic.GetWarMonsterListCallback(response);
        }

        internal IEnumerator CoGetWarZoneRankingList(int zoneId)
        {
            var request = new SimpleInt32Request();
            request.SerialNumber = zoneId;
            // The zone ranking reuses GetWarRankingListResponse, the same type as the global
            // ranking; only the command code and callback tell the two apart.
            yield return StartCoroutine(CoSendRequest<GetWarRankingListResponse>(CommandCodes.CGetWarZoneRankingList, request, GetWarZoneRankingListCallback));

            yield return LastGameErrorCodeByCommand[CommandCodes.CGetWarZoneRankingList];
        }
        void GetWarZoneRankingListCallback(NetworkRequestStatus status, IPacketHeader header, GetWarRankingListResponse response)
        {
            if (status != NetworkRequestStatus.Ok)
                return;
            if (response.Result != GameErrorCode.Ok)
                return;

            GameManager.Instance.CountryWarLogic.GetWarZoneRankingListCallback(response);
        }

        internal IEnumerator CoGetWarZoneGuildRankingList(int zoneId)
        {
            var request = new SimpleInt32Request();
            request.SerialNumber = zoneId;
            // Guild ranking for one zone shares GetWarGuildRankingListResponse with the global
            // guild ranking below.
            yield return
                StartCoroutine(CoSendRequest<GetWarGuildRankingListResponse>(CommandCodes.CGetWarZoneGuildRankingList, request, GetWarZoneGuildRankingListCallback));

            yield return LastGameErrorCodeByCommand[CommandCodes.CGetWarZoneGuildRankingList];
        }
        void GetWarZoneGuildRankingListCallback(NetworkRequestStatus status, IPacketHeader header, GetWarGuildRankingListResponse response)
        {
            if (status != NetworkRequestStatus.Ok)
                return;
            if (response.Result != GameErrorCode.Ok)
                return;

            GameManager.Instance.CountryWarLogic.GetWarZoneGuildRankingListCallback(response);
        }

        internal IEnumerator CoGetWarRankingList()
        {
            var request = new EmptyRequest();
            // The global ranking needs no zone, so it uses an empty body instead of the Int32 one.
            yield return StartCoroutine(CoSendRequest<GetWarRankingListResponse>(CommandCodes.CGetWarRankingList, request, GetWarRankingListCallback));

            yield return LastGameErrorCodeByCommand[CommandCodes.CGetWarRankingList];
        }
        void GetWarRankingListCallback(NetworkRequestStatus status, IPacketHeader header, GetWarRankingListResponse response)
        {
            if (status != NetworkRequestStatus.Ok)
                return;
            if (response.Result != GameErrorCode.Ok)
                return;

            GameManager.Instance.CountryWarLogic.GetWarRankingListCallback(response);
        }

        internal IEnumerator CoGetWarGuildRankingList()
        {
            var request = new EmptyRequest();
            yield return StartCoroutine(CoSendRequest<GetWarGuildRankingListResponse>(CommandCodes.CGetWarGuildRankingList, request, GetWarGuildRankingListCallback));

            yield return LastGameErrorCodeByCommand[CommandCodes.CGetWarGuildRankingList];
        }
        void GetWarGuildRankingListCallback(NetworkRequestStatus status, IPacketHeader header, GetWarGuildRankingListResponse response)
        {
            if (status != NetworkRequestStatus.Ok)
                return;
            if (response.Result != GameErrorCode.Ok)
                return;

            // Last relay in the class; like the others it forwards only responses that passed both
            // checks.
            GameManager.Instance.CountryWarLogic.GetWarGuildRankingListCallback(response);
        }

        #endregion
    }
}
