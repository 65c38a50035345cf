/*
 * Carries the item inventory reply as one entity, handed straight to PacketUnity in both
 * directions.
 */
namespace Dalnolio.Daldedor.ServerClientShared.Net.Response
{
    using Dalnolio.Daldedor.ServerClientShared.Entities.Entity;

    [ResponseBodyFor(CommandCodes.CGetItems)]
    public class GetItemsResponse : ResponseBodyBase
    {
        public GetItemsResponse()
        {
        }

        public ItemInventoryEntity ItemInventory { get; set; }

        protected override void UnpackResponseBody(IByteStreamSerializer reader)
        {
            this.ItemInventory = PacketUnity.ReadItemInventoryEntity(reader);
        }

        protected override void PackResponseBody(IByteStreamSerializer writer)
        {
            // ItemInventory is passed to PacketUnity.Write as it is, with no empty default
            // substituted for null as the gallery reply does.
            PacketUnity.Write(writer, this.ItemInventory);
        }
    }
}
