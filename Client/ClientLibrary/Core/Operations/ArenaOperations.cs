using System;
using System.Collections;
using Dalnolio.Daldedor.ServerClientShared.Definations;
using Dalnolio.Daldedor.ServerClientShared.Definations.LogEventTypes;
using Dalnolio.Daldedor.ServerClientShared.Net.Response;
using static Dalnolio.Daldedor.ClientLibrary.Core.Events.EventSenders;
using static Dalnolio.Daldedor.ServerClientShared.Core.OperatorBase;

namespace Dalnolio.Daldedor.ClientLibrary.Core.Operations
{
    /// <summary>
    /// The arena as the main menu sees it: when it opens, and the daily award of the player's rank.
    /// </summary>
    public class ArenaOperations : OperationsBase
    {
        /// <summary>
        /// The arena opens at CoreSetting.ArenaOpenConditionLevel.
        /// </summary>
        public bool CanAccessArenaUI()
        {
            return Client.CurrentPlayer.Level >= CoreSetting.ArenaOpenConditionLevel;
        }

        /// <summary>
        /// The next time the ranks are settled and their awards handed out: today at the hour
        /// CoreSetting.ArenaRankSettlingClock of the server's clock, or tomorrow once it is past.
        /// </summary>
        public DateTime GetRewardsAtRank()
        {
            var now = Game.ServerTimerLogic.GetCaculatedServerTime();
            var settleTime = now.Date.AddHours(CoreSetting.ArenaRankSettlingClock);
            return settleTime > now ? settleTime : settleTime.AddDays(1);
        }

        /// <summary>
        /// Asks for the award of the player's rank; a player without a rank gets an error code and
        /// nothing else. Yields the request's error code last.
        /// </summary>
        public IEnumerator CoRequestRankRewards()
        {
            var coroutine = StartCoroutine<GameErrorCode>(Network.Arena.CoGetArenaRankAward());
            yield return coroutine.ActualCoroutine;
            yield return coroutine.ReturnValue;
        }

        internal void GetArenaRankAwardCallback(GetArenaRankAwardResponse response)
        {
            Client.CurrentPlayer.ArenaRank = response.Rank;
            Game.PlayerLogic.SharedPlayerOperator.IncreaseRealMoney(response.AddRealMoney, response.AddRealMoney, RealMoneyChangeReasons.None);
            LogicEventHolder.OnPlayerHonorChanged();
        }
    }
}
