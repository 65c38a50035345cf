/*
 * Byte-sized keys for four skill slots, First 0 to Fourth 3.
 */
namespace Dalnolio.Daldedor.ServerClientShared.Definations
{
    public enum SkillSlotKeys : byte
    {
        First,
        Second,
        Third,
        Fourth
    }
}
