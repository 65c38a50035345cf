/*
 * Shop state for a player: item slots keyed by byte, a refresh timestamp, and a game-money
 * purchase counter with its last purchase time. Slot reads and sold-state updates go through the
 * dictionary, returning null or doing nothing for unknown slots.
 */
using System;
using System.Collections.Generic;
using Dalnolio.Daldedor.ServerClientShared.Definations;

namespace Dalnolio.Daldedor.ServerClientShared.Entities.Entity
{
    public class ShopEntity : IEntity, IShopEntity
    {
        private ShopEntity()
        {
            ShopItems = new Dictionary<byte, ShopItemInfo>();
        }


        #region IEntity 成员

        public DateTime LastRefreshTime { get; set; }
        public byte BuyGameMoneyCount { get; set; }

        public DateTime LastBuyGameMoneyTime { get; set; }

        public bool IsClientEntity { get; } = false;

        #endregion


        public Dictionary<byte, ShopItemInfo> ShopItems { get; set; }

        /// <summary>
        /// Returns null rather than throwing for a missing slot, so callers must check the result.
        /// </summary>
        public ShopItemInfo GetShopItem(byte slot)
        {
            if (!ShopItems.ContainsKey(slot))
            {
                return null;
            }

            return ShopItems[slot];
        }


        /// <summary>
        /// Unknown slots are ignored; for a known slot the stored item object is changed in place.
        /// </summary>
        public void UpdateShopItemState(byte slot, bool haveBeenSold)
        {
            if (ShopItems.ContainsKey(slot))
            {
                ShopItems[slot].HaveBeenSold = haveBeenSold;
            }
        }


        #region 创建实例

        public static ShopEntity CreateForNet()
        {
            return new ShopEntity();
        }

        #endregion
    }
}
