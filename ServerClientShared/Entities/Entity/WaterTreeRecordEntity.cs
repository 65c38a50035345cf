/*
 * Watering record that also carries the watering player's name.
 */
using System;

namespace Dalnolio.Daldedor.ServerClientShared.Entities.Entity
{
    [Serializable]
    public class WaterTreeRecordEntity : WaterTreeEntity
    {
        public String PlayerName { get; set; }
    }
}
