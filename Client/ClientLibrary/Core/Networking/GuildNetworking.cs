/*
 * Handles guild commands on the server: entering the guild, setting its join condition and buying
 * from its shop. Each coroutine sends one request through CoSendRequest, waits, then yields the
 * code recorded for its command. Entering and buying pass a successful reply to GuildLogic; the
 * join condition is code-only, so its empty callback leaves the caller to act on the yielded code.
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
    /// The player's guild: its info, its join condition and its shop. A successful reply goes to
    /// GuildLogic.
    /// </summary>
    public class GuildNetworking : NetworkingBase
    {
        /// <summary>
        /// With this default, test mode never produces a reply here; each request there ends as
        /// InvalidResponse.
        /// </summary>
        protected override TResponseBody GetFakeResponseBodyForTest<TResponseBody>(CommandCodes command, PacketBodyBase requestPacketBody)
        {
            return default(TResponseBody);
        }

        internal IEnumerator CoEnterGuild()
        {
            yield return StartCoroutine(CoSendRequest<SimpleGuildResponse>(CommandCodes.CEnterGuild, new EmptyRequest(), EnterGuildCallback));
            yield return LastGameErrorCodeByCommand[CommandCodes.CEnterGuild];
        }

        void EnterGuildCallback(NetworkRequestStatus status, IPacketHeader header, SimpleGuildResponse response)
        {
            if (status != NetworkRequestStatus.Ok)
                return;
            // Replies carrying a game error are not forwarded, so GuildLogic only sees successful
            // guild data.
            if (response.Result != GameErrorCode.Ok)
                return;
            GameManager.Instance.GuildLogic.EnterGuildCallback(response);
        }

        internal IEnumerator CoSetJoinGuildCondition(uint joinInFightPointLimit)
        {
            // The fight point limit goes out as an unsigned 32-bit value.
            var request = new SimpleUInt32Request { Value = joinInFightPointLimit };
            yield return StartCoroutine(CoSendRequest<ErrorCodeResponse>(CommandCodes.CSetJoinGuildCondition, request, ErrorCodeCallback));
            yield return LastGameErrorCodeByCommand[CommandCodes.CSetJoinGuildCondition];
        }

        internal IEnumerator CoBuyGuildShop(string guildShopId)
        {
            var request = new SimpleStringRequest { Value = guildShopId };
            // The reply type here is BuyGuildShop, and its body is passed whole to GuildLogic.
            yield return StartCoroutine(CoSendRequest<BuyGuildShop>(CommandCodes.CBuyGuildShop, request, BuyGuildShopCallback));
            yield return LastGameErrorCodeByCommand[CommandCodes.CBuyGuildShop];
        }

        void BuyGuildShopCallback(NetworkRequestStatus status, IPacketHeader header, BuyGuildShop response)
        {
            if (status != NetworkRequestStatus.Ok)
                return;
            if (response.Result != GameErrorCode.Ok)
                return;
            GameManager.Instance.GuildLogic.BuyGuildShopCallback(response);
        }

        /// <summary>
        /// Does nothing; CoSetJoinGuildCondition yields the recorded code and the caller acts on
        /// it.
        /// </summary>
        void ErrorCodeCallback(NetworkRequestStatus status, IPacketHeader header, ErrorCodeResponse response)
        {
        }
    }
}
