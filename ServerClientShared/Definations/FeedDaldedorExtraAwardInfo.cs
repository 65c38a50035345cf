/*
 * Holds the extra award ids for feeding, exposed both as a list and as one comma-separated string.
 */
using System;
using System.Collections.Generic;

namespace Dalnolio.Daldedor.ServerClientShared.Definations
{
    [Serializable]
    public class FeedDaldedorExtraAwardInfo
    {
        /// <summary>
        /// Reading joins with commas; setting splits and drops empty entries, so ",x," becomes
        /// ["x"], and setting null throws.
        /// </summary>
        public string ExtraAwardStr
        {
            get { return ExtraAwardIds == null ? null : string.Join(",", ExtraAwardIds); }
            set { ExtraAwardIds = new List<string>(value.Split(new[] {','}, StringSplitOptions.RemoveEmptyEntries)); }
        }

        [NoXmlMapping]
        public List<string> ExtraAwardIds { get; set; }
    }
}
