using Dalnolio.Daldedor.ServerClientShared.Definations;

namespace Dalnolio.Daldedor.ServerClientShared.Net.Request
{
    /// <summary>
    /// One string: the cd-key to redeem, the template id of the player skill to learn, or the id of
    /// the guild shop goods, recharge product or VIP box to buy.
    /// </summary>
    [RequestBodyFor(CommandCodes.CExchangeCdKey)]
    [RequestBodyFor(CommandCodes.CLearnPlayerSkill)]
    [RequestBodyFor(CommandCodes.CBuyGuildShop, CommandCodes.CMakeOrder, CommandCodes.CBuyVipBox)]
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
