// Stand-in for the game server: the arena's daily rank award, from the ArenaDaily rows. No arena
// fight is fought here, so a player has a rank only if something set his ArenaRank.
using System;
using System.Linq;
using Dalnolio.Daldedor.ServerClientShared.Definations;
using Dalnolio.Daldedor.ServerClientShared.Net;
using Dalnolio.Daldedor.ServerClientShared.Net.Response;

namespace Dalnolio.Daldedor.Server
{
    public partial class PlayerState
    {
        /// <summary>
        /// The day the rank award was last given.
        /// </summary>
        public DateTime ArenaRankAwardDate { get; set; }
    }

    internal static class ArenaHandlers
    {
        /// <summary>
        /// Once a day, the diamonds and honor of the ArenaDaily row whose rank range holds the
        /// player's rank.
        /// </summary>
        [Handles(CommandCodes.CGetArenaRankAward)]
        private static void GetArenaRankAward(Session session, GetArenaRankAwardResponse response)
        {
            var player = session.Player;
            var rank = player.Entity.ArenaRank;
            var row = session.State.Templates.Rows("ArenaDaily").FirstOrDefault(x =>
                TemplateData.Number(x, "arenaranklowerlimit") <= rank && rank <= TemplateData.Number(x, "arenarankupperlimit"));
            if (rank <= 0 || row == null)
            {
                response.Result = GameErrorCode.NoArenaRank;
                return;
            }
            if (player.ArenaRankAwardDate == DateTime.Today)
            {
                response.Result = GameErrorCode.AwardHasReceived;
                return;
            }
            player.ArenaRankAwardDate = DateTime.Today;
            response.Rank = rank;
            response.AddRealMoney = (uint)TemplateData.Number(row, "realmoney");
            response.AddHonor = (uint)TemplateData.Number(row, "honor");
            player.Entity.RealMoney += response.AddRealMoney;
        }
    }
}
