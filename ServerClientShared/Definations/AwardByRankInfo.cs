using System;

namespace Dalnolio.Daldedor.ServerClientShared.Definations
{
    /// <summary>
    /// The award for one rank: game money and honor.
    /// </summary>
    public class AwardByRankInfo
    {
        public Int32 Rank { get; set; }
        public UInt64 GameMoney { get; set; }
        public UInt32 Honor { get; set; }
    }
}
