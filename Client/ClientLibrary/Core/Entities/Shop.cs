/*
 * Client wrapper for shop state. It keeps the ShopEntity given to FromServer and forwards every
 * property and method to it, so reads and writes act on that one shared object rather than on a
 * copy. Slot lookups and changes to an item's sold state are carried out by the entity's own
 * GetShopItem and UpdateShopItemState.
 */
using System;
using System.Collections.Generic;
using Dalnolio.Daldedor.ClientLibrary.Core.Extensions;
using Dalnolio.Daldedor.ClientLibrary.Core.Managers;
using Dalnolio.Daldedor.ClientTemplates;
using Dalnolio.Daldedor.ServerClientShared.Configurations;
using Dalnolio.Daldedor.ServerClientShared.Definations;
using Dalnolio.Daldedor.ServerClientShared.Entities;
using Dalnolio.Daldedor.ServerClientShared.Entities.Entity;
using Dalnolio.Daldedor.ServerClientShared.Utilities;

namespace Dalnolio.Daldedor.ClientLibrary.Core.Entities
{
    public class Shop : IShopEntity
    {
        private ShopEntity _sharedShopEntity;

        /// <summary>
        /// Stores the entity by reference; the constructor is private, so FromServer is the only
        /// entry point.
        /// </summary>
        private Shop(ShopEntity serverEntity)
        {
            _sharedShopEntity = serverEntity;
        }

        public static Shop FromServer(ShopEntity serverEntity)
        {
            return new Shop(serverEntity);
        }

        public bool IsClientEntity
        {
            get { return true; }
        }

        public DateTime LastRefreshTime
        {
            get { return _sharedShopEntity.LastRefreshTime; }
            set { _sharedShopEntity.LastRefreshTime = value; }
        }

        /// <summary>
        /// The setter swaps the whole dictionary held by the entity, and later slot lookups and
        /// state updates run on the new one.
        /// </summary>
        public Dictionary<byte, ShopItemInfo> ShopItems
        {
            get { return _sharedShopEntity.ShopItems; }
            set { _sharedShopEntity.ShopItems = value; }
        }

        public DateTime LastBuyGameMoneyTime
        {
            get { return _sharedShopEntity.LastBuyGameMoneyTime; }
            set { _sharedShopEntity.LastBuyGameMoneyTime = value; }
        }

        public byte BuyGameMoneyCount
        {
            get { return _sharedShopEntity.BuyGameMoneyCount; }
            set { _sharedShopEntity.BuyGameMoneyCount = value; }
        }

        /// <summary>
        /// The result comes entirely from the entity, including what is returned for a slot that
        /// holds nothing.
        /// </summary>
        public ShopItemInfo GetShopItem(byte slot)
        {
            return _sharedShopEntity.GetShopItem(slot);
        }

        /// <summary>
        /// The state change is made on the shared entity itself, so anyone else holding the same
        /// entity sees it.
        /// </summary>
        public void UpdateShopItemState(byte slot, bool haveBeenSold)
        {
            _sharedShopEntity.UpdateShopItemState(slot, haveBeenSold);
        }
    }
}
