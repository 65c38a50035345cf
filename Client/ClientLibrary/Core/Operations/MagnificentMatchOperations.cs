using System;
using static Dalnolio.Daldedor.ServerClientShared.Core.OperatorBase;

namespace Dalnolio.Daldedor.ClientLibrary.Core.Operations
{
    /// <summary>
    /// The daily magnificent match (the group competition) as the main menu sees it. Its window is
    /// CoreSetting.StartTime to CoreSetting.EndTime, in minutes after midnight of the server's
    /// day.
    /// </summary>
    public class MagnificentMatchOperations : OperationsBase
    {
        private bool _isInTime;

        /// <summary>
        /// Called when the match's red point may have changed.
        /// </summary>
        public Action CheckMorePlayRedPointActin;

        /// <summary>
        /// Whether the server's clock is within today's match now.
        /// </summary>
        public bool IsInBattle()
        {
            var now = Game.ServerTimerLogic.GetCaculatedServerTime();
            return now >= now.Date.AddMinutes(CoreSetting.StartTime) && now < now.Date.AddMinutes(CoreSetting.EndTime);
        }

        /// <summary>
        /// Marks the match as one to tell the player of, and has the red point checked again.
        /// </summary>
        public void SetIsInTimeTrue()
        {
            _isInTime = true;
            if (CheckMorePlayRedPointActin != null)
                CheckMorePlayRedPointActin();
        }

        /// <summary>
        /// The first match start after now.
        /// </summary>
        public DateTime GetNextMatchStartTime(DateTime now)
        {
            var start = now.Date.AddMinutes(CoreSetting.StartTime);
            return start > now ? start : start.AddDays(1);
        }

        /// <summary>
        /// The first match end after now.
        /// </summary>
        public DateTime GetNextMatchEndTime(DateTime now)
        {
            var end = now.Date.AddMinutes(CoreSetting.EndTime);
            return end > now ? end : end.AddDays(1);
        }

        /// <summary>
        /// The match opens at CoreSetting.GroupCompetitionLevelLimited.
        /// </summary>
        public bool IsReachMagnificentMatchLevelLimit()
        {
            return Client.CurrentPlayer.Level >= CoreSetting.GroupCompetitionLevelLimited;
        }

        /// <summary>
        /// The red point shows while a match marked by SetIsInTimeTrue is on and the player may
        /// take part.
        /// </summary>
        public bool IsShowMatchRedPoint()
        {
            return _isInTime && IsReachMagnificentMatchLevelLimit() && IsInBattle();
        }
    }
}
