/*
 * Carries the reply to the forge equipment template command: a template id, then two attribute
 * dictionaries, each sent as a one-byte count followed by its entries. PackResponseBody and
 * UnpackResponseBody must keep the same field order, because each side reads back exactly what the
 * other wrote. Dictionary keys are not sent; the reader rebuilds them from each attribute's Type
 * or TemplateId.
 */
namespace Dalnolio.Daldedor.ServerClientShared.Net.Response
{
    using System;
    using System.Collections.Generic;

    using Dalnolio.Daldedor.ServerClientShared.Definations;
    using Dalnolio.Daldedor.ServerClientShared.Entities.Entity;

    [ResponseBodyFor(CommandCodes.CGetForgePlayerEquipmentTemplate)]
    public class GetForgePlayerEquipmentTemplateResponse : ResponseBodyBase
    {
        /// <summary>
        /// Both dictionaries are created here, so UnpackResponseBody adds into them instead of
        /// replacing them.
        /// </summary>
        public GetForgePlayerEquipmentTemplateResponse()
        {
            this.RandomAttributes = new Dictionary<FightAttributeTypes, PlayerEquipmentAttribute>();
            this.RelicAttributes = new Dictionary<string, RelicAttribute>();
        }

        public string EquipmentTemplateId { get; set; }

        public Dictionary<FightAttributeTypes, PlayerEquipmentAttribute> RandomAttributes { get; set; }

        public Dictionary<string, RelicAttribute> RelicAttributes { get; set; }

        protected override void UnpackResponseBody(IByteStreamSerializer reader)
        {
            this.EquipmentTemplateId = reader.ReadString();

            var count = reader.ReadByte();
            for (int i = 0; i < count; i++)
            {
                var attribute = PacketUnity.ReadPlayerEquipmentAttribute(reader);
                // Keyed by the attribute's own Type; Dictionary.Add throws if two attributes read
                // in have the same Type.
                this.RandomAttributes.Add(attribute.Type, attribute);
            }

            count = reader.ReadByte();
            for (int i = 0; i < count; i++)
            {
                var attribute = PacketUnity.ReadRelicAttribute(reader);
                this.RelicAttributes.Add(attribute.TemplateId, attribute);
            }
        }

        protected override void PackResponseBody(IByteStreamSerializer writer)
        {
            writer.Write(this.EquipmentTemplateId);

            // Only the values are written, so each key must equal its value's Type (or TemplateId
            // below) to come back the same after a round trip.
            writer.Write((byte)this.RandomAttributes.Count);
            foreach (var attribute in this.RandomAttributes.Values)
            {
                PacketUnity.Write(writer, attribute);
            }

            writer.Write((byte)this.RelicAttributes.Count);
            foreach (var attribute in this.RelicAttributes.Values)
            {
                PacketUnity.Write(writer, attribute);
            }
        }
    }
}
