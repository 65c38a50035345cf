/*
 * Packs an enemy Guid and then a 4-byte zone id for CAttackEnemy, and UnpackBody reads them back
 * in that same order.
 */
using System;
using Dalnolio.Daldedor.ServerClientShared.Definations;

namespace Dalnolio.Daldedor.ServerClientShared.Net.Request
{
    [RequestBodyFor(CommandCodes.CAttackEnemy)]
    public class AttackEnemyRequest : PacketBodyBase
    {
        public AttackEnemyRequest()
        {
        }

        public Guid EnemyId { get; set; }
        public int ZoneId { get; set; }

        protected override void UnpackBody(IByteStreamSerializer reader)
        {
            // Guid first, then the zone id; swapping the two would misread both fields.
            this.EnemyId = reader.ReadGuid();
            this.ZoneId = reader.ReadInt32();
        }

        protected override void PackBody(IByteStreamSerializer writer)
        {
            writer.Write(this.EnemyId);
            writer.Write(this.ZoneId);
        }
    }
}
