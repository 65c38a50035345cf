namespace Dalnolio.Daldedor.ServerClientShared.Net
{
    public interface IPacket
    {
        /// <summary>
        /// Both ends must agree on this, since a multi-byte field read in the other byte order
        /// yields a different number.
        /// </summary>
        bool IsLittleEndian { get; }

        /// <summary>
        /// 包头
        /// </summary>
        IPacketHeader Header { get; }

        int Pack(byte[] buffer, int offset, int length);

        /// <summary>
        /// 包体
        /// </summary>
        PacketBodyBase Body { get; }

        /// <summary>
        ///设置需要打包的包体
        /// </summary>
        /// <param name="body"></param>
        void SetBody(PacketBodyBase body);


        /// <summary>
        /// 不会压缩
        /// </summary>
        bool NeverCompress { get; }
    }
}
