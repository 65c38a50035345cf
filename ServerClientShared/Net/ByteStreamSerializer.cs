/*
 * Serializes or deserializes a body field by field over one byte array, with _position as the
 * single cursor. The write constructor owns a growing array, and every Write goes through Reserve;
 * the read constructor walks a window of the caller's array, and every Read goes through Take,
 * which throws past the window. Nothing is tagged, so a reader must call the Read methods in
 * exactly the order, with the same types and with the same byte order the writer used.
 */
using System;
using System.Buffers.Binary;
using System.IO;
using System.Text;

namespace Dalnolio.Daldedor.ServerClientShared.Net
{
    /// <summary>
    /// Reads or writes the fields of a body one after another, multi-byte numbers in the byte order
    /// given at construction. A string is an Int32 byte count (-1 for null) followed by its UTF-8
    /// bytes; a DateTime is DateTime.ToBinary as an Int64; a Guid is its 16 ToByteArray bytes.
    /// </summary>
    public class ByteStreamSerializer : IByteStreamSerializer
    {
        private readonly bool _isLittleEndian;
        /// <summary>
        /// In read mode this is the caller's array itself, not a copy, so changing that array while
        /// reading changes what is read.
        /// </summary>
        private byte[] _buffer;
        /// <summary>
        /// The next byte to read or write; in write mode it is also the count written, which
        /// ToArray uses.
        /// </summary>
        private int _position;
        /// <summary>
        /// The exclusive read limit, offset plus count; the write constructor leaves it 0, so
        /// reading a nonempty count from a writer makes Take throw.
        /// </summary>
        private readonly int _end;

        /// <summary>
        /// For writing into a buffer that grows as needed.
        /// </summary>
        public ByteStreamSerializer(bool isLittleEndian)
        {
            _isLittleEndian = isLittleEndian;
            // Starts at 256 bytes; Reserve at least doubles it when a write does not fit.
            _buffer = new byte[256];
        }

        /// <summary>
        /// For reading count bytes of data from offset.
        /// </summary>
        public ByteStreamSerializer(byte[] data, int offset, int count, bool isLittleEndian)
        {
            _isLittleEndian = isLittleEndian;
            _buffer = data;
            _position = offset;
            // Reading 100 bytes from offset 24 gives _end 124, so bytes 24 to 123 are readable.
            _end = offset + count;
        }

        /// <summary>
        /// The bytes written so far.
        /// </summary>
        public byte[] ToArray()
        {
            // Copies just the first _position bytes, so the spare capacity Reserve added is not
            // returned.
            var result = new byte[_position];
            Buffer.BlockCopy(_buffer, 0, result, 0, _position);
            return result;
        }

        #region 读基本数据类型

        public short ReadInt16()
        {
            // Take checks the length and advances the cursor before the value is decoded in the
            // chosen byte order.
            var span = Take(2);
            return _isLittleEndian ? BinaryPrimitives.ReadInt16LittleEndian(span) : BinaryPrimitives.ReadInt16BigEndian(span);
        }

        public ushort ReadUInt16()
        {
            var span = Take(2);
            return _isLittleEndian ? BinaryPrimitives.ReadUInt16LittleEndian(span) : BinaryPrimitives.ReadUInt16BigEndian(span);
        }

        public uint ReadUInt32()
        {
            var span = Take(4);
            return _isLittleEndian ? BinaryPrimitives.ReadUInt32LittleEndian(span) : BinaryPrimitives.ReadUInt32BigEndian(span);
        }

        public int ReadInt32()
        {
            var span = Take(4);
            return _isLittleEndian ? BinaryPrimitives.ReadInt32LittleEndian(span) : BinaryPrimitives.ReadInt32BigEndian(span);
        }

        public long ReadInt64()
        {
            var span = Take(8);
            return _isLittleEndian ? BinaryPrimitives.ReadInt64LittleEndian(span) : BinaryPrimitives.ReadInt64BigEndian(span);
        }

        public ulong ReadUInt64()
        {
            var span = Take(8);
            return _isLittleEndian ? BinaryPrimitives.ReadUInt64LittleEndian(span) : BinaryPrimitives.ReadUInt64BigEndian(span);
        }

        public byte ReadByte()
        {
            return Take(1)[0];
        }

        public Guid ReadGuid()
        {
            // Reads the 16 bytes in the same layout Write(Guid) produces with TryWriteBytes.
            return new Guid(Take(16));
        }

        /// <summary>
        /// Like BinaryReader.ReadBytes, returns fewer bytes than asked for at the end of the data.
        /// </summary>
        public byte[] ReadBytes(int count)
        {
            // Clamps to what remains: with 10 bytes left, asking for 16 returns those 10 and
            // leaves the cursor at the end.
            count = Math.Min(count, _end - _position);
            return Take(count).ToArray();
        }

        public string ReadString()
        {
            var length = ReadInt32();
            // Any negative count reads as null, and 0 reads as the empty string; a count past the
            // data makes Take throw.
            if (length < 0)
                return null;
            return Encoding.UTF8.GetString(Take(length));
        }

        public double ReadDouble()
        {
            var span = Take(8);
            return _isLittleEndian ? BinaryPrimitives.ReadDoubleLittleEndian(span) : BinaryPrimitives.ReadDoubleBigEndian(span);
        }

        public float ReadFloat()
        {
            var span = Take(4);
            return _isLittleEndian ? BinaryPrimitives.ReadSingleLittleEndian(span) : BinaryPrimitives.ReadSingleBigEndian(span);
        }

        public bool ReadBoolean()
        {
            // Any nonzero byte is true, not just the 1 that Write(bool) produces.
            return ReadByte() != 0;
        }

        #endregion

        #region 读复合数据(DateTime)

        public DateTime ReadDateTime()
        {
            return DateTime.FromBinary(ReadInt64());
        }

        #endregion

        #region 写基本数据类

        /// <summary>
        /// Writes the enum at the width of its underlying type.
        /// </summary>
        public void Write(Enum value)
        {
            // For an enum, GetTypeCode gives its underlying type, so an enum based on byte writes
            // 1 byte and one based on int writes 4; UInt64 is left to the default.
            switch (Convert.GetTypeCode(value))
            {
                case TypeCode.Byte: Write(Convert.ToByte(value)); break;
                case TypeCode.SByte: Write(Convert.ToSByte(value)); break;
                case TypeCode.Int16: Write(Convert.ToInt16(value)); break;
                case TypeCode.UInt16: Write(Convert.ToUInt16(value)); break;
                case TypeCode.Int32: Write(Convert.ToInt32(value)); break;
                case TypeCode.UInt32: Write(Convert.ToUInt32(value)); break;
                case TypeCode.Int64: Write(Convert.ToInt64(value)); break;
                default: Write(Convert.ToUInt64(value)); break;
            }
        }

        public void Write(int value)
        {
            var span = Reserve(4);
            if (_isLittleEndian) BinaryPrimitives.WriteInt32LittleEndian(span, value); else BinaryPrimitives.WriteInt32BigEndian(span, value);
        }

        public void Write(uint value)
        {
            var span = Reserve(4);
            if (_isLittleEndian) BinaryPrimitives.WriteUInt32LittleEndian(span, value); else BinaryPrimitives.WriteUInt32BigEndian(span, value);
        }

        public void Write(long value)
        {
            var span = Reserve(8);
            if (_isLittleEndian) BinaryPrimitives.WriteInt64LittleEndian(span, value); else BinaryPrimitives.WriteInt64BigEndian(span, value);
        }

        public void Write(ulong value)
        {
            var span = Reserve(8);
            if (_isLittleEndian) BinaryPrimitives.WriteUInt64LittleEndian(span, value); else BinaryPrimitives.WriteUInt64BigEndian(span, value);
        }

        public void Write(byte value)
        {
            Reserve(1)[0] = value;
        }

        public void Write(sbyte value)
        {
            // The cast keeps the bit pattern, so -1 is written as 0xFF.
            Reserve(1)[0] = (byte)value;
        }

        /// <summary>
        /// Raw bytes with no length; a reader must know the count.
        /// </summary>
        public void Write(byte[] value)
        {
            value.CopyTo(Reserve(value.Length));
        }

        public void Write(Guid value)
        {
            // The span is exactly the 16 bytes a Guid needs, so the write fills it.
            value.TryWriteBytes(Reserve(16));
        }

        public void Write(string value)
        {
            if (value == null)
            {
                // The -1 marker tells null apart from the empty string, which is written as a
                // count of 0.
                Write(-1);
                return;
            }
            var bytes = Encoding.UTF8.GetBytes(value);
            // The count is in UTF-8 bytes, not characters: é goes out as 2 bytes after a count of
            // 2.
            Write(bytes.Length);
            Write(bytes);
        }

        public void Write(short value)
        {
            var span = Reserve(2);
            if (_isLittleEndian) BinaryPrimitives.WriteInt16LittleEndian(span, value); else BinaryPrimitives.WriteInt16BigEndian(span, value);
        }

        public void Write(ushort value)
        {
            var span = Reserve(2);
            if (_isLittleEndian) BinaryPrimitives.WriteUInt16LittleEndian(span, value); else BinaryPrimitives.WriteUInt16BigEndian(span, value);
        }

        public void Write(bool value)
        {
            Write(value ? (byte)1 : (byte)0);
        }

        public void Write(double value)
        {
            var span = Reserve(8);
            if (_isLittleEndian) BinaryPrimitives.WriteDoubleLittleEndian(span, value); else BinaryPrimitives.WriteDoubleBigEndian(span, value);
        }

        #endregion 写基本数据类

        #region 写组合数据类型

        public void Write(DateTime value)
        {
            // ToBinary keeps the Kind along with the ticks, and ReadDateTime restores both with
            // FromBinary.
            Write(value.ToBinary());
        }

        public void Write(float value)
        {
            var span = Reserve(4);
            if (_isLittleEndian) BinaryPrimitives.WriteSingleLittleEndian(span, value); else BinaryPrimitives.WriteSingleBigEndian(span, value);
        }

        #endregion

        private ReadOnlySpan<byte> Take(int count)
        {
            // Checks against _end rather than the array length, so a read cannot run past its
            // window.
            if (count > _end - _position)
                throw new EndOfStreamException();
            var span = new ReadOnlySpan<byte>(_buffer, _position, count);
            _position += count;
            return span;
        }

        private Span<byte> Reserve(int count)
        {
            // Grows to double the size or to exactly what is needed, whichever is larger: a
            // 256-byte buffer at position 250 reserving 8 becomes 512.
            if (_position + count > _buffer.Length)
                Array.Resize(ref _buffer, Math.Max(_buffer.Length * 2, _position + count));
            var span = new Span<byte>(_buffer, _position, count);
            // The cursor moves before the caller fills the span, so each write lands right after
            // the previous one.
            _position += count;
            return span;
        }
    }
}
