/*
 * Byte-sized fight states starting at 1: NotBegin 1, Fighting 2, Finished 3.
 */
namespace Dalnolio.Daldedor.ServerClientShared.Definations
{
    public enum WarFightStateType : byte
    {
        NotBegin = 1,
        Fighting,
        Finished
    }
}
