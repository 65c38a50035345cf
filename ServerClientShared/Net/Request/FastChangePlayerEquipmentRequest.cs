using System;
using System.Collections.Generic;
using Dalnolio.Daldedor.ServerClientShared.Definations;

namespace Dalnolio.Daldedor.ServerClientShared.Net.Request
{
    /// <summary>
    /// Several parts dressed at once: for each, the new equipment, the one it replaces (Guid.Empty
    /// for an empty part) and whether the jewels move over to the new one.
    /// </summary>
    [RequestBodyFor(CommandCodes.CFastChangePlayerEquipment)]
    public class FastChangePlayerEquipmentRequest : PacketBodyBase
    {
        public FastChangePlayerEquipmentRequest()
        {
            this.Changes = new List<FastChangePlayerEquipmentInfo<Guid>>();
        }

        public List<FastChangePlayerEquipmentInfo<Guid>> Changes { get; set; }

        protected override void UnpackBody(IByteStreamSerializer reader)
        {
            var count = reader.ReadByte();
            for (int i = 0; i < count; i++)
            {
                var newId = reader.ReadGuid();
                var oldId = reader.ReadGuid();
                this.Changes.Add(new FastChangePlayerEquipmentInfo<Guid>(newId, oldId, reader.ReadBoolean()));
            }
        }

        protected override void PackBody(IByteStreamSerializer writer)
        {
            writer.Write((byte)this.Changes.Count);
            foreach (var change in this.Changes)
            {
                writer.Write(change.NewPlayerEquipment);
                writer.Write(change.OldPlayerEquipment);
                writer.Write(change.IsSwapJewel);
            }
        }
    }
}
