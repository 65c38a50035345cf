using System.Collections.Generic;
using System.Linq;
using Dalnolio.Daldedor.ServerClientShared.Definations;

namespace Dalnolio.Daldedor.ServerClientShared.Templates
{
    /// <summary>
    /// ItemStr only writes ItemList and always reads back as empty; the list is the value to read.
    /// </summary>
    [TemplateMappingOptions("GlobalIsland")]
    public class GlobalIslandTemplate : ITemplate
    {
        /// <summary>
        /// ItemList and IslandBosses stay null until their columns are assigned, so code that reads
        /// them must handle a record where those columns are missing.
        /// </summary>
        public string Id { get; internal set; }

        /// <summary>
		/// 海域类型
		/// </summary>
        public string Type { get; internal set; }

        /// <summary>
        /// 顺序，该值越小，越先出现
        /// </summary>
        public byte SerialNum { get; internal set; }

        /// <summary>
        /// daldedor的稀有度
        /// </summary>
        public byte Rarity { get; internal set; }

        /// <summary>
        /// daldedor的初始等级
        /// </summary>
        public byte Level { get; internal set; }

        /// <summary>
        /// 权重
        /// </summary>
        public byte Weight { get; internal set; }

        /// <summary>
        /// 初始积分
        /// </summary>
        public int InitPoint { get; internal set; }

        /// <summary>
        /// 每次 步进的基础值
        /// </summary>
        public byte BaseStep { get; internal set; }

        /// <summary>
        /// 每分钟 的加速步进
        /// </summary>
        public byte AccelerateStep { get; internal set; }

        /// <summary>
        /// 多少分钟后开始加速
        /// </summary>
        public int AccelerateTimeInminute { get; internal set; }

        /// <summary>
        /// 道具生效时间 
        /// </summary>
        public int EffectTimeInminute { get; internal set; }

        /// <summary>
        /// 线下道具ID
        /// </summary>
        public string DaldedorItemId { get; internal set; }

        /// <summary>
        /// 线下道具数量
        /// </summary>
        public byte DaldedorItemCount { get; internal set; }

        /// <summary>
        /// 线上道具ID
        /// </summary>
        public string ItemId { get; internal set; }

        /// <summary>
        /// 线上道具数量
        /// </summary>
        public byte ItemCount { get; internal set; }

        /// <summary>
        /// 奖励经验 
        /// </summary>
        public uint AddExp { get; internal set; }

        /// <summary>
        /// 道具使用所需积分
        /// </summary>
        public int ItemNeedPoint { get; internal set; }

        /// <summary>
        /// 地图上出现的道具
        /// </summary>
        public string ItemStr { get { return string.Empty; } internal set { ItemList = value.Split(new[] { ',' }, System.StringSplitOptions.RemoveEmptyEntries).ToList(); } }

        /// <summary>
        /// boss列表
        /// </summary>
        public List<IslandBoss> IslandBosses { get; internal set; }

        /// <summary>
        /// 地图上出现的道具
        /// </summary>
        [NoXmlMapping]
        public List<string> ItemList { get; internal set; }
    }
}
