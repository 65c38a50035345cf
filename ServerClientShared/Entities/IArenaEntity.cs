/*
 * Contract for a player's arena state: honor, rank, the time of the last fight, and today's free
 * and bought fight counts.
 */
using System;

namespace Dalnolio.Daldedor.ServerClientShared.Entities
{
    public interface IArenaEntity : IEntity
    {
        uint Honor { get; set; }

        Int32 Rank { get; set; }

        DateTime LastFightTime { get; set; }

        byte FightCountOfToday { get; set; }
        
        byte BuyFightCountOfToday { get; set; }
    }
}
