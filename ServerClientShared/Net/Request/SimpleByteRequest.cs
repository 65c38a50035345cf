using Dalnolio.Daldedor.ServerClientShared.Definations;

namespace Dalnolio.Daldedor.ServerClientShared.Net.Request
{
    /// <summary>
    /// One byte, a stage or map number or a setting, shared by every command listed here.
    /// </summary>
    [RequestBodyFor(CommandCodes.CChangeStageId, CommandCodes.CFightWithStageBoss, CommandCodes.CSweepStageBoss,
        CommandCodes.CSetOnlineFightSellEquipment)]
    [RequestBodyFor(CommandCodes.CReseizePrivateIsland, CommandCodes.CGiveUpGlobalIsland, CommandCodes.CCollectionGlobalIsland)]
    public class SimpleByteRequest : PacketBodyBase
    {
        public SimpleByteRequest()
        {
        }

        public byte Value { get; set; }

        protected override void UnpackBody(IByteStreamSerializer reader)
        {
            this.Value = reader.ReadByte();
        }

        protected override void PackBody(IByteStreamSerializer writer)
        {
            writer.Write(this.Value);
        }
    }
}
