using System;
using System.IO;
using System.IO.Compression;
using System.Threading;

namespace Dalnolio.Daldedor.ServerClientShared.Net
{
    /// <summary>
    /// A header and a body. On the wire the header's PacketSize counts the header and the body as
    /// sent; PacketContentRawLength is the body's length before compression.
    /// </summary>
    public class Packet : IPacket
    {
        public const int HeaderLength = 24;
        public const byte CurrentProtocolVersion = 1;
        private const bool LittleEndian = true;

        private static int _lastIdentifier;

        private PacketBodyBase _body;

        public Packet(CommandCodes command)
        {
            Header = new PacketHeader
            {
                Identifier = Interlocked.Increment(ref _lastIdentifier),
                ProtocolVersion = CurrentProtocolVersion,
                Command = command
            };
            CompressThreshold = 1024;
        }

        /// <summary>
        /// Both ends use little-endian.
        /// </summary>
        public bool IsLittleEndian { get { return LittleEndian; } }

        public PacketHeader Header { get; private set; }

        IPacketHeader IPacket.Header { get { return Header; } }

        public PacketBodyBase Body { get { return _body; } }

        public void SetBody(PacketBodyBase body)
        {
            _body = body;
        }

        public bool NeverCompress { get; set; }

        /// <summary>
        /// A body longer than this many bytes is compressed unless NeverCompress is set.
        /// </summary>
        public int CompressThreshold { get; set; }

        /// <summary>
        /// Writes the packet into buffer and returns the number of bytes written.
        /// </summary>
        public int Pack(byte[] buffer, int offset, int length)
        {
            var bytes = ToBytes();
            if (bytes.Length > length)
                throw new ArgumentException("The buffer is too small for the packet.", "length");
            Buffer.BlockCopy(bytes, 0, buffer, offset, bytes.Length);
            return bytes.Length;
        }

        public byte[] ToBytes()
        {
            var bodyWriter = new ByteStreamSerializer(IsLittleEndian);
            if (_body != null)
                _body.Pack(bodyWriter);
            var body = bodyWriter.ToArray();

            Header.PacketContentRawLength = body.Length;
            Header.IsBodyCompressed = !NeverCompress && body.Length > CompressThreshold;
            if (Header.IsBodyCompressed)
                body = Compress(body);
            Header.PacketSize = HeaderLength + body.Length;
            // 时间戳，会加2秒
            Header.TimeStamp = (int)(DateTimeOffset.UtcNow.ToUnixTimeSeconds() + 2);

            var writer = new ByteStreamSerializer(IsLittleEndian);
            Header.Write(writer);
            writer.Write(body);
            return writer.ToArray();
        }

        /// <summary>
        /// The size of the whole packet, read from the first HeaderLength bytes received, so a
        /// reader knows how many more bytes belong to it.
        /// </summary>
        public static int ReadPacketSize(byte[] header, int offset)
        {
            return PacketHeader.Read(new ByteStreamSerializer(header, offset, HeaderLength, LittleEndian)).PacketSize;
        }

        /// <summary>
        /// Reads one packet. The body class comes from the command code; a packet whose body is
        /// empty, or whose command has no body class, keeps a null Body.
        /// </summary>
        public static Packet Unpack(byte[] buffer, int offset, int length, bool isRequest)
        {
            if (length < HeaderLength)
                throw new InvalidDataException("The packet is shorter than its header.");
            var header = PacketHeader.Read(new ByteStreamSerializer(buffer, offset, HeaderLength, LittleEndian));
            if (header.PacketSize < HeaderLength || header.PacketSize > length)
                throw new InvalidDataException("The packet size does not match the data.");

            var packet = new Packet(header.Command) { Header = header };
            var bodyLength = header.PacketSize - HeaderLength;
            if (bodyLength == 0)
                return packet;

            var body = new byte[bodyLength];
            Buffer.BlockCopy(buffer, offset + HeaderLength, body, 0, bodyLength);
            if (header.IsBodyCompressed)
                body = Decompress(body, header.PacketContentRawLength);

            var packetBody = isRequest ? PacketBodyBase.CreateRequestBody(header.Command) : PacketBodyBase.CreateResponseBody(header.Command);
            if (packetBody != null)
            {
                packetBody.Unpack(new ByteStreamSerializer(body, 0, body.Length, LittleEndian));
                packet.SetBody(packetBody);
            }
            return packet;
        }

        private static byte[] Compress(byte[] data)
        {
            using (var output = new MemoryStream())
            {
                using (var deflate = new DeflateStream(output, CompressionLevel.Optimal))
                    deflate.Write(data, 0, data.Length);
                return output.ToArray();
            }
        }

        private static byte[] Decompress(byte[] data, int rawLength)
        {
            using (var input = new DeflateStream(new MemoryStream(data), CompressionMode.Decompress))
            using (var output = new MemoryStream(rawLength))
            {
                input.CopyTo(output);
                return output.ToArray();
            }
        }
    }
}
