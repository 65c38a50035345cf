/*
 * Replies to CGiveUpGlobalIsland with a map number, the items added and the GlobalIslandEntity, in
 * that order in the stream.
 */
using Dalnolio.Daldedor.ServerClientShared.Entities.Entity;

namespace Dalnolio.Daldedor.ServerClientShared.Net.Response
{
    [ResponseBodyFor(CommandCodes.CGiveUpGlobalIsland)]
    public class GiveUpGlobalIslandResponse : ResponseBodyBase
    {
        public GiveUpGlobalIslandResponse()
        {
        }

        public byte MapNumber
        {
            get;
            set;
        }

        public AddItems Items
        {
            get;
            set;
        }

        public GlobalIslandEntity GlobalIslandEntity
        {
            get;
            set;
        }

        protected override void UnpackResponseBody(IByteStreamSerializer reader)
        {
            this.MapNumber = reader.ReadByte();
            this.Items = PacketUnity.ReadAddItems(reader);
            this.GlobalIslandEntity = PacketUnity.ReadGlobalIslandEntity(reader);
        }

        protected override void PackResponseBody(IByteStreamSerializer writer)
        {
            writer.Write(this.MapNumber);
            // A null Items is replaced with an empty AddItems before writing, and the replacement
            // stays on the property, so packing changes this object.
            this.Items = this.Items ?? new AddItems();
            PacketUnity.Write(writer, this.Items);
            // The island entity gets the same treatment, with a default from CreateForNet, so an
            // entity record is written in this slot in every case.
            this.GlobalIslandEntity = this.GlobalIslandEntity ?? GlobalIslandEntity.CreateForNet();
            PacketUnity.Write(writer, this.GlobalIslandEntity);
        }
    }
}
