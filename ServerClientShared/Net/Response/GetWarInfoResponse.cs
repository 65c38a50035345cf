/*
 * Returns a WarEntity followed by a WarriorEntity for CGetWarInfo, and PacketUnity serializes
 * both.
 */
using Dalnolio.Daldedor.ServerClientShared.Entities.Entity;

namespace Dalnolio.Daldedor.ServerClientShared.Net.Response
{
    [ResponseBodyFor(CommandCodes.CGetWarInfo)]
    public class GetWarInfoResponse : ResponseBodyBase
    {
        public GetWarInfoResponse()
        {
        }

        public WarEntity WarEntity { get; set; }

        public WarriorEntity WarriorEntity { get; set; }

        protected override void UnpackResponseBody(IByteStreamSerializer reader)
        {
            // The war entity comes before the warrior in the stream, so this read order must stay
            // in step with the write order in PackResponseBody.
            WarEntity = PacketUnity.ReadWarEntity(reader);
            WarriorEntity = PacketUnity.ReadWarriorEntity(reader);
        }

        protected override void PackResponseBody(IByteStreamSerializer writer)
        {
            PacketUnity.Write(writer, WarEntity);
            PacketUnity.Write(writer, WarriorEntity);
        }
    }
}
