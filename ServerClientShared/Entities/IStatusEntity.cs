/*
 * Holds change notices for a player: generate-room and kick-off flags, new mail and friend request
 * counts, unexchanged orders, and deltas for items, exp, both currencies and VIP level, plus
 * global island changes. It does not extend IEntity.
 */
using System;
using System.Collections.Generic;

namespace Dalnolio.Daldedor.ServerClientShared.Entities
{
    public interface IStatusEntity
    {
        /// <summary>
        /// 玩家的宠物背包中的宠物是否发生变化
        /// </summary>
        bool GenerateRoomChange { get; set; }

        /// <summary>
        /// 玩家是否有新的宠物
        /// </summary>
        bool NewDaldedorFromGenerateRoom { get; set; }

        /// <summary>
        /// 新的邮件数量
        /// </summary>
        uint NewIndividualMailCount { get; set; }

        /// <summary>
        /// 好友请求数量
        /// </summary>
        uint NewFriendRequestCount { get; set; }

        /// <summary>
        /// 是否被挤下线
        /// </summary>
        bool IsKickOff { get; set; }

        /// <summary>
        /// 未交付的订单
        /// </summary>
        List<string> NotExchangedOrders { get; set; }

        /// <summary>
        /// Counts are signed, so an entry can record a loss as well as a gain.
        /// </summary>
        Dictionary<string, int> ItemWithCount { get; set; }

        uint PlayerAddExp { get; set; }

        /// <summary>
        /// Signed, unlike the unsigned balances on IPlayerEntity, so the change may be negative.
        /// </summary>
        int ChangePlayerRealMoney { get; set; }

        long ChangePlayerGameMoney { get; set; }

        /// <summary>
        /// 玩家的VIP等级的变化
        /// </summary>
        short VipLevelChange { get; set; }

        List<Guid> ChangeGlobalIslands { get; set; }

        bool GlobalIslandRed { get; set; }

        List<Guid> GetBackIslandDaldedorIds { get; set; }
    }
}
