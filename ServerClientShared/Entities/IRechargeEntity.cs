/*
 * Contract for a player's recharge record: order details as string keys with ushort values, a
 * purchased real-money total, and bought VIP box ids.
 */
using System.Collections.Generic;
using Dalnolio.Daldedor.ServerClientShared.Definations;

namespace Dalnolio.Daldedor.ServerClientShared.Entities
{
    public interface IRechargeEntity : IEntity
    {
        Dictionary<string, ushort> OrderDetails { get; set; }

        /// <summary>
        /// 购买真实货币数量
        /// </summary>
        uint BaseRealMoneyCount { get; set; }

        List<string> BuyVipBoxList { get; set; }
    }
}
