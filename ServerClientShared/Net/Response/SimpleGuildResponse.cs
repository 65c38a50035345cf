using Dalnolio.Daldedor.ServerClientShared.Entities.Entity;

namespace Dalnolio.Daldedor.ServerClientShared.Net.Response
{
    /// <summary>
    /// 根据ID搜索联盟/请求加入联盟/进入联盟的响应
    /// </summary>
    [ResponseBodyFor(new CommandCodes[] { CommandCodes.CSearchGuild, CommandCodes.CRequestJoinGuild, CommandCodes.CEnterGuild })]
    public class SimpleGuildResponse : ResponseBodyBase
    {
        // This guild entity is the only thing on the wire for the search, join and enter replies.
        public GuildEntity GuildEntity { get; set; }

        protected override void UnpackResponseBody(IByteStreamSerializer reader)
        {
            // Reads back exactly what PacketUnity.Write produced for the guild entity.
            GuildEntity = PacketUnity.ReadGuildEntity(reader);
        }

        protected override void PackResponseBody(IByteStreamSerializer writer)
        {
            PacketUnity.Write(writer, GuildEntity);
        }
    }
}
