/*
 * Keeps one list of logged-in player entities. The field is readonly, so Players always returns
 * that same instance, and any change made through it is seen by every holder.
 */
using System.Collections.Generic;

namespace Dalnolio.Daldedor.ServerClientShared.Entities.Entity
{
    public class PlayerEntitiesInServer
    {
        private readonly List<LoginPlayerEntity> _players = new List<LoginPlayerEntity>();

        public List<LoginPlayerEntity> Players
        {
            get
            {
                return _players;
            }
        }
    }
}
