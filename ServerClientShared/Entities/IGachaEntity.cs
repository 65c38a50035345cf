/*
 * Contract for gacha state: the time of the last free rare pull and a flag for the first rare
 * pull.
 */
using System;

namespace Dalnolio.Daldedor.ServerClientShared.Entities
{
    public interface IGachaEntity : IEntity
    {
        DateTime LastFreeRareGachaTime { get; set; }

        Boolean IsFirstRareGacha { get; set; }
    }
}
