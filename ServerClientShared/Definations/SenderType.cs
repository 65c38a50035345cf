/*
 * Byte-sized senders by position: Player 0, GameMaster 1, Server 2.
 */
namespace Dalnolio.Daldedor.ServerClientShared.Definations
{
    public enum SenderType : byte
    {
        Player,
        GameMaster,
        Server,
    }
}
