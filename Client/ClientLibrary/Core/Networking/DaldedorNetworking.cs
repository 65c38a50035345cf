/*
 * Sends the attack-queue and wonder-lock requests to the server as coroutines. Each one builds its
 * request body, waits in CoSendRequest until that exchange has run, and then yields the error code
 * the base keeps under the same command. The caller gets the code as the coroutine's last yielded
 * value.
 */
using System;
using System.Collections;
using Dalnolio.Daldedor.ServerClientShared.Definations;
using Dalnolio.Daldedor.ServerClientShared.Net;
using Dalnolio.Daldedor.ServerClientShared.Net.Request;
using Dalnolio.Daldedor.ServerClientShared.Net.Response;

namespace Dalnolio.Daldedor.ClientLibrary.Core.Networking
{
    /// <summary>
    /// The team and the wonder-trade lock. Every reply is the code alone, and DaldedorLogic's
    /// callers apply the change once it is Ok.
    /// </summary>
    public class DaldedorNetworking : NetworkingBase
    {
        protected override TResponseBody GetFakeResponseBodyForTest<TResponseBody>(CommandCodes command, PacketBodyBase requestPacketBody)
        {
            // Test replies carry no body: the default of the response type, which is null for a
            // class.
            return default(TResponseBody);
        }

        internal IEnumerator CoAddDaldedorIntoAttackQueue(Guid daldedorId)
        {
            var request = new SimpleGuidRequest { Id = daldedorId };
            yield return StartCoroutine(CoSendRequest<ErrorCodeResponse>(CommandCodes.CAddDaldedorIntoAttackQueue, request, ErrorCodeCallback));
            // This is read only after the send's coroutine has finished, so the value under this
            // command is set by this request.
            yield return LastGameErrorCodeByCommand[CommandCodes.CAddDaldedorIntoAttackQueue];
        }

        internal IEnumerator CoChangeDaldedorInAttackQueue(byte slot, Guid daldedorId)
        {
            var request = new ChangeDaldedorInAttackQueueRequest { Slot = slot, DaldedorId = daldedorId };
            yield return StartCoroutine(CoSendRequest<ErrorCodeResponse>(CommandCodes.CChangeDaldedorInAttackQueue, request, ErrorCodeCallback));
            yield return LastGameErrorCodeByCommand[CommandCodes.CChangeDaldedorInAttackQueue];
        }

        /// <summary>
        /// forbid true keeps the daldedor out of the wonder trade, false lets it in again.
        /// </summary>
        internal IEnumerator CoSetForbiddenWonder(Guid daldedorId, bool forbid)
        {
            // Locking and unlocking are two commands with the same Guid body, so the code read
            // below must be keyed by this same command.
            var command = forbid ? CommandCodes.CForbiddenWonder : CommandCodes.CAllowWonder;
            var request = new SimpleGuidRequest { Id = daldedorId };
            yield return StartCoroutine(CoSendRequest<ErrorCodeResponse>(command, request, ErrorCodeCallback));
            yield return LastGameErrorCodeByCommand[command];
        }

        void ErrorCodeCallback(NetworkRequestStatus status, IPacketHeader header, ErrorCodeResponse response)
        {
        }
    }
}
