namespace Dalnolio.Daldedor.ServerClientShared.Templates
{
    #region Using references

    using System;
    using System.Collections.Generic;

    using Dalnolio.Daldedor.ServerClientShared.Definations;

    #endregion
    /// <summary>
    /// Wonder-trade pool for one rarity, mapped from "DaldedorWonderTrade".
    /// </summary>
    [TemplateMappingOptions("DaldedorWonderTrade")]
    public class DaldedorWonderTradeTemplate : ITemplate
    {
        public string Id { get; internal set; }
        public byte Rarity { get; internal set; }
        public string TradeDaldedorsStr
        {
            // Each assignment replaces the list, and empty entries are dropped, so "a,,b," gives
            // ["a","b"]; a null value throws from Split.
            internal set
            {
                TradeDaldedors = new List<string>();
                TradeDaldedors.AddRange(value.Split(new[] {","}, StringSplitOptions.RemoveEmptyEntries));
            }
            // Joins with commas, so the value can be set back from it; an id containing a comma
            // would split in two.
            get { return TradeDaldedors == null ? null : string.Join(",", TradeDaldedors); }
        }
        /// <summary>
        /// Excluded from mapping; it is filled only through TradeDaldedorsStr.
        /// </summary>
        [NoXmlMapping]
        public List<string> TradeDaldedors { get; set; }
    }
}
