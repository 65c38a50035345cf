/*
 * Byte-sized war phases with explicit values 1 to 4; zero is unnamed.
 */
namespace Dalnolio.Daldedor.ServerClientShared.Definations
{
    public enum WarStateType : byte
    {
        Fighting    = 1,
        Voting      = 2,
        Calculating = 3,
        Closed      = 4
    }
}
