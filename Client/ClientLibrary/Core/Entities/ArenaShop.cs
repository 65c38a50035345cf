/*
 * A client wrapper around the server's ArenaShopEntity. FromServer keeps the given entity, and
 * every property and both methods pass straight through to it with no checks or events. Its
 * behaviour, including what happens for an unknown slot, is therefore set by the shared entity.
 */
using System;
using System.Collections.Generic;
using Dalnolio.Daldedor.ServerClientShared.Definations;
using Dalnolio.Daldedor.ServerClientShared.Entities;
using Dalnolio.Daldedor.ServerClientShared.Entities.Entity;

namespace Dalnolio.Daldedor.ClientLibrary.Core.Entities
{
    public class ArenaShop : IArenaShopEntity
    {
        private ArenaShopEntity _sharedArenaShopEntity;

        #region Constructors

        /// <summary>
        /// Protected, so outside code must create instances through FromServer.
        /// </summary>
        protected ArenaShop() {}

        /// <summary>
        /// The entity is stored without a null check, so a null argument makes later member access
        /// throw.
        /// </summary>
        public static ArenaShop FromServer(ArenaShopEntity serverEntity)
        {
            return new ArenaShop
                       {
                           _sharedArenaShopEntity = serverEntity,
                       };
        }
        #endregion

        #region Implementations of IEntity

        public bool IsClientEntity
        {
            get { return true; }
        }

        #endregion

        #region Implementations of IArenaShopEntity

        public DateTime LastRefreshTime
        {
            get { return _sharedArenaShopEntity.LastRefreshTime; }
            set { _sharedArenaShopEntity.LastRefreshTime = value; }
        }

        /// <summary>
        /// A ushort, so the count ranges from 0 to 65535.
        /// </summary>
        public ushort ManualRefreshShopItemsCount
        {
            get { return _sharedArenaShopEntity.ManualRefreshShopItemsCount; }
            set { _sharedArenaShopEntity.ManualRefreshShopItemsCount = value; }
        }

        /// <summary>
        /// Keyed by byte position. The getter returns the shared dictionary itself, so callers who
        /// edit it change the shop state directly.
        /// </summary>
        public Dictionary<byte, ArenaShopItemInfo> ShopItems
        {
            get { return _sharedArenaShopEntity.ShopItems; }
            set { _sharedArenaShopEntity.ShopItems = value; }
        }

        /// <summary>
        /// Forwards the position lookup unchanged.
        /// </summary>
        public ArenaShopItemInfo GetShopItem(byte position)
        {
            return _sharedArenaShopEntity.GetShopItem(position);
        }

        /// <summary>
        /// Forwards the slot and sold flag unchanged; only the shared entity records the state.
        /// </summary>
        public void UpdateShopItemState(byte slot, bool haveBeenSold)
        {
            _sharedArenaShopEntity.UpdateShopItemState(slot, haveBeenSold);
        }

        #endregion
    }
}
