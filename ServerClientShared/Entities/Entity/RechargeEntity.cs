/*
 * Holds recharge order details as ushort counts keyed by string, a base real-money total, and a
 * list of bought VIP box ids; both construction paths start the collections empty.
 */
using System.Collections.Generic;

namespace Dalnolio.Daldedor.ServerClientShared.Entities.Entity
{
    public class RechargeEntity: IEntity,IRechargeEntity
    {


        /// <summary>
        /// Nothing in the class assigns it, so IsClientEntity reads false.
        /// </summary>
        private bool _isClientEntity;

        public RechargeEntity()
        {
            OrderDetails = new Dictionary<string, ushort>();
            BuyVipBoxList = new List<string>();
        }

        
        public Dictionary<string, ushort> OrderDetails { get; set; }
        public uint BaseRealMoneyCount { get; set; }

        public List<string> BuyVipBoxList { get; set; }

        public static RechargeEntity CreateForNet()
        {
            return new RechargeEntity();
        }

        public bool IsClientEntity
        {
            get { return _isClientEntity; }
        }
    }
}
