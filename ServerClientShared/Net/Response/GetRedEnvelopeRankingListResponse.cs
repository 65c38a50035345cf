/*
 * Pack and Unpack mirror each other field for field. Unpack appends to the list the constructor
 * made, so a fresh response ends with exactly the entries it read.
 */
namespace Dalnolio.Daldedor.ServerClientShared.Net.Response
{
    using System.Collections.Generic;

    using Dalnolio.Daldedor.ServerClientShared.Entities.Entity;

    /// <summary>
    /// The players who sent the most red envelopes, most first: a one-byte count, then each player
    /// followed by his envelope count.
    /// </summary>
    [ResponseBodyFor(CommandCodes.CGetRedEnvelopeRankingList)]
    public class GetRedEnvelopeRankingListResponse : ResponseBodyBase
    {
        public GetRedEnvelopeRankingListResponse()
        {
            this.Entries = new List<RedEnvelopeEntity>();
        }

        public List<RedEnvelopeEntity> Entries { get; set; }

        protected override void UnpackResponseBody(IByteStreamSerializer reader)
        {
            // A one-byte count allows 0 to 255 entries; with 0 the loop is skipped and Entries
            // stays empty.
            var count = reader.ReadByte();
            for (int i = 0; i < count; i++)
            {
                var entry = new RedEnvelopeEntity();
                entry.Player = PacketUnity.ReadBasePlayerEntity(reader);
                entry.Count = reader.ReadUInt32();
                this.Entries.Add(entry);
            }
        }

        protected override void PackResponseBody(IByteStreamSerializer writer)
        {
            // The count goes out as one byte, so the list must hold at most 255 entries for the
            // reader's loop to line up with the entries that follow.
            writer.Write((byte)this.Entries.Count);
            foreach (var item in this.Entries)
            {
                PacketUnity.Write(writer, item.Player);
                writer.Write(item.Count);
            }
        }
    }
}
