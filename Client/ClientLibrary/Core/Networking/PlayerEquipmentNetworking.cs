/*
 * Sends equipment changes for the player, one piece at a time or as a batch. Both coroutines go
 * through CoSendRequest, wait, then yield the code recorded for their command; the reply carries
 * only that code, so the callback is empty.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using Dalnolio.Daldedor.ServerClientShared.Definations;
using Dalnolio.Daldedor.ServerClientShared.Net;
using Dalnolio.Daldedor.ServerClientShared.Net.Request;
using Dalnolio.Daldedor.ServerClientShared.Net.Response;

namespace Dalnolio.Daldedor.ClientLibrary.Core.Networking
{
    /// <summary>
    /// Dressing the player. Every reply is the code alone; the caller dresses the player locally
    /// once it is Ok.
    /// </summary>
    public class PlayerEquipmentNetworking : NetworkingBase
    {
        protected override TResponseBody GetFakeResponseBodyForTest<TResponseBody>(CommandCodes command, PacketBodyBase requestPacketBody)
        {
            return default(TResponseBody);
        }

        internal IEnumerator CoAddPlayerEquipment(PlayerEquipmentPart part, Guid playerEquipmentId)
        {
            // The part and the equipment id go in one request; the server answers with a code
            // only.
            var request = new AddPlayerEquipmentRequest { Part = part, PlayerEquipmentId = playerEquipmentId };
            yield return StartCoroutine(CoSendRequest<ErrorCodeResponse>(CommandCodes.CAddPlayerEquipment, request, ErrorCodeCallback));
            yield return LastGameErrorCodeByCommand[CommandCodes.CAddPlayerEquipment];
        }

        internal IEnumerator CoFastChangePlayerEquipment(List<FastChangePlayerEquipmentInfo<Guid>> changes)
        {
            // The whole list goes in a single request, so the server answers the batch with one
            // code.
            var request = new FastChangePlayerEquipmentRequest { Changes = changes };
            yield return StartCoroutine(CoSendRequest<ErrorCodeResponse>(CommandCodes.CFastChangePlayerEquipment, request, ErrorCodeCallback));
            // The code is always recorded by this point, so the lookup does not miss.
            yield return LastGameErrorCodeByCommand[CommandCodes.CFastChangePlayerEquipment];
        }

        void ErrorCodeCallback(NetworkRequestStatus status, IPacketHeader header, ErrorCodeResponse response)
        {
        }
    }
}
