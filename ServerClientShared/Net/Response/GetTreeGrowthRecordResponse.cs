/*
 * Wraps a single TreeGrowthEntity as the CGetTreeGrowthRecord reply, and both directions hand the
 * entity to PacketUnity, which defines its layout.
 */
using Dalnolio.Daldedor.ServerClientShared.Entities.Entity;

namespace Dalnolio.Daldedor.ServerClientShared.Net.Response
{
    [ResponseBodyFor(CommandCodes.CGetTreeGrowthRecord)]
    public class GetTreeGrowthRecordResponse : ResponseBodyBase
    {
        public GetTreeGrowthRecordResponse()
        {
        }

        /// <summary>
        /// The constructor leaves this unset, so it stays null until assigned or unpacked.
        /// </summary>
        public TreeGrowthEntity GrowthRecord { get; set; }

        protected override void UnpackResponseBody(IByteStreamSerializer reader)
        {
            GrowthRecord = PacketUnity.ReadTreeGrowthEntity(reader);
        }

        protected override void PackResponseBody(IByteStreamSerializer writer)
        {
            PacketUnity.Write(writer, this.GrowthRecord);
        }
    }
}
