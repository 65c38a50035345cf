/*
 * Holds the client's copies of four ranking lists from the server. Each CoGet coroutine starts the
 * matching network request, waits for it to finish, and yields its GameErrorCode last. The lists
 * change only through the internal callback methods, each of which replaces a whole list with the
 * reply's entries. A caller should read a list only after its coroutine ends with Ok.
 * ResetRankListData clears all four lists at once.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using Dalnolio.Daldedor.ClientLibrary.Core.Entities;
using Dalnolio.Daldedor.ServerClientShared.Definations;
using Dalnolio.Daldedor.ServerClientShared.Entities.Entity;
using Dalnolio.Daldedor.ServerClientShared.Net.Response;
using ClientDaldedor = Dalnolio.Daldedor.ClientLibrary.Core.Entities.Daldedor;

namespace Dalnolio.Daldedor.ClientLibrary.Core.Operations
{
    /// <summary>
    /// The server's ranking lists as last fetched; each stays null until fetched and after
    /// ResetRankListData.
    /// </summary>
    public class RankListOperations : OperationsBase
    {
        /// <summary>
        /// The arena ranking, first place first.
        /// </summary>
        public List<BasePlayer> PlayerRankingList { get; private set; }

        /// <summary>
        /// Set by GetDaldedorRankingListCallback, with each reply daldedor converted to a client
        /// daldedor.
        /// </summary>
        public List<ClientDaldedor> DaldedorRankingList { get; private set; }

        /// <summary>
        /// Built from players the same way as PlayerRankingList, but filled from the gallery reply.
        /// </summary>
        public List<BasePlayer> GalleryRankingList { get; private set; }

        /// <summary>
        /// Unlike the other lists, it keeps the server's entities as they are, without conversion.
        /// </summary>
        public List<RedEnvelopeEntity> RedEnvelopeRankingList { get; private set; }

        /// <summary>
        /// Fetches the arena ranking; callback runs once it is stored, and the request's error
        /// code is yielded last.
        /// </summary>
        public IEnumerator CoGetPlayerRankingList(Action callback)
        {
            var coroutine = StartCoroutine<GameErrorCode>(Network.RankList.CoGetPlayerRankingList());
            yield return coroutine.ActualCoroutine;
            // Only the arena fetch takes a callback, and it runs only on Ok and when the callback
            // is not null.
            if (coroutine.ReturnValue == GameErrorCode.Ok && callback != null)
                callback();
            // The error code comes last so that a caller running this through
            // StartCoroutine<GameErrorCode> can read it as ReturnValue.
            yield return coroutine.ReturnValue;
        }

        public IEnumerator CoGetDaldedorRankingList()
        {
            var coroutine = StartCoroutine<GameErrorCode>(Network.RankList.CoGetDaldedorRankingList());
            yield return coroutine.ActualCoroutine;
            yield return coroutine.ReturnValue;
        }

        public IEnumerator CoGetGalleryRankingList()
        {
            var coroutine = StartCoroutine<GameErrorCode>(Network.RankList.CoGetGalleryRankingList());
            yield return coroutine.ActualCoroutine;
            yield return coroutine.ReturnValue;
        }

        public IEnumerator CoGetRedEnvelopeRankingList()
        {
            var coroutine = StartCoroutine<GameErrorCode>(Network.RankList.CoGetRedEnvelopeRankingList());
            yield return coroutine.ActualCoroutine;
            yield return coroutine.ReturnValue;
        }

        /// <summary>
        /// Forgets every list, so the next open of the ranking screen fetches them anew.
        /// </summary>
        public void ResetRankListData()
        {
            PlayerRankingList = null;
            DaldedorRankingList = null;
            GalleryRankingList = null;
            RedEnvelopeRankingList = null;
        }

        internal void GetPlayerRankingListCallback(GetGalleryRankingListResponse response)
        {
            // Converts every reply player with BasePlayer.FromServer and keeps the reply's order.
            PlayerRankingList = response.Players.Select(BasePlayer.FromServer).ToList();
        }

        internal void GetDaldedorRankingListCallback(GetDaldedorRankingListResponse response)
        {
            DaldedorRankingList = response.Daldedors.Select(ClientDaldedor.FromServer).ToList();
        }

        internal void GetGalleryRankingListCallback(GetGalleryRankingListResponse response)
        {
            GalleryRankingList = response.Players.Select(BasePlayer.FromServer).ToList();
        }

        internal void GetRedEnvelopeRankingListCallback(GetRedEnvelopeRankingListResponse response)
        {
            RedEnvelopeRankingList = response.Entries;
        }
    }
}
