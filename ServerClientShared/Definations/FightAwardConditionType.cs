/*
 * Byte-sized award conditions; FightCount is written as 0x1 << 0, which equals 1.
 */
namespace Dalnolio.Daldedor.ServerClientShared.Definations
{
    [DoNotRenameMember]
    public enum FightAwardConditionType : byte
    {
        FightCount = 0x1 << 0,
    }
}
