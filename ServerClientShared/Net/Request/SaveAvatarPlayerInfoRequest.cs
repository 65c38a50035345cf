using Dalnolio.Daldedor.ServerClientShared.Definations;

namespace Dalnolio.Daldedor.ServerClientShared.Net.Request
{
    /// <summary>
    /// Saves the avatar choice: a system icon id, or the uploaded picture when IsDefault is false.
    /// </summary>
    [RequestBodyFor(CommandCodes.CSaveAvatarPlayerInfo)]
    public class SaveAvatarPlayerInfoRequest : PacketBodyBase
    {
        public SaveAvatarPlayerInfoRequest()
        {
        }

        public string DefaultIconId { get; set; }
        public bool IsDefault { get; set; }

        protected override void UnpackBody(IByteStreamSerializer reader)
        {
            this.DefaultIconId = reader.ReadString();
            this.IsDefault = reader.ReadBoolean();
        }

        protected override void PackBody(IByteStreamSerializer writer)
        {
            writer.Write(this.DefaultIconId);
            writer.Write(this.IsDefault);
        }
    }
}
