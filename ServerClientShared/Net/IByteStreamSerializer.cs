/*
 * Declares the reads and writes for moving values through a byte stream: integers of each width,
 * byte, Guid, string, floating point, bool and DateTime. It also has Write overloads for Enum and
 * SByte that have no matching Read here.
 */
using System;
using Dalnolio.Daldedor.ServerClientShared.Entities;

namespace Dalnolio.Daldedor.ServerClientShared.Net
{
    public interface IByteStreamSerializer
    {
        #region 读基本数据类型

        short ReadInt16();
        ushort ReadUInt16();
        uint ReadUInt32();
        int ReadInt32();
        long ReadInt64();
        ulong ReadUInt64();

        byte ReadByte();
        Guid ReadGuid();

        /// <summary>
        /// The reader must supply the count itself, since nothing here reports how many bytes a
        /// Write(byte[]) produced.
        /// </summary>
        byte[] ReadBytes(int count);

        string ReadString();
        double ReadDouble();
        float ReadFloat();
        bool ReadBoolean();
        #endregion
        #region 读复合数据(DateTime)
        
        DateTime ReadDateTime();
        #endregion

        #region 写基本数据类
        void Write(System.Enum value);
        void Write(Int32 value);
        void Write(UInt32 value);
        void Write(Int64 value);
        void Write(UInt64 value);
        void Write(System.Byte value);
        void Write(System.SByte value);
        void Write(System.Byte[] value);
        void Write(Guid value);
        void Write(System.String value);
        void Write(Int16 value);
        void Write(UInt16 value);
        void Write(bool value);
        void Write(double value);

        #endregion 写基本数据类

        #region 写组合数据类型
        void Write(DateTime value);
        void Write(Single value);
        #endregion

    }
}
