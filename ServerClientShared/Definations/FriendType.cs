/*
 * Byte-sized friend states, numbered by position from None 0 to Friend 3.
 */
namespace Dalnolio.Daldedor.ServerClientShared.Definations
{
    public enum FriendType : byte
    {
        None,
        Apply,
        BeApplied,
        Friend
    }
}
