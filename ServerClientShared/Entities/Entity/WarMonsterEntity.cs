/*
 * Server-side state of a monster found during a war: its template, the zone and time it was found,
 * its HP, its event log, whether help was asked from the guild and from the force, and a damage
 * total per Guid. CreateForNet is the only factory, and it returns the monster with empty event
 * and damage collections.
 */
using System;
using System.Collections.Generic;
using Dalnolio.Daldedor.ServerClientShared.Definations;

namespace Dalnolio.Daldedor.ServerClientShared.Entities.Entity
{
    public class WarMonsterEntity : IWarMonsterEntity
    {
        private WarMonsterEntity()
        {
            MonsterEvents = new List<WarMonsterEventInfo>();
            DamageList = new Dictionary<Guid, int>();
        }

        public Guid Id { get; set; }

        public string TemplateId { get; set; }

        public int FindZoneId { get; set; }

        public ulong HP { get; set; }

        public List<WarMonsterEventInfo> MonsterEvents { get; set; }

        public DateTime FindMonsterTime { get; set; }

        public bool HasAskGuildForHelp { get; set; }

        public bool HasAskForceForHelp { get; set; }

        public Dictionary<Guid, int> DamageList { get; set; }

        public bool IsClientEntity
        {
            get { return false; }
        }

        public static WarMonsterEntity CreateForNet()
        {
            return new WarMonsterEntity();
        }
    }
}
