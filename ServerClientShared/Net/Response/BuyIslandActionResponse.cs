/*
 * Response body for CBuyIslandAction holding only scalar fields: a uint of used real money, two
 * byte counters and two DateTime values. PackResponseBody and UnpackResponseBody handle the five
 * fields in the same order, with no counts or optional parts. Any new field must go into both
 * methods at the same position.
 */
using System;
using Dalnolio.Daldedor.ServerClientShared.Definations;
using Dalnolio.Daldedor.ServerClientShared.Entities;
using Dalnolio.Daldedor.ServerClientShared.Entities.Entity;

namespace Dalnolio.Daldedor.ServerClientShared.Net.Response
{
    [ResponseBodyFor(CommandCodes.CBuyIslandAction)]
    public class BuyIslandActionResponse : ResponseBodyBase
    {
        private uint _usedRealMoney;
        private byte _actionPoint;
        private byte _vipbuyActionPointCount;
        private DateTime _actionRecoveryTime;
        private DateTime _vipLastBuyTime;
		public BuyIslandActionResponse()
		{
		}
		public uint UsedRealMoney
		{
			get { return _usedRealMoney; }
			set { _usedRealMoney = value; }
		}
		public byte ActionPoint
		{
			get { return _actionPoint; }
			set { _actionPoint = value; }
		}
		public byte VipBuyActionPointCount
		{
			get { return _vipbuyActionPointCount; }
			set { _vipbuyActionPointCount = value; }
		}
		public DateTime ActionRecoveryTime
		{
			get { return _actionRecoveryTime; }
			set { _actionRecoveryTime = value; }
		}
		public DateTime VipLastBuyTime
		{
			get { return _vipLastBuyTime; }
			set { _vipLastBuyTime = value; }
		}
		protected override void UnpackResponseBody(IByteStreamSerializer reader)
		{
			this.UsedRealMoney = reader.ReadUInt32();
			this.ActionPoint = reader.ReadByte();
			// The VIP counter is one byte, so it holds 0 to 255.
			this.VipBuyActionPointCount = reader.ReadByte();
			// ActionRecoveryTime comes before VipLastBuyTime. Both are DateTime values, so
			// swapping them in one method would still parse but would assign each time to the
			// other property.
			this.ActionRecoveryTime = reader.ReadDateTime();
			this.VipLastBuyTime = reader.ReadDateTime();
		}
		protected override void PackResponseBody(IByteStreamSerializer writer)
		{
			writer.Write(this.UsedRealMoney);
			writer.Write(this.ActionPoint);
			writer.Write(this.VipBuyActionPointCount);
			writer.Write(this.ActionRecoveryTime);
			writer.Write(this.VipLastBuyTime);
		}
    }
}
