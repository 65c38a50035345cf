/*
 * Drives stage fights on the server: changing stage, reading the online fight record and the win
 * and loss counts, fighting or sweeping the stage boss, quick fights, the sell-equipment setting
 * and the first boss award. Every command goes through CoSendRequest, which records the command's
 * error code before the coroutine yields it. Commands with a data reply pass it to one FightLogic
 * method; commands with a code-only reply use the empty ErrorCodeCallback and leave the caller to
 * act on the yielded code.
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
    /// Stage fight commands. Each coroutine sends one request, waits for it, then yields the error
    /// code recorded for its command; a successful reply goes to GameManager.Instance.FightLogic.
    /// </summary>
    public class FightNetworking : NetworkingBase
    {
        protected override TResponseBody GetFakeResponseBodyForTest<TResponseBody>(CommandCodes command, PacketBodyBase requestPacketBody)
        {
            // No fake replies are supplied here, so every request needs a real server reply.
            return default(TResponseBody);
        }

        /// <summary>
        /// The stage number travels as one byte, so only stages 0 to 255 can be sent.
        /// </summary>
        internal IEnumerator CoChangeStage(byte stageNum)
        {
            var request = new SimpleByteRequest { Value = stageNum };
            // FightLogic sets the current stage itself once the code is Ok.
            yield return StartCoroutine(CoSendRequest<ErrorCodeResponse>(CommandCodes.CChangeStageId, request, ErrorCodeCallback));
            // The entry is always present, since CoSendRequest sets it on every path, timeout and
            // network failure included.
            yield return LastGameErrorCodeByCommand[CommandCodes.CChangeStageId];
        }

        internal IEnumerator CoGetOnlineStageFightRecord()
        {
            yield return StartCoroutine(CoSendRequest<FightInStageResponse>(CommandCodes.CGetOnlineStageFightRecord, new EmptyRequest(), GetOnlineStageFightRecordCallback));
            yield return LastGameErrorCodeByCommand[CommandCodes.CGetOnlineStageFightRecord];
        }

        /// <summary>
        /// Same reply type as the boss fight, but this one is stored as the online fight record.
        /// </summary>
        void GetOnlineStageFightRecordCallback(NetworkRequestStatus status, IPacketHeader header, FightInStageResponse response)
        {
            // A failed status leaves the body at its default, so Result must not be read before
            // this check.
            if (status != NetworkRequestStatus.Ok)
                return;
            if (response.Result != GameErrorCode.Ok)
                return;
            GameManager.Instance.FightLogic.SetFightRecord(response);
        }

        internal IEnumerator CoGetStageStatus()
        {
            yield return StartCoroutine(CoSendRequest<ViewStageStatusResponse>(CommandCodes.CViewStageStatus, new EmptyRequest(), GetStageStatusCallback));
            yield return LastGameErrorCodeByCommand[CommandCodes.CViewStageStatus];
        }

        void GetStageStatusCallback(NetworkRequestStatus status, IPacketHeader header, ViewStageStatusResponse response)
        {
            if (status != NetworkRequestStatus.Ok)
                return;
            if (response.Result != GameErrorCode.Ok)
                return;
            // Only the stage's win and loss counts are taken from the reply.
            GameManager.Instance.FightLogic.StageStatusResponse(response.StageWinCount, response.StageLossCount);
        }

        internal IEnumerator CoFightWithStageBoss(byte stageNum)
        {
            var request = new SimpleByteRequest { Value = stageNum };
            // The boss fight reply shares FightInStageResponse with the online record but goes to
            // FightBossRecord instead.
            yield return StartCoroutine(CoSendRequest<FightInStageResponse>(CommandCodes.CFightWithStageBoss, request, FightWithStageBossCallback));
            yield return LastGameErrorCodeByCommand[CommandCodes.CFightWithStageBoss];
        }

        void FightWithStageBossCallback(NetworkRequestStatus status, IPacketHeader header, FightInStageResponse response)
        {
            if (status != NetworkRequestStatus.Ok)
                return;
            if (response.Result != GameErrorCode.Ok)
                return;
            GameManager.Instance.FightLogic.FightBossRecord(response);
        }

        internal IEnumerator CoSweepStageBoss(byte stageNum)
        {
            // The sweep sends the same one-byte stage number as the boss fight.
            var request = new SimpleByteRequest { Value = stageNum };
            yield return StartCoroutine(CoSendRequest<SweepStageBossResponse>(CommandCodes.CSweepStageBoss, request, SweepStageBossCallback));
            yield return LastGameErrorCodeByCommand[CommandCodes.CSweepStageBoss];
        }

        void SweepStageBossCallback(NetworkRequestStatus status, IPacketHeader header, SweepStageBossResponse response)
        {
            if (status != NetworkRequestStatus.Ok)
                return;
            if (response.Result != GameErrorCode.Ok)
                return;
            // The sweep hands on only the player changes and the game money from the reply.
            GameManager.Instance.FightLogic.SweepStageBossAwardResult(response.PlayerChangesAfterFight, response.GameMoney);
        }

        internal IEnumerator CoQuickFightInStage()
        {
            // The request is empty, so nothing about the stage is sent with a quick fight.
            yield return StartCoroutine(CoSendRequest<QuickFightResponse>(CommandCodes.CQuickFightInStage, new EmptyRequest(), QuickFightInStageCallback));
            yield return LastGameErrorCodeByCommand[CommandCodes.CQuickFightInStage];
        }

        void QuickFightInStageCallback(NetworkRequestStatus status, IPacketHeader header, QuickFightResponse response)
        {
            if (status != NetworkRequestStatus.Ok)
                return;
            if (response.Result != GameErrorCode.Ok)
                return;
            // The whole quick-fight reply is passed on.
            GameManager.Instance.FightLogic.SetQucikFightInStageData(response);
        }

        internal IEnumerator CoSetOnlineFightSellEquipment(byte value)
        {
            // The setting is sent as the given byte unchanged; the reply is code-only, so nothing
            // local changes here.
            var request = new SimpleByteRequest { Value = value };
            yield return StartCoroutine(CoSendRequest<ErrorCodeResponse>(CommandCodes.CSetOnlineFightSellEquipment, request, ErrorCodeCallback));
            yield return LastGameErrorCodeByCommand[CommandCodes.CSetOnlineFightSellEquipment];
        }

        internal IEnumerator CoGetFristFightWithBossAward()
        {
            // The award reply is passed whole to FightLogic once both status and Result are Ok.
            yield return StartCoroutine(CoSendRequest<FristFightWithBossAwardResponse>(CommandCodes.CFristFightWithBossAward, new EmptyRequest(), GetFristFightWithBossAwardCallback));
            yield return LastGameErrorCodeByCommand[CommandCodes.CFristFightWithBossAward];
        }

        void GetFristFightWithBossAwardCallback(NetworkRequestStatus status, IPacketHeader header, FristFightWithBossAwardResponse response)
        {
            if (status != NetworkRequestStatus.Ok)
                return;
            if (response.Result != GameErrorCode.Ok)
                return;
            GameManager.Instance.FightLogic.SetFristFightWithBossAward(response);
        }

        /// <summary>
        /// For the commands whose reply is the code alone; the caller acts on the code.
        /// </summary>
        void ErrorCodeCallback(NetworkRequestStatus status, IPacketHeader header, ErrorCodeResponse response)
        {
        }
    }
}
