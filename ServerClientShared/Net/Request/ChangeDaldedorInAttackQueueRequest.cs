/*
 * Body for CChangeDaldedorInAttackQueue: one slot byte, then the daldedor's Guid, packed and
 * unpacked in that order.
 */
using System;
using Dalnolio.Daldedor.ServerClientShared.Definations;

namespace Dalnolio.Daldedor.ServerClientShared.Net.Request
{
    /// <summary>
    /// A team slot and the daldedor to put into it.
    /// </summary>
    [RequestBodyFor(CommandCodes.CChangeDaldedorInAttackQueue)]
    public class ChangeDaldedorInAttackQueueRequest : PacketBodyBase
    {
        public ChangeDaldedorInAttackQueueRequest()
        {
        }

        /// <summary>
        /// One byte, so a slot is 0 to 255; this class does not compare it with the size of any
        /// team.
        /// </summary>
        public byte Slot { get; set; }

        public Guid DaldedorId { get; set; }

        protected override void UnpackBody(IByteStreamSerializer reader)
        {
            this.Slot = reader.ReadByte();
            this.DaldedorId = reader.ReadGuid();
        }

        protected override void PackBody(IByteStreamSerializer writer)
        {
            writer.Write(this.Slot);
            writer.Write(this.DaldedorId);
        }
    }
}
