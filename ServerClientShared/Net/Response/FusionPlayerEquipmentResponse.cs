/*
 * Carries a fusion result: a 32-bit fusion point total, then a one-byte count and that many player
 * equipment entities. Each entity is encoded by PacketUnity. Pack and Unpack walk the same field
 * order, and that order is the whole wire format.
 */
using System;
using System.Collections.Generic;
using Dalnolio.Daldedor.ServerClientShared.Entities.Entity;

namespace Dalnolio.Daldedor.ServerClientShared.Net.Response
{
    [ResponseBodyFor(CommandCodes.CFusionPlayerEquipment)]
    public class FusionPlayerEquipmentResponse : ResponseBodyBase
    {
        public FusionPlayerEquipmentResponse()
        {
            Equipments = new List<PlayerEquipmentEntity>();
        }
        public UInt32 FusionPoint { get; set; }
        public List<PlayerEquipmentEntity> Equipments { get; set; }

        protected override void UnpackResponseBody(IByteStreamSerializer reader)
        {
            FusionPoint = reader.ReadUInt32();
            // Unpack appends to the list built in the constructor, so it expects a fresh instance.
            // A count of zero leaves the list empty.
            var count = reader.ReadByte();
            for (var i = 0; i < count; i++)
            {
                Equipments.Add(PacketUnity.ReadPlayerEquipmentEntity(reader));
            }
        }

        protected override void PackResponseBody(IByteStreamSerializer writer)
        {
            writer.Write(FusionPoint);
            writer.Write((byte)Equipments.Count);
            foreach (var equipment in Equipments)
            {
                PacketUnity.Write(writer, equipment);
            }
        }
    }
}
