/*
 * Byte-sized zone kinds with explicit values 1 to 5; a zero value names no zone.
 */
namespace Dalnolio.Daldedor.ServerClientShared.Definations
{
    [DoNotRenameMember]
    public enum ZoneType : byte
    {
        InitialFightZone    = 1,
        NormalZone          = 2,
        MonsterZone         = 3,
        FortZone            = 4,
        CapitalZone         = 5
    }
}
