/*
 * Carries a list of fight Daldedor entities as a one-byte count followed by each entity, written
 * and read through the shared PacketUnity helpers. Pack treats a null list as empty and sends a
 * zero count. Unpack always starts from a fresh list, discarding whatever the instance held
 * before.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Dalnolio.Daldedor.ServerClientShared.Entities;
using Dalnolio.Daldedor.ServerClientShared.Entities.Entity;
using Dalnolio.Daldedor.ServerClientShared.Definations;

namespace Dalnolio.Daldedor.ServerClientShared.Net.Response
{
    [ResponseBodyFor(CommandCodes.CViewDaldedors)]
    public class ViewDaldedorsResponse : ResponseBodyBase
    {
        public ViewDaldedorsResponse()
            : base()
        {
        }

        public List<DaldedorEntity> FightDaldedors { get; set; }        

        #region IByteStreamSerializable 成員

        protected override void UnpackResponseBody(IByteStreamSerializer reader)
        {
            this.FightDaldedors = new List<DaldedorEntity>();

            // One-byte count: FightDaldedors may hold 0 to 255 entries when packed.
            byte daldedorCount = reader.ReadByte();            
            for (int i = 0; i < daldedorCount;i++ )
            {
                FightDaldedors.Add(PacketUnity.ReadDaldedorEntity(reader));
            }
        }

        protected override void PackResponseBody(IByteStreamSerializer writer)
        {
            // Substituting an empty list keeps the count write from failing on null and leaves the
            // property non-null after packing.
            this.FightDaldedors = this.FightDaldedors ?? new List<DaldedorEntity>();
            writer.Write((byte)this.FightDaldedors.Count);
            foreach (var petkemon in FightDaldedors)
            {
                PacketUnity.Write(writer, petkemon);
            }
        }
        #endregion
    }
}
