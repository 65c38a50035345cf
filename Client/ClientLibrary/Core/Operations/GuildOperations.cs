using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using Dalnolio.Daldedor.ClientLibrary.Core.Entities;
using Dalnolio.Daldedor.ClientLibrary.Core.Managers;
using Dalnolio.Daldedor.ServerClientShared.Definations;
using Dalnolio.Daldedor.ServerClientShared.Net.Response;
using Dalnolio.Daldedor.ServerClientShared.Templates;
using static Dalnolio.Daldedor.ClientLibrary.Core.Events.EventSenders;
using Dalnolio.Daldedor.ServerClientShared.Core;
using ClientDaldedor = Dalnolio.Daldedor.ClientLibrary.Core.Entities.Daldedor;

namespace Dalnolio.Daldedor.ClientLibrary.Core.Operations
{
    /// <summary>
    /// The player's guild: its info as last fetched, the daily check-in, the join condition and
    /// the guild shop.
    /// </summary>
    public class GuildOperations : OperationsBase
    {
        /// <summary>
        /// A member's post in the guild.
        /// </summary>
        public enum Positions
        {
            Member,
            AssistLeader,
            Leader
        }

        /// <summary>
        /// The player's guild as CoGetGuildInfo last fetched it; null when he has none.
        /// </summary>
        public Guild MyGuild { get; private set; }

        /// <summary>
        /// Fetches the player's guild; a player the guild no longer has loses his GuildId. The
        /// callback gets the request's error code, which is also yielded.
        /// </summary>
        public IEnumerator CoGetGuildInfo(Action<GameErrorCode> callback)
        {
            var coroutine = StartCoroutine<GameErrorCode>(Network.Guild.CoEnterGuild());
            yield return coroutine.ActualCoroutine;
            callback(coroutine.ReturnValue);
            yield return coroutine.ReturnValue;
        }

        /// <summary>
        /// Guilds open at CoreSetting.JoinGuildLevelLimited.
        /// </summary>
        public bool CanAccessGuildUI()
        {
            return Client.CurrentPlayer.Level >= OperatorBase.CoreSetting.JoinGuildLevelLimited;
        }

        /// <summary>
        /// Whether the player may check in to his guild now: he has a guild and has not checked in
        /// on this day of the server's clock.
        /// </summary>
        public bool CheckCheckInConditions(out GameErrorCode error)
        {
            var player = Client.CurrentPlayer;
            if (player.GuildId == Guid.Empty)
                error = GameErrorCode.PlayerNotHaveGuild;
            else if (player.LastGuildCheckInTime.Date == Game.ServerTimerLogic.GetCaculatedServerTime().Date)
                error = GameErrorCode.PlayerHasGuildCheckIn;
            else
                error = GameErrorCode.Ok;
            return error == GameErrorCode.Ok;
        }

        /// <summary>
        /// The guild shop's goods; those that need a guild boss defeated are left out, as no boss
        /// fight is known here.
        /// </summary>
        public IEnumerable<GuildShopTemplate> GetShopItems()
        {
            return TemplateManager.Instance.FindTemplateFromCache<GuildShopTemplate>().Where(x => string.IsNullOrEmpty(x.NeedDefeatBoss));
        }

        /// <summary>
        /// Buys the guild shop's goods with the player's contribution; callback gets the result.
        /// </summary>
        public void Buy(string guildShopId, Action<GameErrorCode> callback)
        {
            StartCoroutine(CoBuy(guildShopId, callback));
        }

        private IEnumerator CoBuy(string guildShopId, Action<GameErrorCode> callback)
        {
            var error = CanBuy(guildShopId);
            if (error != GameErrorCode.Ok)
            {
                callback(error);
                yield break;
            }
            var coroutine = StartCoroutine<GameErrorCode>(Network.Guild.CoBuyGuildShop(guildShopId));
            yield return coroutine.ActualCoroutine;
            callback(coroutine.ReturnValue);
        }

        /// <summary>
        /// The goods must be in the shop and the player's contribution must pay for them.
        /// </summary>
        internal GameErrorCode CanBuy(string guildShopId)
        {
            var template = TemplateManager.Instance.FindTemplateFromCache<GuildShopTemplate>(guildShopId);
            if (template == null)
                return GameErrorCode.GuildShopNotFound;
            if (Client.CurrentPlayer.GuildContribution < template.Contribution)
                return GameErrorCode.GuildContributionNotEnough;
            return GameErrorCode.Ok;
        }

        /// <summary>
        /// Sets the fight point a player needs to join the guild; callback gets the result.
        /// </summary>
        public void ChangeJoinPrerequsite(uint joinInFightPointLimit, Action<GameErrorCode> callback)
        {
            StartCoroutine(CoChangeJoinPrerequsite(joinInFightPointLimit, callback));
        }

        private IEnumerator CoChangeJoinPrerequsite(uint joinInFightPointLimit, Action<GameErrorCode> callback)
        {
            var coroutine = StartCoroutine<GameErrorCode>(Network.Guild.CoSetJoinGuildCondition(joinInFightPointLimit));
            yield return coroutine.ActualCoroutine;
            if (coroutine.ReturnValue == GameErrorCode.Ok)
                MyGuild.JoinInFightPointLimit = joinInFightPointLimit;
            callback(coroutine.ReturnValue);
        }

        internal void EnterGuildCallback(SimpleGuildResponse response)
        {
            var player = Client.CurrentPlayer;
            var entity = response.GuildEntity;
            if (entity.Id == Guid.Empty)
            {
                MyGuild = null;
                player.GuildId = Guid.Empty;
                player.GuildName = string.Empty;
                player.GuildUlongId = 0;
                return;
            }
            MyGuild = Guild.FromServer(entity);
            player.GuildId = entity.Id;
            player.GuildName = entity.Name;
            player.GuildUlongId = entity.GuildULongId;
        }

        internal void BuyGuildShopCallback(BuyGuildShop response)
        {
            var player = Client.CurrentPlayer;
            player.GuildContribution = response.Contribution;
            foreach (var entity in response.AddDaldedors)
            {
                var daldedor = ClientDaldedor.FromServer(entity);
                daldedor.IsNew = true;
                player.DaldedorInventory.AddDaldedor(daldedor.Id, daldedor);
            }
            LogicEventHolder.OnDaldedorInventroyChanged();
        }
    }
}
