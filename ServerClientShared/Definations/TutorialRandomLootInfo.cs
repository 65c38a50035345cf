/*
 * Holds a count and a list of loot ids, where the list is filled by assigning a comma-separated
 * string to the write-only LootStr.
 */
using System;
using System.Collections.Generic;

namespace Dalnolio.Daldedor.ServerClientShared.Definations
{
    [Serializable]
    public class TutorialRandomLootInfo
    {
        private int _count;
        private List<string> _lootIds;

        public string LootStr 
        {
            set
            {
                // Empty pieces are dropped, so "a,,b," gives [a, b]; assigning null throws because
                // Split is called on the value, and each assignment replaces the whole list.
                LootIds = new List<string>(value.Split(new string[] { "," }, System.StringSplitOptions.RemoveEmptyEntries));
            }
        }

        public int Count 
        {
            get { return _count; }
            internal set { _count = value; }
        }

        [NoXmlMapping]
        public List<string> LootIds
        {
            get { return _lootIds; }
            internal set { _lootIds = value; }
        }
    }
}
