/*
 * Serializable record of a continuous login count, a login time and two award flags. The count is
 * a byte, so it holds 0 to 255.
 */
using System;

namespace Dalnolio.Daldedor.ServerClientShared.Definations
{
    [Serializable]
    public class LoginActivityInfo
    {
        public byte ContinuousLoginCount { get; set; }

        public DateTime LoginTime { get; set; }

        public bool CanReceiveAward { get; set; }

        public bool HasReceivedAward { get; set; }
    }
}
