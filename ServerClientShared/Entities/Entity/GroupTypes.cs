/*
 * Byte-backed enum of group kinds, numbered 0 through 7 with no flag values.
 */
namespace Dalnolio.Daldedor.ServerClientShared.Entities.Entity
{
    public enum GroupTypes : byte
    { 
        Player = 0,

        Boss = 1,

        Minion = 2,

        GuildBoss = 3,

        DestinyBoss = 4,

        IslandBoss = 5,

        WarBoss = 6,
        FirstKillStageNum = 7,
    }
}
