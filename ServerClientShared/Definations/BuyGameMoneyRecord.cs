/*
 * One game money purchase: a critical count, the real money taken and the game money added.
 */
using System;

namespace Dalnolio.Daldedor.ServerClientShared.Definations
{
    public class BuyGameMoneyRecord
    {
        public byte CriticalCount { get; set; }
        public uint RealMoneyDecrease { get; set; }
        public UInt64 GameMoneyIncrease { get; set; }
    }
}
