/*
 * Int-backed kinds: Normal is 0, the four Win members are 1 to 4, and the four Lose members are 5
 * to 8.
 */
namespace Dalnolio.Daldedor.ServerClientShared.Definations
{
    public enum WinType : int
    {
        Normal,
        Win10,
        Win7,
        Win5,
        Win3,
        Lose3,
        Lose5,
        Lose7,
        Lose10
    }
}
