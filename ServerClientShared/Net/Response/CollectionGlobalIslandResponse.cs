using Dalnolio.Daldedor.ServerClientShared.Entities.Entity;

namespace Dalnolio.Daldedor.ServerClientShared.Net.Response
{
    /// <summary>
    /// Collecting a global island: the items gained, the island's map number and its new state. An
    /// island whose Id is empty means the island did not change.
    /// </summary>
    [ResponseBodyFor(CommandCodes.CCollectionGlobalIsland)]
    public class CollectionGlobalIslandResponse : ResponseBodyBase
    {
        public CollectionGlobalIslandResponse()
        {
            Items = new AddItems();
            GlobalIslandEntity = GlobalIslandEntity.CreateForNet();
        }

        public AddItems Items { get; set; }
        public byte MapNumber { get; set; }
        public GlobalIslandEntity GlobalIslandEntity { get; set; }

        protected override void UnpackResponseBody(IByteStreamSerializer reader)
        {
            Items = PacketUnity.ReadAddItems(reader);
            MapNumber = reader.ReadByte();
            GlobalIslandEntity = PacketUnity.ReadGlobalIslandEntity(reader);
        }

        protected override void PackResponseBody(IByteStreamSerializer writer)
        {
            PacketUnity.Write(writer, Items);
            writer.Write(MapNumber);
            PacketUnity.Write(writer, GlobalIslandEntity);
        }
    }
}
