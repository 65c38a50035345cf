/*
 * Contract for a player's arena shop: item slots keyed by byte position, the time of the last
 * refresh and a count of manual refreshes. It also declares a lookup of one slot and a way to mark
 * a slot as sold or not sold.
 */
using System;
using System.Collections.Generic;
using Dalnolio.Daldedor.ServerClientShared.Definations;

namespace Dalnolio.Daldedor.ServerClientShared.Entities
{
    public interface IArenaShopEntity : IEntity
    {
        DateTime LastRefreshTime { get; set; }

        UInt16 ManualRefreshShopItemsCount { get; set; }

        Dictionary<byte, ArenaShopItemInfo> ShopItems { get; set; }

        /// <summary>
        /// 获得商店物品
        /// </summary>
        /// <param name="position"></param>
        /// <returns></returns>
        ArenaShopItemInfo GetShopItem(byte position);

        /// <summary>
        /// 更新物品状态
        /// </summary>
        /// <param name="slot"></param>
        /// <param name="haveBeenSold"></param>
        void UpdateShopItemState(byte slot, Boolean haveBeenSold);
    }
}
