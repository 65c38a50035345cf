/*
 * Carries one arena entity, encoded entirely by PacketUnity with no other fields.
 */
using Dalnolio.Daldedor.ServerClientShared.Entities.Entity;

namespace Dalnolio.Daldedor.ServerClientShared.Net.Response
{
    [ResponseBodyFor(CommandCodes.CGetArenaInfo)]
    public class GetArenaInfoResponse : ResponseBodyBase
    {
        public ArenaEntity ArenaInfo;

        protected override void UnpackResponseBody(IByteStreamSerializer reader)
        {
            ArenaInfo = PacketUnity.ReadArenaEntity(reader);
        }

        protected override void PackResponseBody(IByteStreamSerializer writer)
        {
            // A null entity is replaced by CreateForNet before writing, and the replacement is
            // stored back on the field.
            ArenaInfo = ArenaInfo ?? ArenaEntity.CreateForNet();
            PacketUnity.Write(writer, ArenaInfo);
        }
    }
}
