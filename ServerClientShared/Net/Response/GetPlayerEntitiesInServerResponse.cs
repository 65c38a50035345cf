/*
 * Carries the account's players on this server as a single PlayerEntitiesInServer block. Pack and
 * Unpack go through the matching PacketUnity write and read calls, so the two sides stay in step
 * only while those calls agree on the block's layout.
 */
using Dalnolio.Daldedor.ServerClientShared.Entities.Entity;

namespace Dalnolio.Daldedor.ServerClientShared.Net.Response
{
    /// <summary>
    /// The account's players on this server; more than one after servers are combined.
    /// </summary>
    [ResponseBodyFor(CommandCodes.CGetPlayerEntitiesInServer)]
    public class GetPlayerEntitiesInServerResponse : ResponseBodyBase
    {
        public GetPlayerEntitiesInServerResponse()
        {
            Players = new PlayerEntitiesInServer();
        }

        public PlayerEntitiesInServer Players { get; set; }

        protected override void UnpackResponseBody(IByteStreamSerializer reader)
        {
            Players = PacketUnity.ReadLoginPlayerEntitiesInServer(reader);
        }

        protected override void PackResponseBody(IByteStreamSerializer writer)
        {
            PacketUnity.Write(writer, Players);
        }
    }
}
