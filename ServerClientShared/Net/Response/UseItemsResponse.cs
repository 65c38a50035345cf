/*
 * Carries the money balances returned after using items: a 64-bit game money value, then a 32-bit
 * real money value, read back in the same order they are written.
 */
using Dalnolio.Daldedor.ServerClientShared.Definations;

namespace Dalnolio.Daldedor.ServerClientShared.Net.Response
{
    [ResponseBodyFor(CommandCodes.CUseItems)]
    public class UseItemsResponse : ResponseBodyBase
    {
        public UseItemsResponse()
        {

        }

        public ulong GameMoney { get; set; }
        public uint RealMoney { get; set; }

        protected override void UnpackResponseBody(IByteStreamSerializer reader)
        {
            GameMoney = reader.ReadUInt64();
            RealMoney = reader.ReadUInt32();
        }

        protected override void PackResponseBody(IByteStreamSerializer writer)
        {
            writer.Write(GameMoney);
            writer.Write(RealMoney);
        }
    }
}
