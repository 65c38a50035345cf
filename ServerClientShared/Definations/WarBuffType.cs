/*
 * Byte-sized war buffs; None is 0 and the three buffs are 1 to 3.
 */
namespace Dalnolio.Daldedor.ServerClientShared.Definations
{
    [DoNotRenameMember]
    public enum WarBuffType : byte
    {
        None,
        IncreaseDamage,
        IncreaseAttributeValue,
        IncreasePoint
    }
}
