/*
 * Server-side war state of one player: the force joined, war points, remaining fights against
 * enemies and monsters with the times those counts last recovered, the zones voted for, and nested
 * per-key award condition counters. CreateForNet is the only way to build it, and it starts with
 * empty vote and award collections.
 */
using System;
using System.Collections.Generic;
using Dalnolio.Daldedor.ServerClientShared.Definations;

namespace Dalnolio.Daldedor.ServerClientShared.Entities.Entity
{
    public class WarriorEntity : IWarriorEntity
    {
        private WarriorEntity()
        {
            VoteHistory = new List<Int32>();
            FightAwardConditions = new Dictionary<int, Dictionary<FightAwardConditionType, int>>();
        }

        /// <summary>
        /// Both remaining fight counters are bytes, so each stays within 0 to 255.
        /// </summary>
        public byte RemainFightWithEnemyCount { get; set; }

        public byte RemainFightWithMonsterCount { get; set; }

        public ForceType ForceType { get; set; }

        public int WarPoint { get; set; }

        public List<int> VoteHistory { get; set; }

        public Dictionary<int, Dictionary<FightAwardConditionType, int>> FightAwardConditions { get; set; }

        public DateTime LastRecoverFightWithEnemyTime { get; set; }

        public DateTime LastRecoverFightWithMonsterTime { get; set; }

        public Boolean IsClientEntity
        {
            get { return false; }
        }

        public static WarriorEntity CreateForNet()
        {
            return new WarriorEntity();
        }
    }
}
