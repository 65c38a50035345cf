/*
 * Describes a boss's rewards: experience, player experience, game money, loot and an enhance
 * material, with every setter internal to this assembly.
 */
using System;
using System.Collections.Generic;
using System.Linq;

namespace Dalnolio.Daldedor.ServerClientShared.Definations
{
    public class BossInfo
    {
        public string Name { get; internal set; }
        public UInt32 Exp { get; internal set; }
        public UInt32 PlayerExp { get; internal set; }
        public UInt64 GameMoney { get; internal set; }

        /// <summary>
        /// Exposes LootItems as one comma-joined string; for example "a,,b" is split into ["a","b"]
        /// because empty entries are dropped, and reading it back gives "a,b".
        /// </summary>
        public string LootItemsStr
        {
            get { return LootItems == null ? null : string.Join(",", LootItems); }
            // Setting null throws, since Split is called on the value directly.
            internal set { LootItems = value.Split(new[] { ',' }, StringSplitOptions.RemoveEmptyEntries).ToList(); }
        }

        /// <summary>
        /// Marked NoXmlMapping; LootItemsStr reads and writes this same list.
        /// </summary>
        [NoXmlMapping]
        public List<string> LootItems { get; internal set; }

        public float LootRate { get; internal set; }
        public byte LootCount { get; internal set; }
        public string EnhanceMaterialId { get; internal set; }
        public int EnhanceMaterialCount { get; internal set; }
    }
}
