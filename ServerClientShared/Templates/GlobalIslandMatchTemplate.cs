/*
 * Holds one island-match row whose nine streak columns each arrive as a comma-separated list of
 * bytes. Each column's setter parses its list and stores it in a dictionary keyed by WinType, and
 * GetRank reads it back. The string getters return empty strings, so the parsed lists can be
 * reached only through GetRank.
 */
using System.Collections.Generic;
using System.Linq;
using Dalnolio.Daldedor.ServerClientShared.Definations;

namespace Dalnolio.Daldedor.ServerClientShared.Templates
{
    [TemplateMappingOptions("GlobalIslandMatch")]
    public class GlobalIslandMatchTemplate : ITemplate
    {
        public string Id { get; internal set; }

        /// <summary>
		/// 顺序
		/// </summary>
        public byte SerialNumber { get; internal set; }

        /// <summary>
        /// 对战类型
        /// </summary>
		public DragType Type { get; internal set; }

        /// <summary>
        /// 使用玩家数据条件
        /// </summary>
        public int Lower { get; internal set; }

        /// <summary>
        /// 对10连胜
        /// </summary>
        public string Win10 { get { return string.Empty; } internal set { AddRankList(value.Split(new[] { ',' }, System.StringSplitOptions.RemoveEmptyEntries).Select(byte.Parse).ToList(), WinType.Win10); } }

        /// <summary>
        /// 对7连胜
        /// </summary>
        public string Win7 { get { return string.Empty; } internal set { AddRankList(value.Split(new[] { ',' }, System.StringSplitOptions.RemoveEmptyEntries).Select(byte.Parse).ToList(), WinType.Win7); } }

        /// <summary>
        /// 对5连胜
        /// </summary>
        public string Win5 { get { return string.Empty; } internal set { AddRankList(value.Split(new[] { ',' }, System.StringSplitOptions.RemoveEmptyEntries).Select(byte.Parse).ToList(), WinType.Win5); } }

        /// <summary>
        /// 对3连胜
        /// </summary>
        public string Win3 { get { return string.Empty; } internal set { AddRankList(value.Split(new[] { ',' }, System.StringSplitOptions.RemoveEmptyEntries).Select(byte.Parse).ToList(), WinType.Win3); } }

        /// <summary>
        /// 正常
        /// </summary>
        public string Normal { get { return string.Empty; } internal set { AddRankList(value.Split(new[] { ',' }, System.StringSplitOptions.RemoveEmptyEntries).Select(byte.Parse).ToList(), WinType.Normal); } }

        /// <summary>
        /// 对3连败
        /// </summary>
        public string Lose3 { get { return string.Empty; } internal set { AddRankList(value.Split(new[] { ',' }, System.StringSplitOptions.RemoveEmptyEntries).Select(byte.Parse).ToList(), WinType.Lose3); } }

        /// <summary>
        /// 对5连败
        /// </summary>
        public string Lose5 { get { return string.Empty; } internal set { AddRankList(value.Split(new[] { ',' }, System.StringSplitOptions.RemoveEmptyEntries).Select(byte.Parse).ToList(), WinType.Lose5); } }

        /// <summary>
        /// 对7连败
        /// </summary>
        public string Lose7 { get { return string.Empty; } internal set { AddRankList(value.Split(new[] { ',' }, System.StringSplitOptions.RemoveEmptyEntries).Select(byte.Parse).ToList(), WinType.Lose7); } }

        /// <summary>
        /// 对10连败
        /// </summary>
        public string Lose10 { get { return string.Empty; } internal set { AddRankList(value.Split(new[] { ',' }, System.StringSplitOptions.RemoveEmptyEntries).Select(byte.Parse).ToList(), WinType.Lose10); } }

        /// <summary>
        /// 各连胜/连败类型对应的排名
        /// </summary>
        private readonly Dictionary<WinType, List<byte>> _matchByWinType = new Dictionary<WinType, List<byte>>();

        /// <summary>
        /// Each streak setter calls this after splitting on commas, dropping empty entries and
        /// parsing each piece with byte.Parse. For example, a Win5 value of "3,1,,2" yields [3, 1,
        /// 2] in that order, while a piece that is not a number or is above 255 throws before this
        /// method is reached.
        /// </summary>
        private void AddRankList(List<byte> backupRanks, WinType type)
        {
            // The indexer replaces any list already stored for the type instead of throwing, so if
            // a column is assigned twice, only the last value counts.
            _matchByWinType[type] = backupRanks;
        }

        /// <summary>
        /// Throws KeyNotFoundException for any WinType whose column was never set. The stored list
        /// itself is returned, so a caller that changes it changes this template's data.
        /// </summary>
        public List<byte> GetRank(WinType type)
        {
            return _matchByWinType[type];
        }
    }
}
