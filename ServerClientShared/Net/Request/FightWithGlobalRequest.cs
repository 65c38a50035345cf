using System;
using System.Collections.Generic;
using Dalnolio.Daldedor.ServerClientShared.Definations;

namespace Dalnolio.Daldedor.ServerClientShared.Net.Request
{
    /// <summary>
    /// Robbing and occupying a global island send the same body; only the command differs.
    /// </summary>
    [RequestBodyFor(CommandCodes.CRobGlobalIsland, CommandCodes.CAttackGlobalIsland)]
    public class FightWithGlobalRequest : PacketBodyBase
    {
        public FightWithGlobalRequest()
        {
            this.DaldedorIds = new List<Guid>();
        }

        public byte MapNumber { get; set; }
        public List<Guid> DaldedorIds { get; set; }

        protected override void UnpackBody(IByteStreamSerializer reader)
        {
            this.MapNumber = reader.ReadByte();
            var count = reader.ReadByte();
            for (int i = 0; i < count; i++)
                this.DaldedorIds.Add(reader.ReadGuid());
        }

        protected override void PackBody(IByteStreamSerializer writer)
        {
            writer.Write(this.MapNumber);
            // The count is one byte, so at most 255 daldedor.
            writer.Write((byte)this.DaldedorIds.Count);
            foreach (var id in this.DaldedorIds)
                writer.Write(id);
        }
    }
}
