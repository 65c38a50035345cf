using Dalnolio.Daldedor.ServerClientShared.Entities;

namespace Dalnolio.Daldedor.ServerClientShared.Core
{
    /// <summary>
    /// The events activities count (money spent, levels gained). They do nothing here; a subclass
    /// set as OperatorBase.ActivityEventHolder can act on them.
    /// </summary>
    public class ActivityEventHolder
    {
        public virtual void FireConsumeRealMoneyEvent(IPlayerEntity player, int delta)
        {
        }

        public virtual void FireConsumeGameMoneyEvent(IPlayerEntity player, int delta)
        {
        }

        public virtual void FireLevelUpPlayerEvent(IPlayerEntity player)
        {
        }
    }
}
