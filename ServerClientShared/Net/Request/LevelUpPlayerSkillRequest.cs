using Dalnolio.Daldedor.ServerClientShared.Definations;

namespace Dalnolio.Daldedor.ServerClientShared.Net.Request
{
    /// <summary>
    /// Raises a player skill to ReachLevel, one level at a time on the server as on the client.
    /// </summary>
    [RequestBodyFor(CommandCodes.CLevelUpPlayerSkill)]
    public class LevelUpPlayerSkillRequest : PacketBodyBase
    {
        public LevelUpPlayerSkillRequest()
        {
        }

        public string TemplateId { get; set; }
        public byte ReachLevel { get; set; }

        protected override void UnpackBody(IByteStreamSerializer reader)
        {
            this.TemplateId = reader.ReadString();
            this.ReachLevel = reader.ReadByte();
        }

        protected override void PackBody(IByteStreamSerializer writer)
        {
            writer.Write(this.TemplateId);
            writer.Write(this.ReachLevel);
        }
    }
}
