/*
 * Answers a room lookup with a flag that says whether a room was found. The room info follows on
 * the wire only when that flag is true.
 */
using Dalnolio.Daldedor.ServerClientShared.Entities.Entity;

namespace Dalnolio.Daldedor.ServerClientShared.Net.Response
{
    [ResponseBodyFor(CommandCodes.CQueryGenerateRoom)]
    public class QueryGenerateRoomResponse : ResponseBodyBase
    {
        public QueryGenerateRoomResponse()
        { }

        public bool Found { get; set; }

        public GenerateRoomInfoEntity GenerateRoomInfo { get; set; }

        protected override void UnpackResponseBody(IByteStreamSerializer reader)
        {
            Found = reader.ReadBoolean();
            // When the flag is false no room bytes follow, so GenerateRoomInfo keeps whatever it
            // held, which is null for a fresh instance.
            if (Found)
            {
                GenerateRoomInfo = PacketUnity.ReadGenerateRoomInfoEntity(reader);
            }
        }

        protected override void PackResponseBody(IByteStreamSerializer writer)
        {
            writer.Write(Found);
            if (Found)
            {
                PacketUnity.Write(writer,GenerateRoomInfo);
            }
        }
    }
}
