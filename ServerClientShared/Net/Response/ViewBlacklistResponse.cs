/*
 * Carries a blacklist of base player entities as a one-byte count followed by each entity, with
 * the list created empty in the constructor.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Dalnolio.Daldedor.ServerClientShared.Entities.Entity;

namespace Dalnolio.Daldedor.ServerClientShared.Net.Response
{
    [ResponseBodyFor(CommandCodes.CViewBlacklist)]
    public class ViewBlacklistResponse : ResponseBodyBase
    {
        public ViewBlacklistResponse()
            : base()
        {
            Blacklist = new List<BasePlayerEntity>();
        }

        public List<BasePlayerEntity> Blacklist { get; set; }

        protected override void UnpackResponseBody(IByteStreamSerializer reader)
        {
            // Entries are appended to the list already present, so unpacking into a non-empty
            // instance keeps the old entries as well.
            var byteCount = reader.ReadByte();
            for (int i = 0; i < byteCount; i++)
            {
                var entity = PacketUnity.ReadBasePlayerEntity(reader);
                this.Blacklist.Add(entity);
            }
        }

        protected override void PackResponseBody(IByteStreamSerializer writer)
        {
            // No empty-list fallback is applied here, so Blacklist must be non-null when packing.
            writer.Write((byte)Blacklist.Count);
            foreach (var entity in Blacklist)
                PacketUnity.Write(writer, entity);
        }
    }
}
