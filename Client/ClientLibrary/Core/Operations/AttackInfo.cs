/*
 * Bundles the details of one attack (its action type, the attacker's id, a damage amount and a
 * monster), all set by the constructor, though every property stays publicly writable afterwards.
 */
using System;
using Dalnolio.Daldedor.ClientDefinations.Enums;
using Dalnolio.Daldedor.ClientTemplates;

namespace Dalnolio.Daldedor.ClientLibrary.Core.Operations
{
    public class AttackInfo
    {
        public AttackInfo(AttackActionType actionType, Guid attackId, long damage, MonsterInfo monster)
        {
            this.EnmActionType = actionType;
            this.AttackerId = attackId;
            this.Damage = damage;
            // Stores a new MonsterInfo built from the passed monster rather than the passed
            // reference itself.
            this.Monster = new MonsterInfo(monster);
        }
        public AttackActionType EnmActionType { get; set; }
        public Guid AttackerId { get; set; }

        public long Damage { get; set; }
        public MonsterInfo Monster { get; set; }
    }
}
