/*
 * Body for CAttackMonster: the monster's Guid followed by a one-flag brute-force choice, written
 * by PackBody and read back by UnpackBody in that order.
 */
using System;
using Dalnolio.Daldedor.ServerClientShared.Definations;

namespace Dalnolio.Daldedor.ServerClientShared.Net.Request
{
    [RequestBodyFor(CommandCodes.CAttackMonster)]
    public class AttackMonsterRequest : PacketBodyBase
    {
        public AttackMonsterRequest()
        {
        }

        public Guid MonsterId { get; set; }
        public bool IsBruteForceAttack { get; set; }

        protected override void UnpackBody(IByteStreamSerializer reader)
        {
            this.MonsterId = reader.ReadGuid();
            // The flag comes after the Guid, matching PackBody.
            this.IsBruteForceAttack = reader.ReadBoolean();
        }

        protected override void PackBody(IByteStreamSerializer writer)
        {
            writer.Write(this.MonsterId);
            writer.Write(this.IsBruteForceAttack);
        }
    }
}
