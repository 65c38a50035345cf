/*
 * Carries a viewed player's fight Daldedor entities, equipped equipment keyed by part, and an
 * attribute block, in that fixed order. The constructor creates both collections, unpack appends
 * into them, and pack writes them without null fallbacks, so both must stay non-null. The
 * attribute is the only field that pack replaces when it is null.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Dalnolio.Daldedor.ServerClientShared.Entities.Entity;
using Dalnolio.Daldedor.ServerClientShared.Entities;
using Dalnolio.Daldedor.ServerClientShared.Definations;

namespace Dalnolio.Daldedor.ServerClientShared.Net.Response
{
    [ResponseBodyFor(CommandCodes.CViewPlayer)]
    public class ViewPlayerResponse : ResponseBodyBase
    {
        public ViewPlayerResponse()
            : base()
        {
            FightDaldedorEntities = new List<DaldedorEntity>();
            EquippedEquipmentEntities = new Dictionary<PlayerEquipmentPart, PlayerEquipmentEntity>();
        }

        public List<DaldedorEntity> FightDaldedorEntities { get; set; }
        public Dictionary<PlayerEquipmentPart, PlayerEquipmentEntity> EquippedEquipmentEntities { get; set; }
        public DaldedorAttribute PlayerAttribute { get; set; }

        protected override void UnpackResponseBody(IByteStreamSerializer reader)
        {
            // Entries are appended to the list the constructor made, so unpacking twice into one
            // instance accumulates entries.
            byte daldedorCount = reader.ReadByte();
            for (int i = 0; i < daldedorCount; i++)
            {
                FightDaldedorEntities.Add(PacketUnity.ReadDaldedorEntity(reader));
            }

            byte playerEquipmentCount = reader.ReadByte();
            for (int i = 0; i < playerEquipmentCount; i++)
            {
                // Each equipment key is read as one byte and cast to PlayerEquipmentPart, so pack
                // must emit the key in that one-byte form; a repeated part makes Add throw.
                EquippedEquipmentEntities.Add((PlayerEquipmentPart)reader.ReadByte(), PacketUnity.ReadPlayerEquipmentEntity(reader));
            }

            // The attribute follows both collections and is always present; pack writes a new
            // DaldedorAttribute when it is null.
            PlayerAttribute = PacketUnity.ReadDaldedorAttribute(reader);
        }

        protected override void PackResponseBody(IByteStreamSerializer writer)
        {
            // Counts are sent as one byte, so each collection needs at most 255 entries to be read
            // back in full.
            writer.Write((byte)this.FightDaldedorEntities.Count);
            foreach (var petkemon in FightDaldedorEntities)
            {
                PacketUnity.Write(writer, petkemon);
            }

            writer.Write((byte)this.EquippedEquipmentEntities.Count);
            foreach (var playerEquip in EquippedEquipmentEntities)
            {
                writer.Write(playerEquip.Key);
                PacketUnity.Write(writer, playerEquip.Value);
            }

            this.PlayerAttribute = this.PlayerAttribute ?? new DaldedorAttribute();
            PacketUnity.Write(writer, PlayerAttribute);
        }
    }
}
