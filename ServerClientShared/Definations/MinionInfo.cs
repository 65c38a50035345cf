/*
 * Describes a minion group: candidate minion ids, a count, lower and upper limits for level, each
 * stat and skill level, experience and money rewards, and loot settings. Values can be set only
 * inside the assembly, through internal setters. The comma-separated string properties can only be
 * written. Setting one fills its list, and the lists carry NoXmlMapping while the strings hold the
 * raw text. Callers read Minions and LootItems, because reading a string property throws.
 */
using System.Collections.Generic;

namespace Dalnolio.Daldedor.ServerClientShared.Definations
{
    public class MinionInfo
    {
        /// <summary>
        /// Setting this property replaces Minions with a new list of the non-empty comma-separated
        /// parts, so "a,,b," yields ["a", "b"]. A null value throws from Split. Reading the
        /// property always throws.
        /// </summary>
        public string MinionsStr
        {
            get { throw new System.NotImplementedException("使用属性Minions"); }
            internal set { Minions = new List<string>(); Minions.AddRange(value.Split(new string[] { "," }, System.StringSplitOptions.RemoveEmptyEntries)); }
        }

        /// <summary>
        /// Filled only through MinionsStr, so it stays null until that setter runs.
        /// </summary>
        [NoXmlMapping]
        public List<string> Minions { get; internal set; }

        public byte Count { get; internal set; }

        public byte LevelLowerLimit { get; internal set; }

        public byte LevelUpperLimit { get; internal set; }

        public uint HpLowerLimit { get; internal set; }

        public uint HpUpperLimit { get; internal set; }

        public uint AttackLowerLimit { get; internal set; }

        public uint AttackUpperLimit { get; internal set; }

        public uint DefenseLowerLimit { get; internal set; }

        public uint DefenseUpperLimit { get; internal set; }

        public uint SpAtkLowerLimit { get; internal set; }

        public uint SpAtkUpperLimit { get; internal set; }

        public uint SpDefLowerLimit { get; internal set; }

        public uint SpDefUpperLimit { get; internal set; }

        public uint SpeedLowerLimit { get; internal set; }

        public uint SpeedUpperLimit { get; internal set; }

        public byte SkillLevelLowerLimit { get; internal set; }

        public byte SkillLevelUpperLimit { get; internal set; }

        public uint Exp { get; internal set; }

        public uint PlayerExp { get; internal set; }

        public ulong GameMoney { get; internal set; }

        /// <summary>
        /// Works like MinionsStr: each write replaces LootItems with the non-empty comma parts, and
        /// each read throws.
        /// </summary>
        public string LootItemsStr
        {
            get { throw new System.NotImplementedException("使用属性LootItems"); }
            internal set { LootItems = new List<string>(); LootItems.AddRange(value.Split(new string[] { "," }, System.StringSplitOptions.RemoveEmptyEntries)); }
        }

        /// <summary>
        /// Stays null until LootItemsStr is assigned.
        /// </summary>
        [NoXmlMapping]
        public List<string> LootItems { get; internal set; }

        public float LootRate { get; internal set; }

        public byte LootCount { get; internal set; }
    }
}
