/*
 * Client view of recharge data that holds no values of its own. Each property reads and writes
 * through to the RechargeEntity given to FromServer, so every change lands on that shared object.
 */
using System.Collections.Generic;
using Dalnolio.Daldedor.ServerClientShared.Entities;
using Dalnolio.Daldedor.ServerClientShared.Entities.Entity;

namespace Dalnolio.Daldedor.ClientLibrary.Core.Entities
{
    public class RechargeInfo : IRechargeEntity
    {
	    private RechargeEntity _sharedEntity;

	    /// <summary>
	    /// This constructor leaves _sharedEntity null, so any property access throws
	    /// NullReferenceException unless the instance comes from FromServer.
	    /// </summary>
	    public RechargeInfo()
	    {
	    }

        public Dictionary<string, ushort> OrderDetails
        {
            get { return _sharedEntity.OrderDetails; }
            set { _sharedEntity.OrderDetails = value; }
        }

        public uint BaseRealMoneyCount
        {
            get { return _sharedEntity.BaseRealMoneyCount; }
            set { _sharedEntity.BaseRealMoneyCount = value; }
        }

        public List<string> BuyVipBoxList
        {
            get { return _sharedEntity.BuyVipBoxList; }
            set { _sharedEntity.BuyVipBoxList = value; }
        }

        public static RechargeInfo FromServer(RechargeEntity serverEntity)
        {
            return new RechargeInfo {_sharedEntity = serverEntity};
        }

	    public bool IsClientEntity
	    {
		    get { return true; }
	    }
    }
}
