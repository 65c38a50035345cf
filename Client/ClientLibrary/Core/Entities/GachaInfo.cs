/*
 * Exposes the player's gacha state on the client by forwarding two properties to a shared gacha
 * entity that FromServer attaches. The wrapper stores no values of its own, so every read and
 * write goes straight to that entity, and IsClientEntity is the only member that does not touch
 * it.
 */
using System;
using Dalnolio.Daldedor.ServerClientShared.Entities;
using Entity = Dalnolio.Daldedor.ServerClientShared.Entities.Entity;

namespace Dalnolio.Daldedor.ClientLibrary.Core.Entities
{
    public class GachaInfo: IEntity, IGachaEntity
    {
        /// <summary>
        /// Left null by the public constructor; only instances built through FromServer have a
        /// backing entity, otherwise every property throws.
        /// </summary>
        private Entity.GachaEntity _sharedEntity;

        public GachaInfo()
        {
        }

        public DateTime LastFreeRareGachaTime {
            get { return _sharedEntity.LastFreeRareGachaTime; }
            set { _sharedEntity.LastFreeRareGachaTime = value; }
        }

        public bool IsFirstRareGacha
        {
            get { return _sharedEntity.IsFirstRareGacha; }
            set { _sharedEntity.IsFirstRareGacha = value; }
        }

        public bool IsClientEntity
        {
            get { return true; }
        }

        /// <summary>
        /// Keeps the given entity as is, with no null check, so a null argument gives a GachaInfo
        /// whose two data properties throw on use.
        /// </summary>
        public static GachaInfo FromServer(Entity.GachaEntity serverEntity)
        {
            return new GachaInfo
            {
                _sharedEntity = serverEntity,
            };
        }
    }
}
