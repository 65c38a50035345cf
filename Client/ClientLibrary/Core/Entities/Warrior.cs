/*
 * Holds the local player's own war data on the client. The constructor is private, so a Warrior is
 * built only through CreateFromServer, which takes each value from a server WarriorEntity. After
 * that the values can be set freely, and every assignment to RemainFightWithEnemyCount reports the
 * change to the GameManager's country-war logic.
 */
namespace Dalnolio.Daldedor.ClientLibrary.Core.Entities
{
    using System;
    using System.Collections.Generic;

    using Dalnolio.Daldedor.ClientLibrary.Core.Managers;
    using Dalnolio.Daldedor.ServerClientShared.Definations;
    using Dalnolio.Daldedor.ServerClientShared.Entities;
    using Dalnolio.Daldedor.ServerClientShared.Entities.Entity;

    /// <summary>
    /// 压字玩家自己的战争资料
    /// </summary>
    public class Warrior : IEntity, IWarriorEntity
    {
        /// <summary>
        /// Backing field for RemainFightWithEnemyCount, kept separate so the setter can add its
        /// notification; as a byte it holds 0 to 255.
        /// </summary>
        private byte _remainFightWithEnemyCount;

        private Warrior()
        {
        }

        public bool IsClientEntity
        {
            get
            {
                return true;
            }
        }

        public byte RemainFightWithEnemyCount
        {
            get
            {
                return this._remainFightWithEnemyCount;
            }

            set
            {
                // Stored before notifying, so a handler that reads RemainFightWithEnemyCount
                // already sees the new value.
                this._remainFightWithEnemyCount = value;
                GameManager.Instance.CountryWarLogic.OnMyWarriorInfoRemainFightWithEnemyCountChanged();
            }
        }

        public byte RemainFightWithMonsterCount { get; set; }

        public ForceType ForceType { get; set; }

        public int WarPoint { get; set; }

        public List<int> VoteHistory { get; set; }

        public Dictionary<int, Dictionary<FightAwardConditionType, int>> FightAwardConditions { get; set; }

        public DateTime LastRecoverFightWithEnemyTime { get; set; }

        public DateTime LastRecoverFightWithMonsterTime { get; set; }

        public int GetFightAwardConditionCount(int zoneId, FightAwardConditionType fightAwardConditionType)
        {
            // FightAwardConditions must be set before this call. A missing zone or condition type
            // yields 0: if zone 3 maps type A to 2, the result is 2 for zone 3 and type A, and 0
            // for any other pair.
            if (this.FightAwardConditions.ContainsKey(zoneId))
            {
                var dic = this.FightAwardConditions[zoneId];
                if (dic.ContainsKey(fightAwardConditionType))
                    return dic[fightAwardConditionType];
            }

            return 0;
        }

        public static Warrior CreateFromServer(WarriorEntity data)
        {
            // The initializer goes through the property setter, so creating a Warrior already
            // sends the change notification and needs GameManager.Instance to be usable.
            var warrior = new Warrior
                {
                    RemainFightWithEnemyCount = data.RemainFightWithEnemyCount,
                    RemainFightWithMonsterCount = data.RemainFightWithMonsterCount,
                    ForceType = data.ForceType,
                    WarPoint = data.WarPoint,
                    VoteHistory = data.VoteHistory,
                    FightAwardConditions = data.FightAwardConditions,
                    LastRecoverFightWithEnemyTime = data.LastRecoverFightWithEnemyTime,
                    LastRecoverFightWithMonsterTime = data.LastRecoverFightWithMonsterTime,
                };
            return warrior;
        }
    }
}
