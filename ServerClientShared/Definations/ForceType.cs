/*
 * Byte-sized sides: None 0, RedArmy 1, BlueArmy 2, Monster 3, Both 4.
 */
namespace Dalnolio.Daldedor.ServerClientShared.Definations
{
    [DoNotRenameMember]
    public enum ForceType : byte
    {
        None,
        RedArmy,
        BlueArmy,
        Monster,
        Both
    }
}
