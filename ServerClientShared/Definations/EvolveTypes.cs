/*
 * Evolution kinds: Evolve is 0 and Awake is 1; Max is 2, the count of the members before it.
 */
namespace Dalnolio.Daldedor.ServerClientShared.Definations
{
    [DoNotRenameMember]
    public enum EvolveTypes
    {
        Evolve,
        Awake,

        Max
    }
}
