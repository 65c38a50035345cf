/*
 * Carries a group competition summary: three 32-bit point and kill totals, then a string-keyed
 * item count map and a Guid-keyed MemberReverge map. Each map is sent as a one-byte count followed
 * by key and value pairs. Unpack reads in the same order pack writes, and pack replaces null maps
 * with empty ones so their counts go out as zero.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Dalnolio.Daldedor.ServerClientShared.Entities.Entity;

namespace Dalnolio.Daldedor.ServerClientShared.Net.Response
{
    [ResponseBodyFor(CommandCodes.CViewGroupCompetitionSummary)]
    public class ViewGroupCompetitionSummaryResponse:ResponseBodyBase
    {
        public ViewGroupCompetitionSummaryResponse()
            : base()
        {

        }


        public int MaxPoint { get; set; }
        public int Point { get; set; }
        public int KillCount { get; set; }
        public Dictionary<string, int> ItemWithCount { get; set; }
        public Dictionary<Guid, int> MemberReverge { get; set; }

        protected override void UnpackResponseBody(IByteStreamSerializer reader)
        {
            ItemWithCount = new Dictionary<string, int>();
            MemberReverge = new Dictionary<Guid, int>();
            this.MaxPoint = reader.ReadInt32();
            this.Point = reader.ReadInt32();
            this.KillCount = reader.ReadInt32();
            var itemCount = reader.ReadByte();
            for (int i = 0; i < itemCount; i++)
                this.ItemWithCount.Add(reader.ReadString(), reader.ReadInt32());
            var memberCount = reader.ReadByte();
            for (int i = 0; i < memberCount; i++)
                this.MemberReverge.Add(reader.ReadGuid(), reader.ReadInt32());
        }

        protected override void PackResponseBody(IByteStreamSerializer writer)
        {
            this.ItemWithCount = this.ItemWithCount ?? new Dictionary<string, int>();
            this.MemberReverge = this.MemberReverge ?? new Dictionary<Guid, int>();
            writer.Write(this.MaxPoint);
            writer.Write(this.Point);
            writer.Write(this.KillCount);
            // Both map counts go out as one byte, so each map must hold at most 255 pairs to
            // round-trip.
            writer.Write((byte)this.ItemWithCount.Count);
            foreach (var kvp in this.ItemWithCount)
            {
                writer.Write(kvp.Key);
                writer.Write(kvp.Value);
            }
            writer.Write((byte)this.MemberReverge.Count);
            foreach (var kvp in this.MemberReverge)
            {
                writer.Write(kvp.Key);
                writer.Write(kvp.Value);
            }
        }
    }
}
