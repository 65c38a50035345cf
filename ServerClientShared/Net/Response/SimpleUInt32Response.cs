/*
 * Sends one unsigned four-byte number as the whole reply to preparing a room or collecting a
 * private island.
 */
namespace Dalnolio.Daldedor.ServerClientShared.Net.Response
{
    /// <summary>
    /// 创建房间前的准备(返回一个数字)
    /// </summary>
    [ResponseBodyFor(new CommandCodes[] { CommandCodes.CPerpareForCreateRoom, CommandCodes.CCollectPrivateIsland })]
    public class SimpleUInt32Response : ResponseBodyBase
    {
        // Both commands share this one field and its layout.
        public uint Number { get; set; }

        protected override void UnpackResponseBody(IByteStreamSerializer reader)
        {
            Number = reader.ReadUInt32();
        }

        protected override void PackResponseBody(IByteStreamSerializer writer)
        {
            writer.Write(Number);
        }
    }
}
