// Stand-in for the game server: the player's guild (its info, its join condition, its shop). No
// command here founds a guild; a guild exists once something puts it into ServerState.Guilds.
using System;
using System.Collections.Generic;
using Dalnolio.Daldedor.ServerClientShared.Definations;
using Dalnolio.Daldedor.ServerClientShared.Entities.Entity;
using Dalnolio.Daldedor.ServerClientShared.Net;
using Dalnolio.Daldedor.ServerClientShared.Net.Request;
using Dalnolio.Daldedor.ServerClientShared.Net.Response;

namespace Dalnolio.Daldedor.Server
{
    public partial class ServerState
    {
        private Dictionary<Guid, GuildEntity> _guilds;

        public Dictionary<Guid, GuildEntity> Guilds
        {
            get { return _guilds ?? (_guilds = new Dictionary<Guid, GuildEntity>()); }
        }
    }

    internal static class GuildHandlers
    {
        /// <summary>
        /// The player's guild; a player whose guild is gone loses his GuildId and gets an empty
        /// guild.
        /// </summary>
        [Handles(CommandCodes.CEnterGuild)]
        private static void EnterGuild(Session session, SimpleGuildResponse response)
        {
            var guild = FindGuild(session);
            if (guild == null)
            {
                session.Player.Entity.GuildId = Guid.Empty;
                guild = GuildEntity.CreateForNet();
            }
            response.GuildEntity = guild;
        }

        /// <summary>
        /// Only the guild's president sets the join condition.
        /// </summary>
        [Handles(CommandCodes.CSetJoinGuildCondition)]
        private static void SetJoinGuildCondition(Session session, SimpleUInt32Request request, ErrorCodeResponse response)
        {
            var guild = FindGuild(session);
            if (guild == null)
            {
                response.Result = GameErrorCode.PlayerNotHaveGuild;
                return;
            }
            if (guild.PresidentId != session.Player.Entity.Id)
            {
                response.Result = GameErrorCode.PlayerNotHasRight;
                return;
            }
            guild.JoinInFightPointLimit = request.Value;
        }

        /// <summary>
        /// Pays the GuildShop row's contribution and gives its count of daldedors of its item id.
        /// </summary>
        [Handles(CommandCodes.CBuyGuildShop)]
        private static void BuyGuildShop(Session session, SimpleStringRequest request, BuyGuildShop response)
        {
            var entity = session.Player.Entity;
            if (FindGuild(session) == null)
            {
                response.Result = GameErrorCode.PlayerNotHaveGuild;
                return;
            }
            var row = session.State.Templates.Row("GuildShop", request.Value);
            if (row == null)
            {
                response.Result = GameErrorCode.GuildShopNotFound;
                return;
            }
            var contribution = (ulong)TemplateData.Number(row, "contribution");
            if (entity.GuildContribution < contribution)
            {
                response.Result = GameErrorCode.GuildContributionNotEnough;
                return;
            }
            entity.GuildContribution -= contribution;
            response.AddDaldedors = new List<DaldedorEntity>();
            for (var i = 0; i < TemplateData.Number(row, "count"); i++)
            {
                var daldedor = PlayerHandlers.AddDaldedor(session.State, session.Player, TemplateData.Text(row, "itemid"), 1);
                if (daldedor != null) response.AddDaldedors.Add(daldedor);
            }
            response.UseContribution = contribution;
            response.Contribution = entity.GuildContribution;
        }

        private static GuildEntity FindGuild(Session session)
        {
            GuildEntity guild;
            var guildId = session.Player.Entity.GuildId;
            return guildId != Guid.Empty && session.State.Guilds.TryGetValue(guildId, out guild) ? guild : null;
        }
    }
}
