/*
 * Response body for inlaying and digging out a jewel. It carries only a single fight point value,
 * written with the uint overload and read back with ReadUInt32.
 */
namespace Dalnolio.Daldedor.ServerClientShared.Net.Response
{
    [ResponseBodyFor(CommandCodes.CInlayJewel, CommandCodes.CDigoutJewel)]
    public class FightPointResponse : ResponseBodyBase
    {
        private uint _fightPoint;

        public uint FightPoint
        {
            get
            {
                return this._fightPoint;
            }
            set
            {
                this._fightPoint = value;
            }
        }

        protected override void UnpackResponseBody(IByteStreamSerializer reader)
        {
            this.FightPoint = reader.ReadUInt32();
        }

        protected override void PackResponseBody(IByteStreamSerializer writer)
        {
            writer.Write(this.FightPoint);
        }
    }
}
