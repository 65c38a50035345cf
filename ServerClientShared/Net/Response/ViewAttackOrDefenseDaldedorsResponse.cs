/*
 * Carries a list of Daldedor entities for the attack-or-defense view, sent as a one-byte count
 * followed by each entity. Pack substitutes an empty list for null and so sends a zero count,
 * while unpack always replaces the list with a fresh one.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Dalnolio.Daldedor.ServerClientShared.Entities.Entity;
using Dalnolio.Daldedor.ServerClientShared.Entities;

namespace Dalnolio.Daldedor.ServerClientShared.Net.Response
{
    [ResponseBodyFor(CommandCodes.CViewAttackOrDefenseDaldedors)]
    public class ViewAttackOrDefenseDaldedorsResponse : ResponseBodyBase
    {
        public ViewAttackOrDefenseDaldedorsResponse() : base()
        {
            
        }

        public List<DaldedorEntity> Daldedors { get; set; }

        protected override void UnpackResponseBody(IByteStreamSerializer reader)
        {
            // Unpack replaces the list rather than appending to it, so reusing an instance drops
            // any earlier entries.
            this.Daldedors = new List<DaldedorEntity>();
            // This one-byte value is the number of entries, so a reply carries 0 to 255 Daldedor.
            var byteCount = reader.ReadByte();

            for (int i = 0; i < byteCount; i++) 
                this.Daldedors.Add(PacketUnity.ReadDaldedorEntity(reader));
        }

        protected override void PackResponseBody(IByteStreamSerializer writer)
        {
            this.Daldedors = this.Daldedors ?? new List<DaldedorEntity>();
            writer.Write((byte)this.Daldedors.Count);

            foreach(var daldedor in this.Daldedors)
                PacketUnity.Write(writer, daldedor);
        }
    }
}
