/*
 * Response body for forging player equipment. It extends the forge template response, so the base
 * class's fields come first on the wire, followed by a fusion point and the forged equipment
 * entity. Both overrides call the base method before handling their own fields, which keeps the
 * two layouts in step.
 */
namespace Dalnolio.Daldedor.ServerClientShared.Net.Response
{
    using ServerClientShared.Entities.Entity;

    [ResponseBodyFor(CommandCodes.CForgePlayerEquipment)]
    public class ForgePlayerEquipmentResponse : GetForgePlayerEquipmentTemplateResponse
    {
        private uint fusionPoint;
        private PlayerEquipmentEntity equipment;

        public ForgePlayerEquipmentResponse()
        {
        }

        public uint FusionPoint
        {
            get
            {
                return this.fusionPoint;
            }

            set
            {
                this.fusionPoint = value;
            }
        }

        public PlayerEquipmentEntity Equipment
        {
            get
            {
                return this.equipment;
            }

            set
            {
                this.equipment = value;
            }
        }

        protected override void UnpackResponseBody(IByteStreamSerializer reader)
        {
            // The base fields must be consumed first because PackResponseBody writes them first.
            base.UnpackResponseBody(reader);

            this.FusionPoint = reader.ReadUInt32();
            this.Equipment = PacketUnity.ReadPlayerEquipmentEntity(reader);
        }

        protected override void PackResponseBody(IByteStreamSerializer writer)
        {
            base.PackResponseBody(writer);
            writer.Write(this.FusionPoint);
            // A null equipment is replaced with an instance from
            // PlayerEquipmentEntity.CreateForNet, which stays assigned after packing.
            if (null == this.Equipment)
            {
                this.Equipment = PlayerEquipmentEntity.CreateForNet();
            }

            PacketUnity.Write(writer, this.Equipment);
        }
    }
}
