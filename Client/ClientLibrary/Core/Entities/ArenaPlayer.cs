/*
 * A client wrapper around the server's ArenaEntity. FromServer keeps the given entity, and every
 * property reads and writes through it. Only the Honor setter adds behaviour: it raises a player
 * honor changed event when the value actually changes.
 */
using System;
using static Dalnolio.Daldedor.ClientLibrary.Core.Events.EventSenders;
using Dalnolio.Daldedor.ServerClientShared.Entities;
using Dalnolio.Daldedor.ServerClientShared.Entities.Entity;

namespace Dalnolio.Daldedor.ClientLibrary.Core.Entities
{
    public class ArenaPlayer : IArenaEntity
    {
        private ArenaEntity _sharedArenaEntity;

        #region Constructors

        /// <summary>
        /// Protected, so outside code must use FromServer, while subclasses can still construct the
        /// object.
        /// </summary>
        protected ArenaPlayer() {}

        /// <summary>
        /// There is no null check. A null serverEntity is stored, and the first property access
        /// then throws.
        /// </summary>
        public static ArenaPlayer FromServer(ArenaEntity serverEntity)
        {
            return new ArenaPlayer
                       {
                           _sharedArenaEntity = serverEntity,
                       };
        }

        #endregion

        #region Implementations of IEntity

        /// <summary>
        /// Always true, marking this as the client-side entity.
        /// </summary>
        public bool IsClientEntity
        {
            get { return true; }
        }

        #endregion

        #region Implementations of IArenaEntity

        public uint Honor
        {
            get { return _sharedArenaEntity.Honor; }
            set 
            { 
                // The old value is read before the assignment so the two can be compared. For
                // example, setting 120 when Honor is already 120 raises no event.
                var old = _sharedArenaEntity.Honor;
                _sharedArenaEntity.Honor = value;
                if (_sharedArenaEntity.Honor != old)
                {
                    // Fires after the new value is stored, so handlers that read Honor see the
                    // updated value.
                    LogicEventHolder.OnPlayerHonorChanged();
                }
            }
        }

        public int Rank
        {
            get { return _sharedArenaEntity.Rank; }
            set { _sharedArenaEntity.Rank = value; }
        }

        public DateTime LastFightTime
        {
            get { return _sharedArenaEntity.LastFightTime; }
            set { _sharedArenaEntity.LastFightTime = value; }
        }

        public byte FightCountOfToday
        {
            get { return _sharedArenaEntity.FightCountOfToday; }
            set { _sharedArenaEntity.FightCountOfToday = value; }
        }

        public byte BuyFightCountOfToday
        {
            get { return _sharedArenaEntity.BuyFightCountOfToday; }
            set { _sharedArenaEntity.BuyFightCountOfToday = value; }
        }

        #endregion
    }
}
