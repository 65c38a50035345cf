/*
 * Describes a box mapped under TreasureBox: its real money and item cost, how many loots it gives,
 * and the ids in its loot pool. The pool arrives as one comma-separated string and is split into
 * LootItems.
 */
using System;
using System.Collections.Generic;
using Dalnolio.Daldedor.ServerClientShared.Definations;

namespace Dalnolio.Daldedor.ServerClientShared.Templates
{
    [TemplateMappingOptions("TreasureBox")]
    public class TreasureBoxTemplate : ITemplate
    {
        public String Id { get; internal set; }

        public String Name { get; internal set; }

        public string TreasureBoxId { get; internal set; }

        public Int32 RequireRealMoney { get; internal set; }

        public String RequireItem { get; internal set; }

        public Byte LootCount { get; internal set; }

        public String LootItemsStr
        {
            // Reading this property always throws, so readers use LootItems instead.
            get { throw new NotImplementedException(); }
            internal set
            {
                // Each assignment replaces the whole list. Empty pieces are dropped, so "a,,b"
                // gives [a, b].
                LootItems = new List<String>();
                LootItems.AddRange(value.Split(new []{","}, StringSplitOptions.RemoveEmptyEntries));
            }
        }

        /// <summary>
        /// This list is filled by the LootItemsStr setter and stays null until it is assigned.
        /// </summary>
        [NoXmlMapping]
        public List<String> LootItems { get; internal set; }
    }
}
