using Dalnolio.Daldedor.ServerClientShared.Definations;

namespace Dalnolio.Daldedor.ServerClientShared.Net.Request
{
    /// <summary>
    /// Creates the account's player on this server with a name and a player template.
    /// </summary>
    [RequestBodyFor(CommandCodes.CCreatePlayer)]
    public class CreatePlayerRequest : PacketBodyBase
    {
        public CreatePlayerRequest()
        {
        }

        public string PlayerName { get; set; }
        public string TemplateId { get; set; }

        protected override void UnpackBody(IByteStreamSerializer reader)
        {
            this.PlayerName = reader.ReadString();
            this.TemplateId = reader.ReadString();
        }

        protected override void PackBody(IByteStreamSerializer writer)
        {
            writer.Write(this.PlayerName);
            writer.Write(this.TemplateId);
        }
    }
}
