/*
 * Sends a set of trees keyed by Guid as the CGetTreeInformation reply. Only the entities go on the
 * wire, after a one-byte count, and the receiver rebuilds each key from the entity's Id.
 */
using Dalnolio.Daldedor.ServerClientShared.Entities.Entity;
using System;
using System.Collections.Generic;

namespace Dalnolio.Daldedor.ServerClientShared.Net.Response
{
    [ResponseBodyFor(CommandCodes.CGetTreeInformation)]
    public class GetTreeInformationResponse : ResponseBodyBase
    {
        public GetTreeInformationResponse()
        {
            this.Trees = new Dictionary<Guid, TreeEntity>();
        }

        public Dictionary<Guid, TreeEntity> Trees { get; set; }

        protected override void UnpackResponseBody(IByteStreamSerializer reader)
        {
            byte count = reader.ReadByte();
            for (int i = 0; i < count; i++)
            {
                TreeEntity entity = PacketUnity.ReadTreeEntity(reader);
                // Add throws ArgumentException if two entities read share an Id, and it adds to
                // any trees the dictionary already holds.
                this.Trees.Add(entity.Id, entity);
            }
        }

        protected override void PackResponseBody(IByteStreamSerializer writer)
        {
            // Keys are not written, so an entry whose key differs from its entity's Id comes back
            // under the Id. The byte cast limits a round-tripping count to 255.
            writer.Write((byte)Trees.Count);
            foreach (var item in Trees)
            {
                PacketUnity.Write(writer, item.Value);
            }
        }
    }
}
