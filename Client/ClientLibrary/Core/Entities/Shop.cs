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
    /// <summary>
    /// Client wrapper over the server shop record; every property and method goes straight to it.
    /// </summary>
    public class Shop : IShopEntity
    {
        private ShopEntity _basePlayerEntity;

        private Shop(ShopEntity serverEntity)
        {
            // Holds the server record itself, so setters and slot updates change that record.
            _basePlayerEntity = serverEntity;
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
            get { return _basePlayerEntity.LastRefreshTime; }
            set { _basePlayerEntity.LastRefreshTime = value; }
        }

        public Dictionary<byte, ShopItemInfo> ShopItems
        {
            get { return _basePlayerEntity.ShopItems; }
            set { _basePlayerEntity.ShopItems = value; }
        }

        public DateTime LastBuyGameMoneyTime
        {
            get { return _basePlayerEntity.LastBuyGameMoneyTime; }
            set { _basePlayerEntity.LastBuyGameMoneyTime = value; }
        }

        public byte BuyGameMoneyCount
        {
            get { return _basePlayerEntity.BuyGameMoneyCount; }
            set { _basePlayerEntity.BuyGameMoneyCount = value; }
        }

        /// <summary>
        /// Calls through the interface so the record's own slot lookup and its handling of unknown
        /// slots apply.
        /// </summary>
        public ShopItemInfo GetShopItem(byte slot)
        {
            return _basePlayerEntity.GetShopItem(slot);
        }

        /// <summary>
        /// Marks a slot sold or unsold in the wrapped record; the effect on a missing slot is up to
        /// that record.
        /// </summary>
        public void UpdateShopItemState(byte slot, bool haveBeenSold)
        {
            _basePlayerEntity.UpdateShopItemState(slot, haveBeenSold);
        }
    }
}
