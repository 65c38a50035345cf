/*
 * Int-backed order kinds: None is 0, then Fixed 1 through SuperMonthly 5 by position.
 */
namespace Dalnolio.Daldedor.ServerClientShared.Definations
{
    [DoNotRenameMember]
    public enum OrderType : int
    {
        None = 0,
        
        Fixed,              
        Weekly,              
        Monthly,              
        Quarterly,              
        SuperMonthly,
    }
}
