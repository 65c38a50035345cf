/*
 * Holds an arena shop's state: items keyed by byte slot, the last refresh time and a manual
 * refresh counter. The private constructor, reached only through CreateForNet, creates the empty
 * slot dictionary, so lookups work before any item is added.
 */
using Dalnolio.Daldedor.ServerClientShared.Definations;
using System;
using System.Collections.Generic;

namespace Dalnolio.Daldedor.ServerClientShared.Entities.Entity
{
    public class ArenaShopEntity: IArenaShopEntity
    {
        private DateTime _lastRefreshTime;
        private ushort _manualRefreshShopItemsCount;
        private bool _isClientEntity;
        private Dictionary<byte, ArenaShopItemInfo> _shopItems;

        private ArenaShopEntity() 
        { 
            this.ShopItems = new Dictionary<byte, ArenaShopItemInfo>();
        }
        /// <summary>
        /// A slot with no entry returns null, so the dictionary indexer never gets the chance to
        /// throw.
        /// </summary>
        public ArenaShopItemInfo GetShopItem(byte slot)
        {
            if (!this.ShopItems.ContainsKey(slot)) {
                return null;
            }
            return this.ShopItems[slot];
        }
        /// <summary>
        /// A missing slot is ignored without any signal; otherwise the flag is set on the stored
        /// item object itself.
        /// </summary>
        public void UpdateShopItemState(byte slot, bool haveBeenSold)
        {
            if (!this.ShopItems.ContainsKey(slot)) {
                return;
            }
            this.ShopItems[slot].HaveBeenSold = haveBeenSold;
        }
        public DateTime LastRefreshTime { get => _lastRefreshTime; set => _lastRefreshTime = value; }
        public ushort ManualRefreshShopItemsCount { get => _manualRefreshShopItemsCount; set => _manualRefreshShopItemsCount = value; }
        public bool IsClientEntity { get => _isClientEntity; }
        public Dictionary<byte, ArenaShopItemInfo> ShopItems { get => _shopItems; set => _shopItems = value; }

        public static ArenaShopEntity CreateForNet()
        {
            return new ArenaShopEntity();
        }
    }
}
