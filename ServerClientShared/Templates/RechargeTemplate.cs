using System.Collections.Generic;

using Dalnolio.Daldedor.ServerClientShared.Definations;

namespace Dalnolio.Daldedor.ServerClientShared.Templates
{
    /// <summary>
    /// The template of 充值
    /// </summary>
    [TemplateMappingOptions("Recharge")]
    public class RechargeTemplate : ITemplate
    {
        /// <summary>
        /// 必需属性
        /// </summary>
        public string Id { get;  internal set; }

        /// <summary>
        /// 元宝数量
        /// </summary>
        public int Count { get;  internal set; }

        /// <summary>
        /// 显示名
        /// </summary>
        public string Name { get;  internal set; }

        /// <summary>
        /// 联想商品ID
        /// </summary>
        public string LenovoCode { get;  internal set; }

        /// <summary>
        /// 酷派商品ID
        /// </summary>
        public string CoolpadCode { get;  internal set; }

        /// <summary>
        /// 爱贝商品ID
        /// </summary>
        public string AibeiCode { get;  internal set; }

        /// <summary>
        /// 所需金额
        /// </summary>
        public uint Amount { get; internal set; }

        /// <summary>
        /// 获得元宝总值
        /// </summary>
        public uint BaseRealMoneyCount { get;  internal set; }
    
        /// <summary>
        /// 首次赠送的元宝
        /// </summary>
        public uint FirstTimeRealMoneyGift { get;  internal set; }
    
        /// <summary>
        /// 非首次赠送的元宝
        /// </summary>
        public uint NormalRealMoneyGift { get;  internal set; }

        /// <summary>
        /// 充值分类
        /// </summary>
        public OrderType Kind { get;  internal set; }

        /// <summary>
        /// 月卡等每日领取天数
        /// </summary>
        public uint DailyRealMoneyGiftDays { get;  internal set; }

        /// <summary>
        /// 月卡每天领取元宝
        /// </summary>
        public uint DailyRealMoneyGiftCount { get;  internal set; }

        /// <summary>
        /// 月卡每日赠送物品列表
        /// 用字符串表示
        /// </summary>
        public string DailyItemGiftStr
        {
            // Reading joins the parsed list back with commas, so empty entries dropped on write do
            // not return. Before any value is assigned the list is null and this getter returns
            // null rather than an empty string.
            get { return DailyItemGifts == null ? null : string.Join(",", DailyItemGifts); }
            internal set
            {
                // Each assignment replaces the whole list instead of appending, so setting the
                // string twice keeps only the second value.
                DailyItemGifts = new List<string>();
                // RemoveEmptyEntries drops blanks, so "a,,b," gives two items and an empty string
                // gives an empty list. Entries are not trimmed, so "a, b" keeps the leading space
                // on " b".
                DailyItemGifts.AddRange(value.Split(new[] { ',' }, System.StringSplitOptions.RemoveEmptyEntries));
            }
        }

        /// <summary>
        /// 月卡每日领取物品
        /// </summary>
        [NoXmlMapping]
        public List<string> DailyItemGifts { get; private set; }

        /// <summary>
        /// 额外训练师经验获得
        /// </summary>
        public float ExtraExpRate { get; internal set; }

        /// <summary>
        ///  非帮派成长基金获得红包类型
        /// </summary>
        public RedEnvelopeTriggers RedEnvelopeType { get; internal set; }

        /// <summary>
        ///  帮派成长基金获得红包类型
        /// </summary>
        public RedEnvelopeTriggers GuildRedEnvelopeType { get; internal set; }
    }
}
