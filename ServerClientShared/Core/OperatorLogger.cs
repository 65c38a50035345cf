using System;
using Dalnolio.Daldedor.ServerClientShared.Entities;
using Dalnolio.Daldedor.ServerClientShared.Definations.LogEventTypes;

namespace Dalnolio.Daldedor.ServerClientShared.Core
{
    /// <summary>
    /// The operators' log. The money logs do nothing here; a subclass set as OperatorBase.Logger
    /// can record them.
    /// </summary>
    public class OperatorLogger
    {
        public virtual void LogRealMoneyChange(Guid playerId, IPlayerEntity player, RealMoneyChangeReasons reason, int realDelta, int rawDelta, string additionalData, string billId)
        {
        }

        public virtual void LogGameMoneyChange(Guid playerId, IPlayerEntity player, GameMoneyChangeReasons reason, long realDelta, long rawDelta, string additionalData)
        {
        }

        /// <summary>
        /// Returns the condition, so a caller can stop when it fails.
        /// </summary>
        public virtual bool Assert(bool condition, string message)
        {
            return condition;
        }
    }
}
