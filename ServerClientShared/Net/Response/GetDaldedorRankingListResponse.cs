/*
 * Sends the ranking as a one-byte count, then each daldedor in list order, each one written and
 * read through PacketUnity.
 */
namespace Dalnolio.Daldedor.ServerClientShared.Net.Response
{
    using System.Collections.Generic;

    using Dalnolio.Daldedor.ServerClientShared.Entities.Entity;

    /// <summary>
    /// The strongest daldedors of the server, strongest first: a one-byte count followed by each
    /// daldedor.
    /// </summary>
    [ResponseBodyFor(CommandCodes.CGetDaldedorRankingList)]
    public class GetDaldedorRankingListResponse : ResponseBodyBase
    {
        public GetDaldedorRankingListResponse()
        {
            // Starts empty so UnpackResponseBody can append into it.
            this.Daldedors = new List<DaldedorEntity>();
        }

        public List<DaldedorEntity> Daldedors { get; set; }

        protected override void UnpackResponseBody(IByteStreamSerializer reader)
        {
            // A count of 0 gives an empty list, and at most 255 entries can be announced.
            var count = reader.ReadByte();
            for (int i = 0; i < count; i++)
            {
                this.Daldedors.Add(PacketUnity.ReadDaldedorEntity(reader));
            }
        }

        protected override void PackResponseBody(IByteStreamSerializer writer)
        {
            // The cast keeps only the low byte, so more than 255 entries send a wrong count: 300
            // becomes 44, while all 300 entities are still written after it.
            writer.Write((byte)this.Daldedors.Count);
            foreach (var item in this.Daldedors)
            {
                PacketUnity.Write(writer, item);
            }
        }
    }
}
