/*
 * Sends the sea-war commands to the server as Unity coroutines and hands successful replies to
 * GameManager.Instance.SeaWarLogic. Each internal Co method builds a request body (an
 * EmptyRequest, one byte, one Guid or a list of Daldedor ids) and runs the base class's
 * CoSendRequest with a typed response and a private callback. It then yields the error code that
 * LastGameErrorCodeByCommand holds for that command. The callbacks drop a reply unless the request
 * succeeded and the response Result is zero, and otherwise forward it to the matching SeaWarLogic
 * method.
 */
using UnityEngine;
using System.Collections;
using Dalnolio.Daldedor.ClientLibrary.Core.Managers;
using Dalnolio.Daldedor.ClientLibrary.Core.Extensions;
using Dalnolio.Daldedor.ClientLibrary.Core.Networking.Parsers;
using net = Dalnolio.Daldedor.ClientLibrary.Core.Networking;
using Dalnolio.Daldedor.ClientLibrary.Core.Definations;
using Dalnolio.Daldedor.ClientLibrary.Core.PlayerModels;
using Dalnolio.Daldedor.ClientLibrary.Core.HatchModels;
using Dalnolio.Daldedor.ClientLibrary.Core.Defination;
using Dalnolio.Daldedor.ServerClientShared.Definations;
using Dalnolio.Daldedor.ClientLibrary.Core.Daldedors;
using Dalnolio.Daldedor.ServerClientShared.Static;
using System;
using System.Collections.Generic;
using Dalnolio.Daldedor.ServerClientShared.Net;
using Dalnolio.Daldedor.ServerClientShared.Net.Request;
using Dalnolio.Daldedor.ServerClientShared.Net.Response;
using Dalnolio.Daldedor.ClientLibrary.Core.Chats;

namespace Dalnolio.Daldedor.ClientLibrary.Core.Networking
{
    /// <summary>
    /// Adds one request coroutine and one reply callback per command code on top of NetworkingBase,
    /// whose CoSendRequest and LastGameErrorCodeByCommand every method here relies on.
    /// </summary>
    public class SeawarNetworking : NetworkingBase
    {
        /// <summary>
        /// 用來撈假資料測試用
        /// </summary>
        protected override TResponseBody GetFakeResponseBodyForTest<TResponseBody>(ServerClientShared.Net.CommandCodes command, ServerClientShared.Net.PacketBodyBase requestPacketBody)
        {
            // default(TResponseBody) is null for a reference response type, so this override
            // builds no test body.
            return default(TResponseBody);
        }

        internal IEnumerator CoGetSeawarData()
        {
            // Yielding the coroutine returned by StartCoroutine suspends this method until
            // CoSendRequest finishes, so the lookup on the next line runs only after the request
            // is done.
            yield return StartCoroutine(CoSendRequest<GetIslandMapResponse>(CommandCodes.CGetIslandMap, new EmptyRequest(), GetSeawarDataCallback));
            // When a caller steps this enumerator itself, the yielded error code becomes Current
            // and can be read there. When Unity runs it through StartCoroutine, a plain value like
            // this only waits one frame. The indexer needs an entry for the command code.
            yield return LastGameErrorCodeByCommand[CommandCodes.CGetIslandMap];
        }
        private void GetSeawarDataCallback(NetworkRequestStatus status, IPacketHeader header, GetIslandMapResponse response)
        {
            // A failed transport status ends the callback before the response body is read.
            if (status != NetworkRequestStatus.Ok)
                return;
            // Only a Result of zero counts as success; any other value drops the reply and leaves
            // SeaWarLogic unchanged.
            if (response.Result != 0)
                return;
            GameManager.Instance.SeaWarLogic.GetSeawarDataCallback(response);
        }
        internal IEnumerator CoSendRobAndAttackIslandRequest(byte mapId, bool rob, List<Guid> daldedorIds)
        {
            // mapId is a byte, so map numbers run from 0 to 255. The Daldedor list goes into the
            // request unchanged.
            var requestBody = new FightWithGlobalRequest { MapNumber = mapId, DaldedorIds = daldedorIds };
            CommandCodes commandCode;
            // rob true sends CRobGlobalIsland and rob false sends CAttackGlobalIsland. Both
            // replies go to the same callback.
            if (rob)
                commandCode = CommandCodes.CRobGlobalIsland;
            else
                commandCode = CommandCodes.CAttackGlobalIsland;

            // Both the rob and the attack reply are parsed as FightInGlobalIslandResponse, since
            // the same callback handles them.
            yield return StartCoroutine(CoSendRequest<FightInGlobalIslandResponse>(commandCode, requestBody, RobAndAttackCallback));
            // Uses the same commandCode that was sent, so a rob reads the CRobGlobalIsland entry
            // and an attack reads the CAttackGlobalIsland entry.
            yield return LastGameErrorCodeByCommand[commandCode];
        }
        private void RobAndAttackCallback(NetworkRequestStatus status, IPacketHeader header, FightInGlobalIslandResponse response)
        {
            // Unlike the other callbacks, this one gates on the packet header's StatusCode against
            // ProtocolStatusCodes.Ok instead of the NetworkRequestStatus argument.
            if (header.StatusCode == ProtocolStatusCodes.Ok)
            {
                if (response.Result != 0)
                    return;
                // Rob, attack and revenge results all land in RobAndAttackData.
                GameManager.Instance.SeaWarLogic.RobAndAttackData(response);
            }
        }
        internal IEnumerator CoAttackSmallIsland(byte value)
        {
            // The single byte is the only payload. For example, Value = 3 sends just the number 3
            // with CReseizePrivateIsland.
            var request = new SimpleByteRequest { Value = value };
            yield return StartCoroutine(CoSendRequest<ReseizePrivateIslandResponse>(CommandCodes.CReseizePrivateIsland, request, AttackSmallIslandCallback));
            yield return LastGameErrorCodeByCommand[CommandCodes.CReseizePrivateIsland];
        }

        /// <summary>
        /// Runs after a CReseizePrivateIsland request and forwards the reply only when both the
        /// status and the Result checks pass.
        /// </summary>
        private void AttackSmallIslandCallback(NetworkRequestStatus status, IPacketHeader header, ReseizePrivateIslandResponse response)
        {
            if (status != NetworkRequestStatus.Ok)
                return;
            if (response.Result != 0)
                return;
            GameManager.Instance.SeaWarLogic.AttackSmallIslandCallback(response);
        }

        internal IEnumerator CoGiveUpIsland(byte value)
        {
            // Same single-byte payload shape as the reseize request, sent under
            // CGiveUpGlobalIsland.
            var request = new SimpleByteRequest { Value = value };
            yield return StartCoroutine(CoSendRequest<GiveUpGlobalIslandResponse>(CommandCodes.CGiveUpGlobalIsland, request, GiveUpIslandCallback));
            yield return LastGameErrorCodeByCommand[CommandCodes.CGiveUpGlobalIsland];
        }

        private void GiveUpIslandCallback(NetworkRequestStatus status, IPacketHeader header, GiveUpGlobalIslandResponse response)
        {
            if (status != NetworkRequestStatus.Ok)
                return;
            if (response.Result != 0)
                return;
            // Runs only for a successful give-up reply.
            GameManager.Instance.SeaWarLogic.GiveUpIslandCallback(response);
        }
        internal IEnumerator CoCollectionIsland(byte value)
        {
            // The byte value is sent with CCollectionGlobalIsland. Nothing here limits it beyond
            // the byte range.
            var request = new SimpleByteRequest { Value = value };
            yield return StartCoroutine(CoSendRequest<CollectionGlobalIslandResponse>(CommandCodes.CCollectionGlobalIsland, request, CollectionIslandCallback));
            yield return LastGameErrorCodeByCommand[CommandCodes.CCollectionGlobalIsland];
        }

        private void CollectionIslandCallback(NetworkRequestStatus status, IPacketHeader header, CollectionGlobalIslandResponse response)
        {
            if (status != NetworkRequestStatus.Ok)
                return;
            if (response.Result != 0)
                return;
            // Forwards the whole CollectionGlobalIslandResponse, not only its Result.
            GameManager.Instance.SeaWarLogic.CollectionIslandCallback(response);
        }

        internal IEnumerator CoUnlockArea()
        {
            // Sends no arguments, so the server picks which map area to unlock.
            yield return StartCoroutine(CoSendRequest<UnlockIslandMapResponse>(CommandCodes.CUnlockIslandMap, new EmptyRequest(), UnlockAreaCallback));
            yield return LastGameErrorCodeByCommand[CommandCodes.CUnlockIslandMap];
        }

        private void UnlockAreaCallback(NetworkRequestStatus status, IPacketHeader header, UnlockIslandMapResponse response)
        {
            if (status != NetworkRequestStatus.Ok)
                return;
            if (response.Result != 0)
                return;
            // Reached only when the unlock succeeded.
            GameManager.Instance.SeaWarLogic.UnlockAreaCallback(response);
        }
        internal IEnumerator CoDigTreasure()
        {
            // The reply type carries only an error code, so nothing beyond Result is read from it.
            yield return StartCoroutine(CoSendRequest<ErrorCodeResponse>(CommandCodes.CDigTreasure, new EmptyRequest(), DigTreasureCallback));
            yield return LastGameErrorCodeByCommand[CommandCodes.CDigTreasure];
        }
        private void DigTreasureCallback(NetworkRequestStatus status, IPacketHeader header, ErrorCodeResponse response)
        {
            if (status != NetworkRequestStatus.Ok)
                return;
            if (response.Result != 0)
                return;
            // Takes no argument, because the dig reply has no payload past Result.
            GameManager.Instance.SeaWarLogic.DigTreasureCallback();
        }
        internal IEnumerator CoGetAwardFromTreasure()
        {
            // Sends an empty body with CGetAwardFromIslandTreasure and waits for the reply before
            // the error code lookup.
            yield return StartCoroutine(CoSendRequest<GetAwardFromIslandTreasureResponse>(CommandCodes.CGetAwardFromIslandTreasure, new EmptyRequest(), GetAwardFromTreasureCallback));
            yield return LastGameErrorCodeByCommand[CommandCodes.CGetAwardFromIslandTreasure];
        }

        private void GetAwardFromTreasureCallback(NetworkRequestStatus status, IPacketHeader header, GetAwardFromIslandTreasureResponse response)
        {
            if (status != NetworkRequestStatus.Ok)
                return;
            if (response.Result != 0)
                return;
            GameManager.Instance.SeaWarLogic.GetAwardFromTreasureCallback(response);
        }

        internal IEnumerator CoGetMasterInfo()
        {
            // Sends CRefreshMaster with an empty body and waits for RefreshMasterResponse.
            yield return StartCoroutine(CoSendRequest<RefreshMasterResponse>(CommandCodes.CRefreshMaster, new EmptyRequest(), GetMasterInfoCallback));
            yield return LastGameErrorCodeByCommand[CommandCodes.CRefreshMaster];
        }

        private void GetMasterInfoCallback(NetworkRequestStatus status, IPacketHeader header, RefreshMasterResponse response)
        {
            if (status != NetworkRequestStatus.Ok)
                return;
            if (response.Result != 0)
                return;
            // Passes the refreshed master data on only when Result is zero.
            GameManager.Instance.SeaWarLogic.GetMasterInfoCallback(response);
        }

        internal IEnumerator CoFightWithMaster()
        {
            // The fight needs no arguments, so only the command code tells the server what to do.
            yield return StartCoroutine(CoSendRequest<FightWithMasterResponse>(CommandCodes.CFightWithMaster, new EmptyRequest(), FightWithMasterCallback));
            yield return LastGameErrorCodeByCommand[CommandCodes.CFightWithMaster];
        }

        private void FightWithMasterCallback(NetworkRequestStatus status, IPacketHeader header, FightWithMasterResponse response)
        {
            if (status != NetworkRequestStatus.Ok)
                return;
            if (response.Result != 0)
                return;
            // Forwards the fight result only after both checks pass.
            GameManager.Instance.SeaWarLogic.FightWithMasterCallback(response);
        }
        internal IEnumerator CoCollectPrivateIsland()
        {
            // The reply is parsed as SimpleUInt32Response, whose single number is passed to
            // SeaWarLogic inside the response object.
            yield return StartCoroutine(CoSendRequest<SimpleUInt32Response>(CommandCodes.CCollectPrivateIsland, new EmptyRequest(), CollectPrivateIslandCallback));
            yield return LastGameErrorCodeByCommand[CommandCodes.CCollectPrivateIsland];
        }
        private void CollectPrivateIslandCallback(NetworkRequestStatus status, IPacketHeader header, SimpleUInt32Response response)
        {
            if (status != NetworkRequestStatus.Ok)
                return;
            if (response.Result != 0)
                return;
            GameManager.Instance.SeaWarLogic.CollectPrivateIslandCallback(response);
        }

        internal IEnumerator CoRefreshBigIsland()
        {
            // Sends CRefreshGlobalIsland and parses the reply as GetGlobalIslandResponse.
            yield return StartCoroutine(CoSendRequest<GetGlobalIslandResponse>(CommandCodes.CRefreshGlobalIsland, new EmptyRequest(), RefreshBigIslandCallback));
            yield return LastGameErrorCodeByCommand[CommandCodes.CRefreshGlobalIsland];
        }

        private void RefreshBigIslandCallback(NetworkRequestStatus status, IPacketHeader header, GetGlobalIslandResponse response)
        {
            if (status != NetworkRequestStatus.Ok)
                return;
            if (response.Result != 0)
                return;
            // Reached only on success, so SeaWarLogic never sees a failed refresh.
            GameManager.Instance.SeaWarLogic.RefreshBigIslandCallback(response);
        }
        internal IEnumerator CoBuyIslandAction()
        {
            // Sends CBuyIslandAction with an empty body.
            yield return StartCoroutine(CoSendRequest<BuyIslandActionResponse>(CommandCodes.CBuyIslandAction, new EmptyRequest(), BuyIslandActionCallback));
            yield return LastGameErrorCodeByCommand[CommandCodes.CBuyIslandAction];
        }

        private void BuyIslandActionCallback(NetworkRequestStatus status, IPacketHeader header, BuyIslandActionResponse response)
        {
            if (status != NetworkRequestStatus.Ok)
                return;
            if (response.Result != 0)
                return;
            // Forwards the purchase reply once both checks pass.
            GameManager.Instance.SeaWarLogic.BuyIslandActionCallback(response);
        }
        internal IEnumerator CoGetRevengeIslandInfo(Guid id)
        {
            // The Guid identifies which revenge target to look up and is sent unchecked, including
            // Guid.Empty.
            var request = new SimpleGuidRequest { Id = id };
            yield return StartCoroutine(CoSendRequest<GetRevengeIslandInfoResponse>(CommandCodes.CGetRevengeIslandInfo, request, GetRevengeIslandInfoCallback));
            yield return LastGameErrorCodeByCommand[CommandCodes.CGetRevengeIslandInfo];
        }

        private void GetRevengeIslandInfoCallback(NetworkRequestStatus status, IPacketHeader header, GetRevengeIslandInfoResponse response)
        {
            if (status != NetworkRequestStatus.Ok)
                return;
            if (response.Result != 0)
                return;

            // Forwards the revenge island info only when Result is zero.
            GameManager.Instance.SeaWarLogic.GetRevengeIslandInfoCallback(response);
        }

        internal IEnumerator CoRevengeIsland(Guid hid, Guid islandId, List<Guid> daldedorIds)
        {
            // HistoryId ties the attack to a history entry, and IslandId names the target. The
            // Daldedor list is sent as given, with no empty or duplicate check here.
            var request = new RevengeIslandRequest { HistoryId = hid, IslandId = islandId, DaldedorIds = daldedorIds };
            // The reply uses the same FightInGlobalIslandResponse type as rob and attack, which
            // lets RevengeIslandCallback reuse their handler.
            yield return StartCoroutine(CoSendRequest<FightInGlobalIslandResponse>(CommandCodes.CRevengeIsland, request, RevengeIslandCallback));
            yield return LastGameErrorCodeByCommand[CommandCodes.CRevengeIsland];
        }

        private void RevengeIslandCallback(NetworkRequestStatus status, IPacketHeader header, FightInGlobalIslandResponse response)
        {
            // Here the gate is the NetworkRequestStatus argument, unlike RobAndAttackCallback.
            if (status != NetworkRequestStatus.Ok)
                return;
            if (response.Result != 0)
                return;
            // A successful revenge is handled as a rob or attack result through RobAndAttackData.
            GameManager.Instance.SeaWarLogic.RobAndAttackData(response);
        }
        internal IEnumerator CoGetChangedIsland()
        {
            // Asks for the islands that changed and parses the reply as
            // GetChangeGlobalIslandResponse.
            yield return StartCoroutine(CoSendRequest<GetChangeGlobalIslandResponse>(CommandCodes.CGetChangeGlobalIsland, new EmptyRequest(), GetChangedIslandCallback));
            yield return LastGameErrorCodeByCommand[CommandCodes.CGetChangeGlobalIsland];
        }

        private void GetChangedIslandCallback(NetworkRequestStatus status, IPacketHeader header, GetChangeGlobalIslandResponse response)
        {
            if (status != NetworkRequestStatus.Ok)
                return;
            if (response.Result != 0)
                return;
            // The last callback follows the same pattern: status check, then Result check, then
            // forward.
            GameManager.Instance.SeaWarLogic.GetChangedIslandCallback(response);
        }
    }
}
