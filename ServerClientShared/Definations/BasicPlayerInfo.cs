/*
 * Adds nothing to BattlePlayerInfo; it gives the same id and name pair another type.
 */
namespace Dalnolio.Daldedor.ServerClientShared.Definations
{
    public class BasicPlayerInfo : BattlePlayerInfo
    {
    }
}
