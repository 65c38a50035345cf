/*
 * Revenge body: the history entry's Guid, the island's Guid, then a one-byte count followed by
 * that many daldedor Guids.
 */
using System;
using System.Collections.Generic;
using Dalnolio.Daldedor.ServerClientShared.Definations;

namespace Dalnolio.Daldedor.ServerClientShared.Net.Request
{
    /// <summary>
    /// Attacks an island of the player named in a history entry.
    /// </summary>
    [RequestBodyFor(CommandCodes.CRevengeIsland)]
    public class RevengeIslandRequest : PacketBodyBase
    {
        public RevengeIslandRequest()
        {
            // Starts empty so UnpackBody can append straight into it and PackBody can send a count
            // of 0.
            this.DaldedorIds = new List<Guid>();
        }

        public Guid HistoryId { get; set; }
        public Guid IslandId { get; set; }
        public List<Guid> DaldedorIds { get; set; }

        /// <summary>
        /// Appends to DaldedorIds rather than replacing it, so it expects a fresh instance holding
        /// the constructor's empty list.
        /// </summary>
        protected override void UnpackBody(IByteStreamSerializer reader)
        {
            this.HistoryId = reader.ReadGuid();
            this.IslandId = reader.ReadGuid();
            // A count of 0 leaves the list empty; with a one-byte count at most 255 ids arrive.
            var count = reader.ReadByte();
            for (int i = 0; i < count; i++)
                this.DaldedorIds.Add(reader.ReadGuid());
        }

        protected override void PackBody(IByteStreamSerializer writer)
        {
            writer.Write(this.HistoryId);
            writer.Write(this.IslandId);
            // The count is cast to one byte, so it must stay at 255 or below: 256 ids would go out
            // as count 0 followed by all 256 Guids.
            writer.Write((byte)this.DaldedorIds.Count);
            foreach (var id in this.DaldedorIds)
                writer.Write(id);
        }
    }
}
