using Dalnolio.Daldedor.ServerClientShared.Definations;

namespace Dalnolio.Daldedor.ServerClientShared.Templates
{
    /// <summary>
    /// 用元宝刷新的物品
    /// </summary>
    [TemplateMappingOptions("RefreshByRealMoney")]
    public class RefreshByRealMoneyTemplate : ITemplate
    {
        /// <summary>
        /// 必需属性
        /// </summary>
        public string Id { get;  internal set; }

        /// <summary>
        /// 使用此物品刷到的上限
        /// </summary>
        public uint EffortUpperLimit { get;  internal set; }

        /// <summary>
        /// 每次使用此物品变化的浮动范围下限(在默认值基础上增加或者减少的范围)
        /// </summary>
        public int ChangeLowerLimit { get;  internal set; }

        /// <summary>
        /// 每次使用此物品变化的浮动范围上限(在默认值基础上增加或者减少的范围)
        /// </summary>
        public int ChangeUpperLimit { get;  internal set; }
    }
}
