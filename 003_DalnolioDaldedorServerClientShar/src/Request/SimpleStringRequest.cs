using Dalnolio.Daldedor.ServerClientShared.Definations;

namespace Dalnolio.Daldedor.ServerClientShared.Net.Request
{
    /// <summary>
    /// One string: the cd-key to redeem, or the template id of the player skill to learn.
    /// </summary>
    [RequestBodyFor(CommandCodes.CExchangeCdKey)]
    [RequestBodyFor(CommandCodes.CLearnPlayerSkill)]
    public class SimpleStringRequest : PacketBodyBase
    {
        public SimpleStringRequest()
        {
        }

        public string Value { get; set; }

        protected override void UnpackBody(IByteStreamSerializer reader)
        {
            this.Value = reader.ReadString();
        }

        protected override void PackBody(IByteStreamSerializer writer)
        {
            writer.Write(this.Value);
        }
    }
}
