/*
 * Serializable record of a byte level and two flags: whether an award can be received and whether
 * it has been.
 */
using System;

namespace Dalnolio.Daldedor.ServerClientShared.Definations
{
    [Serializable]
    public class LevelUpPlayerActivityInfo
    {
        public byte Level { get; set; }

        public bool CanReceiveAward { get; set; }

        public bool HasReceivedAward { get; set; }
    }
}
