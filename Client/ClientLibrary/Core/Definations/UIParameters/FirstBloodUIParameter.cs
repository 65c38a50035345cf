using System.Collections.Generic;

namespace Dalnolio.Daldedor.ClientLibrary.Core.Definations.UIParameters
{
    /// <summary>
    /// The awards the award screen lists, and where it was opened from.
    /// </summary>
    public class FirstBloodUIParameter : IUIParameter
    {
        public enum EntryType
        {
            Outside,
            AfterFightWindow,
            SeaWarAward
        }

        public FirstBloodUIParameter()
        {
            Items = new Dictionary<string, int>();
        }

        public EntryType ShowEntryType { get; set; }

        public ulong GameMoney { get; set; }

        public uint RealMoney { get; set; }

        public uint AddExp { get; set; }

        /// <summary>
        /// Item template id and count.
        /// </summary>
        public Dictionary<string, int> Items { get; set; }

        public uint Emblems { get; set; }

        public uint WinPoint { get; set; }

        public bool IsLose { get; set; }
    }
}
