/*
 * Serializable record that the player PlayerId watered the tree TreeId at WaterTime.
 */
using System;

namespace Dalnolio.Daldedor.ServerClientShared.Entities.Entity
{
    [Serializable]
    public class WaterTreeEntity
    {
        public System.Guid PlayerId { get; set; }

        public UInt64 TreeId { get; set; }

        public DateTime WaterTime { get; set; }
    }
}
