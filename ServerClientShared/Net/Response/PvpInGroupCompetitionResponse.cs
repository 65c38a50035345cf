/*
 * Carries the result of a group-competition fight and is registered for both the normal and the
 * revenge command codes. It holds a fight record, the money spent, the money left, and three point
 * values. Unpack reads the fields in the same order Pack writes them, so both methods must change
 * together to keep the wire format matching.
 */
using Dalnolio.Daldedor.ServerClientShared.Definations;
using Dalnolio.Daldedor.ServerClientShared.Entities.Entity;

namespace Dalnolio.Daldedor.ServerClientShared.Net.Response
{
    [ResponseBodyFor(CommandCodes.CPvpInGroupCompetition,CommandCodes.CRevengeInCroupCompetition)]
    public class PvpInGroupCompetitionResponse:ResponseBodyBase
    {
        public PvpInGroupCompetitionResponse()
        {
        }

		public Record FightRecord { get; set; }
		public uint UseRealMoney { get; set; }
		public uint RealMoney { get; set; } 
		public int GetPoint { get; set; }
		public int Point { get; set; }
		public int EnemyPoint { get; set; }

		protected override void UnpackResponseBody(IByteStreamSerializer reader)
		{
			FightRecord = PacketUnity.ReadRecord(reader);
			UseRealMoney = reader.ReadUInt32();
			RealMoney = reader.ReadUInt32();
			GetPoint = reader.ReadInt32();
			Point = reader.ReadInt32();
			EnemyPoint = reader.ReadInt32();
		}

		protected override void PackResponseBody(IByteStreamSerializer writer)
		{
            // A missing record is replaced by an empty one before writing, so the reader always
            // finds a record at the head of the body.
            FightRecord = FightRecord ?? new Record();
			PacketUnity.Write(writer, FightRecord);
			writer.Write(UseRealMoney);
			writer.Write(RealMoney);
			writer.Write(GetPoint);
			writer.Write(Point);
			writer.Write(EnemyPoint);
		}
    }
}
