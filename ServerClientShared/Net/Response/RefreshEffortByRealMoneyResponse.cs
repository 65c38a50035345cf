/*
 * Reports the effect of refreshing effort with real money. It carries the attribute changes, the
 * resulting attribute values, the daldedor and player fight points, the money balance and a signed
 * money delta. Pack writes in the read order stated on Unpack.
 */
using Dalnolio.Daldedor.ServerClientShared.Definations;

namespace Dalnolio.Daldedor.ServerClientShared.Net.Response
{
    [ResponseBodyFor(CommandCodes.CRefreshEffortByRealMoney)]
    public class RefreshEffortByRealMoneyResponse : ResponseBodyBase
    {
        public DaldedorAttributeChanges Changes { get; set; }

        public DaldedorAttribute DaldedorAttribute { get; set; }

        public uint DaldedorFightPoint { get; set; }

        public uint PlayerFightPoint { get; set; }

        public uint RealMoney { get; set; }

        /// <summary>
        /// This value is signed, unlike the unsigned RealMoney, so it can hold values below zero.
        /// </summary>
        public int DetaRealMoney { get; set; }
    
        public RefreshEffortByRealMoneyResponse()
        { }

        /// <summary>
        /// Order is attribute changes, attribute, daldedor fight point, player fight point, money,
        /// then DetaRealMoney as a signed 32-bit value.
        /// </summary>
        protected override void UnpackResponseBody(IByteStreamSerializer reader)
        {
            Changes = PacketUnity.ReadDaldedorAttributeChanges(reader);
            DaldedorAttribute = PacketUnity.ReadDaldedorAttribute(reader);
            DaldedorFightPoint = reader.ReadUInt32();
            PlayerFightPoint = reader.ReadUInt32();
            RealMoney = reader.ReadUInt32();
            DetaRealMoney = reader.ReadInt32();
        }

        protected override void PackResponseBody(IByteStreamSerializer writer)
        {
            // Null nested objects become empty ones before writing, which keeps both of them at
            // the head of the body for the reader.
            Changes = Changes ?? new DaldedorAttributeChanges();
            DaldedorAttribute = DaldedorAttribute ?? new DaldedorAttribute();
            PacketUnity.Write(writer,Changes);
            PacketUnity.Write(writer,DaldedorAttribute);
            writer.Write(DaldedorFightPoint);
            writer.Write(PlayerFightPoint);
            writer.Write(RealMoney);
            writer.Write(DetaRealMoney);
        }

    }
}
