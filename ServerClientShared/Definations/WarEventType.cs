/*
 * Byte-sized war events numbered 1 to 4; zero has no member.
 */
namespace Dalnolio.Daldedor.ServerClientShared.Definations
{
    [DoNotRenameMember]
    public enum WarEventType : byte
    {
        StartAttackWarZone  = 1,
        CaptureWarZone      = 2,
        LoseWarZone         = 3,
        PlayerPromote       = 4,
    }
}
