namespace Dalnolio.Daldedor.ServerClientShared.Net.Response
{
    /// <summary>
    /// One body serves both daldedor bag and equipment bag expansion. The uint is written before the
    /// ushort, matching the read order; swapping them would misalign the two widths.
    /// </summary>
    [ResponseBodyFor(CommandCodes.CExpandDaldedorBag, CommandCodes.CExpandPlayerEquipmentBag)]
    public class ExpandBagResponse : ResponseBodyBase
    {
        private uint _realMoney;
        private ushort _bagCellCount;

        public uint RealMoney
        {
            get
            {
                return this._realMoney;
            }

            set
            {
                this._realMoney = value;
            }
        }

        public ushort BagCellCount
        {
            get
            {
                return this._bagCellCount;
            }

            set
            {
                this._bagCellCount = value;
            }
        }

        protected override void UnpackResponseBody(IByteStreamSerializer reader)
        {
            this.RealMoney = reader.ReadUInt32();
            this.BagCellCount = reader.ReadUInt16();
        }

        protected override void PackResponseBody(IByteStreamSerializer writer)
        {
            writer.Write(this.RealMoney);
            writer.Write(this.BagCellCount);
        }
    }
}
