/*
 * Carries the body of an equip request: the part as one byte followed by the equipment's Guid.
 * UnpackBody reads them in the order PackBody writes them.
 */
using System;
using Dalnolio.Daldedor.ServerClientShared.Definations;

namespace Dalnolio.Daldedor.ServerClientShared.Net.Request
{
    /// <summary>
    /// The part to dress and the equipment of the bag to put on it.
    /// </summary>
    [RequestBodyFor(CommandCodes.CAddPlayerEquipment)]
    public class AddPlayerEquipmentRequest : PacketBodyBase
    {
        public AddPlayerEquipmentRequest()
        {
        }

        public PlayerEquipmentPart Part { get; set; }

        public Guid PlayerEquipmentId { get; set; }

        protected override void UnpackBody(IByteStreamSerializer reader)
        {
            // Part is cast to and from a byte, so its enum values must fit 0 to 255; an unknown
            // byte still casts without error.
            this.Part = (PlayerEquipmentPart)reader.ReadByte();
            this.PlayerEquipmentId = reader.ReadGuid();
        }

        protected override void PackBody(IByteStreamSerializer writer)
        {
            writer.Write((byte)this.Part);
            writer.Write(this.PlayerEquipmentId);
        }
    }
}
