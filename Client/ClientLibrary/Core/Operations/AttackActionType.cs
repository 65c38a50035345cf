/*
 * Lists attack kinds. None comes first, so the default value is None.
 */
namespace Dalnolio.Daldedor.ClientLibrary.Core.Operations
{
    public enum AttackActionType
    {
        None,

        Aoe,

        Attack,

        KillMonster
    }
}
