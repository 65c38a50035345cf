/*
 * Turns a packet header into bytes and back through an IByteStreamSerializer. The stream carries
 * no field names, so Write and Read must visit the fields in the same order and at the same
 * widths; a field moved or widened in one must change in the other too.
 */
namespace Dalnolio.Daldedor.ServerClientShared.Net
{
    /// <summary>
    /// The 24-byte header in the field order and widths IPacketHeader documents.
    /// </summary>
    public class PacketHeader : IPacketHeader
    {
        public int Identifier { get; set; }
        public int PacketSize { get; set; }
        public byte ProtocolVersion { get; set; }
        public short ClientType { get; set; }
        public ProtocolStatusCodes StatusCode { get; set; }
        public bool IsBodyCompressed { get; set; }
        public int PacketContentRawLength { get; set; }
        public int TimeStamp { get; set; }
        public CommandCodes Command { get; set; }

        /// <summary>
        /// Writes each field in wire order, one serializer call per field, with nothing between
        /// them.
        /// </summary>
        public void Write(IByteStreamSerializer writer)
        {
            writer.Write(Identifier);
            writer.Write(PacketSize);
            writer.Write(ProtocolVersion);
            writer.Write(ClientType);
            // The status enum is an int, but the header keeps it in 2 bytes.
            writer.Write((short)StatusCode);
            writer.Write(IsBodyCompressed);
            writer.Write(PacketContentRawLength);
            writer.Write(TimeStamp);
            // Read takes the command back with ReadInt16, so whatever this call writes for a
            // CommandCodes value must be exactly two bytes.
            writer.Write(Command);
        }

        /// <summary>
        /// Builds a new header from the next bytes of the reader in Write's order. Nothing is
        /// range-checked, so an unknown status or command number is kept as a raw enum value rather
        /// than rejected.
        /// </summary>
        public static PacketHeader Read(IByteStreamSerializer reader)
        {
            var header = new PacketHeader();
            header.Identifier = reader.ReadInt32();
            header.PacketSize = reader.ReadInt32();
            header.ProtocolVersion = reader.ReadByte();
            header.ClientType = reader.ReadInt16();
            // Reads 2 bytes to match the short cast in Write.
            header.StatusCode = (ProtocolStatusCodes)reader.ReadInt16();
            header.IsBodyCompressed = reader.ReadBoolean();
            header.PacketContentRawLength = reader.ReadInt32();
            header.TimeStamp = reader.ReadInt32();
            header.Command = (CommandCodes)reader.ReadInt16();
            return header;
        }
    }
}
