/*
 * Byte-sized message kinds: the four chat kinds are 0 to 3, and the announcement kinds are 4 to 8.
 */
namespace Dalnolio.Daldedor.ServerClientShared.Definations
{
    public enum MessageType : byte
    {
        PeerChat,
        GuildChat,
        ServerChat,
        WorldChat,
        GachaCardAnnouncement,
        GachaFashionAnnouncement,
        RarityUpFashionAnnouncement,
        EnhanceFashionAnnouncement,
        XXXAnnouncement,
    }
}
