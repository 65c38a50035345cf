/*
 * Byte-sized keys for two equipment slots: First is 0 and Second is 1.
 */
namespace Dalnolio.Daldedor.ServerClientShared.Definations
{
    public enum DaldedorEquipmentSlot : byte
    {
        First,
        
        Second,
    }
}
