/*
 * Answers the invincibility request in group competition with the money spent, the money left, and
 * the turn at which invincibility ends. Both methods handle the three fields in the same order:
 * two unsigned 32-bit values, then one signed value.
 */
using Dalnolio.Daldedor.ServerClientShared.Definations;

namespace Dalnolio.Daldedor.ServerClientShared.Net.Response
{
    [ResponseBodyFor(CommandCodes.CInviciblePlayerInGroupCompetition)]
    public class RevivalPlayerInGroupCompetitionResponse:ResponseBodyBase
    {
        public RevivalPlayerInGroupCompetitionResponse()
        {
        }

        public uint UseRealMoney { get; set; }

        public uint RealMoney { get; set; }

		public int InvicibleEndTurn { get; set; }

		protected override void UnpackResponseBody(IByteStreamSerializer reader)
		{
			UseRealMoney = reader.ReadUInt32();
			RealMoney = reader.ReadUInt32();
			InvicibleEndTurn = reader.ReadInt32();
		}

		protected override void PackResponseBody(IByteStreamSerializer writer)
		{
			writer.Write(UseRealMoney);
			writer.Write(RealMoney);
			writer.Write(InvicibleEndTurn);
		}
    }
}
