using System.Collections.Generic;
using Dalnolio.Daldedor.ServerClientShared.Definations;

namespace Dalnolio.Daldedor.ServerClientShared.Templates
{
    /// <summary>
    /// 友谊树种类
    /// </summary>
    [TemplateMappingOptions("FriendTree")]
    public class FriendTreeTemplate : ITemplate
    {
        /// <summary>
        /// ID
        /// </summary>
        public string Id { get; internal set; }

        /// <summary>
        /// 名称
        /// </summary>
        public string Name { get; internal set; }

        /// <summary>
        /// 玩家等级上限
        /// </summary>
        public byte PlayerLevelUpperLimit { get; internal set; }

        /// <summary>
        /// 图片
        /// </summary>
        public string Picture { get; internal set; }

        /// <summary>
        /// 树成长时间 单位 : 小时
        /// </summary>
        public short GrowthTime { get; internal set; }

        /// <summary>
        /// 浇水次数
        /// </summary>
        public byte WaterCount { get; internal set; }

        /// <summary>
        /// 每次浇水后增加掉落概率
        /// </summary>
        public byte WaterIncreaseBerryCount { get; internal set; }

        /// <summary>
        /// 天然掉落概率 
        /// </summary>
        public byte BaseBerryCount { get; internal set; }

        /// <summary>
        /// 掉落游戏币上限
        /// </summary>
        public int GameMoneyUpperLimit { get; internal set; }

        /// <summary>
        /// 掉落游戏币下限
        /// </summary>
        public int GameMoneyLowerLimit { get; internal set; }

        /// <summary>
        /// 可掉落道具
        /// </summary>
        [NoXmlMapping]
        public List<string> BerryList
        {
            // Returns the live list, so changes made by a caller show up in BerryListStr as well.
            get { return _berryList; }
        }

        /// <summary>
        /// 可掉落道具 (字符串)
        /// </summary>
        public string BerryListStr
        {
            // Rebuilds the comma text from the list, for example "a,b" for the items a and b.
            get { return string.Join(",", _berryList.ToArray()); }
            // Appends instead of replacing, so setting the value twice keeps the first items and
            // adds duplicates. Empty pieces are dropped: "a,,b," yields a and b. A null value
            // throws.
            set { _berryList.AddRange(value.Split(new string[] { "," }, System.StringSplitOptions.RemoveEmptyEntries)); }
        }

        /// <summary>
        /// 掉落几率
        /// </summary>
        public float BerryLootRate { get; internal set; }

        /// <summary>
        /// Created along with the object so that BerryList and BerryListStr never see null, even
        /// when the column is missing.
        /// </summary>
        private readonly List<string> _berryList = new List<string>();
    }
}
