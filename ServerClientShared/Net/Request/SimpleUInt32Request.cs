using Dalnolio.Daldedor.ServerClientShared.Definations;

namespace Dalnolio.Daldedor.ServerClientShared.Net.Request
{
    /// <summary>
    /// One 4-byte unsigned number: the fight point a player needs to join the guild.
    /// </summary>
    [RequestBodyFor(CommandCodes.CSetJoinGuildCondition)]
    public class SimpleUInt32Request : PacketBodyBase
    {
        public SimpleUInt32Request()
        {
        }

        public uint Value { get; set; }

        protected override void UnpackBody(IByteStreamSerializer reader)
        {
            this.Value = reader.ReadUInt32();
        }

        protected override void PackBody(IByteStreamSerializer writer)
        {
            writer.Write(this.Value);
        }
    }
}
