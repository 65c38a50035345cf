/*
 * Tracks a countdown gift: when an award was last given and which activity ids have been awarded.
 */
using System;
using System.Collections.Generic;

namespace Dalnolio.Daldedor.ServerClientShared.Definations
{
    public class CountdownGiftInfo
    {
        public CountdownGiftInfo()
        {
            // Starts at the local current time, not DateTime.MinValue.
            LastAwardTime = DateTime.Now;
            HasAwardedActivityList = new List<int>();
        }

        public DateTime LastAwardTime { get; set; }

        public List<int> HasAwardedActivityList { get; set; }
    }
}
