/*
 * Byte-sized elements; None comes last at 5, after Fire 0 through Darkness 4.
 */
namespace Dalnolio.Daldedor.ServerClientShared.Definations
{
    [DoNotRenameMember]
    public enum DaldedorAttributes : byte
    {
        Fire,
        Water,
        Grass,
        Light,
        Darkness,
        None
    }
}
