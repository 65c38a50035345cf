/*
 * Int-backed target kinds, numbered by position from Self 0 to EnemyAll 6.
 */
namespace Dalnolio.Daldedor.ServerClientShared.Definations
{
    [DoNotRenameMember]
    public enum DaldedorTargetTypes : int
    {
        Self,
        SelfSingle,
        SelfAll,

        SelfAllBuff,
        SelfBuff,
        EnemySingle,
        EnemyAll,
    }
}
