/*
 * Effect targets with None as 0; the stat members run 1 to 5, Critical and Accuracy are 6 and 7,
 * and the status conditions run 8 to 15.
 */
namespace Dalnolio.Daldedor.ServerClientShared.Definations
{
    [DoNotRenameMember]
    public enum EffectAttribute
    {
        None,

        Attack,
        Defense,
        SpAtk,
        SpDef,
        Speed,

        Critical,
        Accuracy,

        Confused,
        Paralysis,
        Infatuated,
        Sleep,
        Burn,
        Flinch,
        Freeze,
        Poison,
    }
}
