// Stand-in for the game server: learning and levelling up the player's own skills.
using Dalnolio.Daldedor.ServerClientShared.Definations;
using Dalnolio.Daldedor.ServerClientShared.Net;
using Dalnolio.Daldedor.ServerClientShared.Net.Request;
using Dalnolio.Daldedor.ServerClientShared.Net.Response;

namespace Dalnolio.Daldedor.Server
{
    /// <summary>
    /// The shared rules (PlayerOperator) check level limits and money and take the cost the Player
    /// and DaldedorSkill data give, on the client first and again here.
    /// </summary>
    internal static class PlayerSkillHandlers
    {
        [Handles(CommandCodes.CLearnPlayerSkill)]
        private static void LearnPlayerSkill(Session session, SimpleStringRequest request, SimpleGameMoneyResponse response)
        {
            var player = session.Player;
            ulong cost;
            response.Result = player.Operator.CanLearnPlayerSkill(request.Value ?? string.Empty, out cost);
            if (response.Result != GameErrorCode.Ok)
                return;
            player.Operator.LearnPlayerSkill(request.Value, cost);
            response.GameMoney = player.Entity.GameMoney;
        }

        /// <summary>
        /// Each step up to the level asked is checked and paid as the shared rule prices it, all
        /// or none.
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
            var gameMoney = player.Entity.GameMoney;
            var fromLevel = level;
            for (; level < request.ReachLevel; level++)
            {
                ulong cost;
                response.Result = player.Operator.CanLevelUpPlayerSkill(request.TemplateId, out cost);
                if (response.Result != GameErrorCode.Ok)
                {
                    // The client raises none of the steps on a refusal: none are kept.
                    player.Entity.GameMoney = gameMoney;
                    player.Entity.PlayerSkills[request.TemplateId] = fromLevel;
                    return;
                }
                player.Operator.LevelUpPlayerSkill(cost);
                player.Operator.LevelUpPlayerSkillOnSuccess(request.TemplateId);
            }
            player.Operator.PlayerSkillChange();
        }
    }
}
