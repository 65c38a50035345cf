namespace Dalnolio.Daldedor.ServerClientShared.Net
{
    /// <summary>
    /// 协议头部(24字节)
    /// Id[4]; // 唯一标识符
    /// packetSize[4]; // 整个数据包大小
    /// protocol[1]; // 协议版本号, in 1 byte
    /// ClientType[2]; // 客户端类型
    /// statusCode[2]; // 协议状态号, in 2 bytes
    /// BodyCompressed[1] // 包体是否压缩，如果不压缩则为 0，压缩时为 1
    /// rawPacketSize[4]; // 原始数据包大小（压缩前）
    /// timeStamp[4]; // 时间戳 ，会加2秒
    /// commandCode[2]; // 命令行标, in 2 bytes
    /// </summary>
    ///
    public interface IPacketHeader
    {
        int Identifier { get; }
        int PacketSize { get; }
        byte ProtocolVersion { get; }
        short ClientType { get; }
        /// <summary>
        /// Although the enum is int, the header stores the status in 2 bytes, so every code must
        /// fit there; the largest, 505, does.
        /// </summary>
        ProtocolStatusCodes StatusCode { get; set; }
        bool IsBodyCompressed { get; }
        int PacketContentRawLength { get; }
        int TimeStamp { get; }
        CommandCodes Command { get;}
    }
}
