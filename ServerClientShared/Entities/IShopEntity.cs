/*
 * Contract for a player's shop state, holding slot-keyed items, the last refresh time, and a
 * purchase count for game money with its last purchase time.
 */
using System;
using System.Collections.Generic;
using Dalnolio.Daldedor.ServerClientShared.Definations;

namespace Dalnolio.Daldedor.ServerClientShared.Entities
{
    public interface IShopEntity : IEntity
    {
        /// <summary>
        /// 玩家最近的一次商品刷新时间
        /// </summary>
        DateTime LastRefreshTime { get; set; }

        /// <summary>
        /// 商店商品列表.Key = ShopItem的位置序号，value = ShopItemInfo.
        /// </summary>
        Dictionary<byte, ShopItemInfo> ShopItems { get; set; }

        /// <summary>
        /// 玩家最近一次购买金钱时间
        /// </summary>
        DateTime LastBuyGameMoneyTime { get; set; }

        /// <summary>
        /// 玩家当天购买金钱的次数
        /// </summary>
        byte BuyGameMoneyCount { get; set; }

        /// <summary>
        /// Both slot methods use the same byte type that keys ShopItems. UpdateShopItemState
        /// records whether that slot has been sold.
        /// </summary>
        ShopItemInfo GetShopItem(byte slot);

        void UpdateShopItemState(byte slot, bool haveBeenSold);
    }
}
