// Stand-in for the game server: the ranking lists (arena, daldedors, gallery, red envelopes), drawn
// from the players this process holds.
using System;
using System.Collections.Generic;
using System.Linq;
using Dalnolio.Daldedor.ServerClientShared.Entities.Entity;
using Dalnolio.Daldedor.ServerClientShared.Net;
using Dalnolio.Daldedor.ServerClientShared.Net.Response;

namespace Dalnolio.Daldedor.Server
{
    public partial class ServerState
    {
        private Dictionary<Guid, uint> _sentRedEnvelopeCounts;

        /// <summary>
        /// Red envelopes sent per player id.
        /// </summary>
        public Dictionary<Guid, uint> SentRedEnvelopeCounts
        {
            get { return _sentRedEnvelopeCounts ?? (_sentRedEnvelopeCounts = new Dictionary<Guid, uint>()); }
        }
    }

    internal static class RankListHandlers
    {
        /// <summary>
        /// Rows a list holds at most.
        /// </summary>
        private const int ListLength = 50;

        /// <summary>
        /// Players with an arena rank by rank, then the rest by fight point.
        /// </summary>
        [Handles(CommandCodes.CGetPlayerRankingList)]
        private static void GetPlayerRankingList(Session session, GetGalleryRankingListResponse response)
        {
            response.Players = session.State.Players.Values.Select(x => x.Entity)
                .OrderBy(x => x.ArenaRank > 0 ? x.ArenaRank : int.MaxValue)
                .ThenByDescending(x => x.TotalFightPoint)
                .Take(ListLength)
                .Select(x => BasePlayerEntity.FromIBasePlayerEntity(x))
                .ToList();
        }

        [Handles(CommandCodes.CGetDaldedorRankingList)]
        private static void GetDaldedorRankingList(Session session, GetDaldedorRankingListResponse response)
        {
            response.Daldedors = session.State.Players.Values
                .SelectMany(x => x.Entity.DaldedorInventoryEntity.Daldedors.Values)
                .OrderByDescending(x => x.DaldedorFightPoint)
                .Take(ListLength)
                .ToList();
        }

        [Handles(CommandCodes.CGetGalleryRankingList)]
        private static void GetGalleryRankingList(Session session, GetGalleryRankingListResponse response)
        {
            response.Players = session.State.Players.Values.Select(x => x.Entity)
                .OrderByDescending(x => x.GalleryDaldedorCount)
                .Take(ListLength)
                .Select(x => BasePlayerEntity.FromIBasePlayerEntity(x))
                .ToList();
        }

        [Handles(CommandCodes.CGetRedEnvelopeRankingList)]
        private static void GetRedEnvelopeRankingList(Session session, GetRedEnvelopeRankingListResponse response)
        {
            var state = session.State;
            response.Entries = state.SentRedEnvelopeCounts
                .Where(x => x.Value > 0 && state.Players.ContainsKey(x.Key))
                .OrderByDescending(x => x.Value)
                .Take(ListLength)
                .Select(x => new RedEnvelopeEntity { Player = BasePlayerEntity.FromIBasePlayerEntity(state.Players[x.Key].Entity), Count = x.Value })
                .ToList();
        }
    }
}
