using System;

namespace Dalnolio.Daldedor.ServerClientShared.Definations
{
    /// <summary>
    /// Ranks a player by the number of daldedor in the gallery.
    /// </summary>
    [Serializable]
    public class GalleryRankInfo
    {
        public Guid PlayerId { get; set; }

        public UInt32 GalleryDaldedorCount { get; set; }
    }
}
