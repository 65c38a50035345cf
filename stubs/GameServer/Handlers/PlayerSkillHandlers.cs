// Stand-in for the game server: learning and levelling up the player's own skills.
using System;
using System.Collections.Generic;
using System.Globalization;
using Dalnolio.Daldedor.ServerClientShared.Definations;
using Dalnolio.Daldedor.ServerClientShared.Net;
using Dalnolio.Daldedor.ServerClientShared.Net.Request;
using Dalnolio.Daldedor.ServerClientShared.Net.Response;

namespace Dalnolio.Daldedor.Server
{
    /// <summary>
    /// The client checks level limits and money first (PlayerOperator); the server records the
    /// skill and takes the cost the Player and DaldedorSkill data give.
    /// </summary>
    internal static class PlayerSkillHandlers
    {
        [Handles(CommandCodes.CLearnPlayerSkill)]
        private static void LearnPlayerSkill(Session session, SimpleStringRequest request, SimpleGameMoneyResponse response)
        {
            var player = session.Player;
            var template = session.State.Templates.Row("Player", player.Entity.TemplateId);
            ulong cost;
            if (!LearnCosts(TemplateData.Text(template, "learnskillconsume")).TryGetValue(request.Value ?? string.Empty, out cost))
            {
                response.Result = GameErrorCode.PlayerCannotLearnThisSkill;
                return;
            }
            PlayerHandlers.UseGameMoney(player, cost);
            player.Entity.AddOrUpdateSkill(request.Value);
            response.GameMoney = player.Entity.GameMoney;
        }

        /// <summary>
        /// Each step from level n costs the skill's playerlevelupparameter times n.
        /// </summary>
        [Handles(CommandCodes.CLevelUpPlayerSkill)]
        private static void LevelUpPlayerSkill(Session session, LevelUpPlayerSkillRequest request, ErrorCodeResponse response)
        {
            var player = session.Player;
            byte level;
            if (!player.Entity.PlayerSkills.TryGetValue(request.TemplateId ?? string.Empty, out level))
            {
                response.Result = GameErrorCode.PlayerHasNotLearnThisSkill;
                return;
            }
            var parameter = (ulong)TemplateData.Number(session.State.Templates.Row("DaldedorSkill", request.TemplateId), "playerlevelupparameter");
            for (; level < request.ReachLevel; level++)
            {
                PlayerHandlers.UseGameMoney(player, parameter * level);
                player.Entity.AddOrUpdateSkill(request.TemplateId);
            }
        }

        /// <summary>
        /// "skillId-cost,..." as PlayerTemplate.LearnSkillConsume reads it.
        /// </summary>
        private static Dictionary<string, ulong> LearnCosts(string text)
        {
            var costs = new Dictionary<string, ulong>();
            foreach (var pair in text.Split(new[] { ',' }, StringSplitOptions.RemoveEmptyEntries))
            {
                var parts = pair.Split(new[] { '-' }, StringSplitOptions.RemoveEmptyEntries);
                if (parts.Length == 2) costs[parts[0]] = ulong.Parse(parts[1], CultureInfo.InvariantCulture);
            }
            return costs;
        }
    }
}
