namespace Dalnolio.Daldedor.ServerClientShared.Net.Response
{
    using Dalnolio.Daldedor.ServerClientShared.Entities.Entity;

    /// <summary>
    /// A bought VIP box: its id, the diamonds it cost and the items it put into the bag.
    /// </summary>
    [ResponseBodyFor(CommandCodes.CBuyVipBox)]
    public class BuyVipBoxResponse : ResponseBodyBase
    {
        public BuyVipBoxResponse()
        {
            AddItems = new AddItems();
        }

        public string VipBoxId { get; set; }

        public uint UseRealMoney { get; set; }

        public AddItems AddItems { get; set; }

        protected override void UnpackResponseBody(IByteStreamSerializer reader)
        {
            VipBoxId = reader.ReadString();
            UseRealMoney = reader.ReadUInt32();
            AddItems = PacketUnity.ReadAddItems(reader);
        }

        protected override void PackResponseBody(IByteStreamSerializer writer)
        {
            writer.Write(VipBoxId);
            writer.Write(UseRealMoney);
            PacketUnity.Write(writer, AddItems);
        }
    }
}
