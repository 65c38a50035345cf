/*
 * Byte-sized results from PerfectVictory 1 to CrashLose 5; zero is unnamed.
 */
namespace Dalnolio.Daldedor.ServerClientShared.Definations
{
    public enum WarResultType : byte
    {
        PerfectVictory = 1,  
        Victory,        
        Tie,
        Lose,
        CrashLose,
    }
}
