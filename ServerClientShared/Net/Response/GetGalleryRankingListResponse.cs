/*
 * Serves as the reply body for both the gallery ranking and the player ranking commands, encoding
 * a list of players as a one-byte count followed by each entity.
 */
namespace Dalnolio.Daldedor.ServerClientShared.Net.Response
{
    using System;
    using System.Collections.Generic;

    using Dalnolio.Daldedor.ServerClientShared.Entities.Entity;

    [ResponseBodyFor(CommandCodes.CGetGalleryRankingList, CommandCodes.CGetPlayerRankingList)]
    public class GetGalleryRankingListResponse : ResponseBodyBase
    {
        public GetGalleryRankingListResponse()
        {
            this.Players = new List<BasePlayerEntity>();
        }

        public List<BasePlayerEntity> Players { get; set; }

        protected override void UnpackResponseBody(IByteStreamSerializer reader)
        {
            var count = reader.ReadByte();
            for (int i = 0; i < count; i++)
            {
                // Entities are appended as they are read, so the list keeps the order the packer
                // wrote them in.
                this.Players.Add(PacketUnity.ReadBasePlayerEntity(reader));
            }
        }

        protected override void PackResponseBody(IByteStreamSerializer writer)
        {
            // One-byte count, read back by ReadByte before the entities.
            writer.Write((byte)this.Players.Count);
            foreach (var item in this.Players)
            {
                PacketUnity.Write(writer, item);
            }
        }
    }
}
