/*
 * Actions numbered from 1; a default zero value matches no member.
 */
namespace Dalnolio.Daldedor.ServerClientShared.Definations
{
    public enum GlobalHistoryAction
    {
        Robbed = 1,
        BeAttacked = 2,
        Invalid = 3,
    }
}
