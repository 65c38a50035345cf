/*
 * Vote request whose whole body is one Int32 zone id, written by PackBody and read back by
 * UnpackBody.
 */
using Dalnolio.Daldedor.ServerClientShared.Definations;

namespace Dalnolio.Daldedor.ServerClientShared.Net.Request
{
    [RequestBodyFor(CommandCodes.CVote)]
    public class VoteRequest : PacketBodyBase
    {
    	private int _zoneId;
        public VoteRequest()
        {

        }
        public int ZoneId
        {
            get { return _zoneId; }
            set { _zoneId = value; }
        }

		protected override void UnpackBody(IByteStreamSerializer reader)
		{
			this.ZoneId = reader.ReadInt32();
		}

		protected override void PackBody(IByteStreamSerializer writer)
		{
			writer.Write(this.ZoneId);
		}
	}
}
