/*
 * Carries a guild roster: the president's Guid, a list of VicePresisdentIds and a list of member
 * entities, each list sent as a one-byte count followed by its entries. Pack replaces null lists
 * with empty ones before writing, and unpack always builds new lists.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Dalnolio.Daldedor.ServerClientShared.Entities.Entity;

namespace Dalnolio.Daldedor.ServerClientShared.Net.Response
{
    [ResponseBodyFor(CommandCodes.CViewGuildMembers)]
    public class ViewGuildMembersResponse : ResponseBodyBase
    {
        public ViewGuildMembersResponse()
            : base()
        {
        }

        public Guid PresidentId { get; set; }
        public List<Guid> VicePresisdentIds { get; set; }
        public List<BasePlayerEntity> Memebers { get; set; }


        protected override void UnpackResponseBody(IByteStreamSerializer reader)
        {
            this.PresidentId = reader.ReadGuid();
            // The vice-president Guids come before the members, so the two counts are read in the
            // order pack writes them; swapping them would misread everything after.
            var vpCount = reader.ReadByte();
            this.VicePresisdentIds = new List<Guid>();
            for (int i = 0; i < vpCount; i++)
                VicePresisdentIds.Add(reader.ReadGuid());
            var mbCount = reader.ReadByte();
            this.Memebers = new List<BasePlayerEntity>();
            for (int i = 0; i < mbCount; i++)
                Memebers.Add(PacketUnity.ReadBasePlayerEntity(reader));
        }

        protected override void PackResponseBody(IByteStreamSerializer writer)
        {
            // The president Guid is always written, even when neither roster list is set.
            writer.Write(this.PresidentId);
            this.VicePresisdentIds = this.VicePresisdentIds ?? new List<Guid>();
            writer.Write((byte)this.VicePresisdentIds.Count);
            foreach (var guid in VicePresisdentIds)
                writer.Write(guid);
            this.Memebers = this.Memebers ?? new List<BasePlayerEntity>();
            writer.Write((byte)this.Memebers.Count);
            foreach (var member in this.Memebers)
                PacketUnity.Write(writer, member);
        }
    }
}
