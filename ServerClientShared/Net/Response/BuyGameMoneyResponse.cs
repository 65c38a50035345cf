/*
 * Response body for CBuyGameMoney: the game money and real money totals, then a byte-counted list
 * of purchase records. BuyGameMoneyRecords is a public field that the constructor sets to an empty
 * list, and UnpackResponseBody appends to it.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Dalnolio.Daldedor.ServerClientShared.Definations;

namespace Dalnolio.Daldedor.ServerClientShared.Net.Response
{
    [ResponseBodyFor(CommandCodes.CBuyGameMoney)]
    public class BuyGameMoneyResponse : ResponseBodyBase
    {
        public List<BuyGameMoneyRecord> BuyGameMoneyRecords;
        private ulong _gameMoney;
        private uint _realMoney;
		public BuyGameMoneyResponse()
		{
			this.BuyGameMoneyRecords = new List<BuyGameMoneyRecord>();
		}
		public ulong GameMoney
		{
			get { return _gameMoney; }
			set { _gameMoney = value; }
		}
		public uint RealMoney
		{
			get { return _realMoney; }
			set { _realMoney = value; }
		}

		protected override void UnpackResponseBody(IByteStreamSerializer reader)
		{
			this.GameMoney = reader.ReadUInt64();
			this.RealMoney=reader.ReadUInt32();
			byte count=reader.ReadByte();
			for (int i = 0; i < count; i++)
			{
				// Each record is read as a byte, a UInt64 and a UInt32, in the order
				// PackResponseBody writes them; object initializers evaluate in the order they are
				// written.
				BuyGameMoneyRecord record = new BuyGameMoneyRecord()
				{
					CriticalCount=reader.ReadByte(),
					GameMoneyIncrease=reader.ReadUInt64(),
					RealMoneyDecrease=reader.ReadUInt32(),
				};
				this.BuyGameMoneyRecords.Add(record);
			}
		}

		protected override void PackResponseBody(IByteStreamSerializer writer)
		{
			writer.Write(this.GameMoney);
			writer.Write(this.RealMoney);
			// The record count is cast to byte, so at most 255 records can be sent intact.
			writer.Write((byte)this.BuyGameMoneyRecords.Count);
			foreach(var r in this.BuyGameMoneyRecords)
			{
				writer.Write(r.CriticalCount);
				writer.Write(r.GameMoneyIncrease);
                writer.Write(r.RealMoneyDecrease);
			}
		}
    }
}
