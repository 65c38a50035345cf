/*
 * Returns one WarZoneEntity for CGetWarZoneInfo, read and written entirely by PacketUnity.
 */
using Dalnolio.Daldedor.ServerClientShared.Entities.Entity;

namespace Dalnolio.Daldedor.ServerClientShared.Net.Response
{
    [ResponseBodyFor(CommandCodes.CGetWarZoneInfo)]
    public class GetWarZoneInfoResponse : ResponseBodyBase
    {
        public GetWarZoneInfoResponse()
        {
        }

        /// <summary>
        /// The constructor leaves this unset, so it is null until assigned or unpacked.
        /// </summary>
        public WarZoneEntity WarZoneEntity { get; set; }

        protected override void UnpackResponseBody(IByteStreamSerializer reader)
        {
            WarZoneEntity = PacketUnity.ReadWarZoneEntity(reader);
        }

        protected override void PackResponseBody(IByteStreamSerializer writer)
        {
            PacketUnity.Write(writer, WarZoneEntity);
        }
    }
}
