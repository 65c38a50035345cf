/*
 * Award entry made of a probability, a byte count and a list of item ids taken from a
 * comma-separated string.
 */
using System.Collections.Generic;

namespace Dalnolio.Daldedor.ServerClientShared.Definations
{
    public class PassDestinyTowerAward
    {
        /// <summary>
        /// 获得宝箱的概率
        /// </summary>
        public float Probability { get; set; }

        /// <summary>
        /// 宝箱数量
        /// </summary>
        public byte Count { get; set; }

        /// <summary>
        /// Can only be written, and reading throws. Each write replaces Items with the non-empty
        /// comma parts, so "x,,y," gives two entries. Items stays null until this runs.
        /// </summary>
        public string ItemsStr
        {
            get { throw new System.NotImplementedException(); }
            internal set { Items = new List<string>(); Items.AddRange(value.Split(new string[] { "," }, System.StringSplitOptions.RemoveEmptyEntries)); }
        }

        [NoXmlMapping]
        public List<string> Items { get; internal set; }
    }
}
