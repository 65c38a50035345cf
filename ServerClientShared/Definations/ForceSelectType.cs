/*
 * Byte-sized selection states: Normal 0, Recommend 1, Forbid 2.
 */
namespace Dalnolio.Daldedor.ServerClientShared.Definations
{
    public enum ForceSelectType : byte
    {
        Normal,
        Recommend,
        Forbid
    }
}
