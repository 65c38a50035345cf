/*
 * Plain data record tagged with the DaldedorBagExpand mapping name: a string Id, the bag upper
 * limit after expansion as a ushort, a uint ConsumeRealMoney cost and a NextId string, all
 * settable only from within the assembly.
 */
using Dalnolio.Daldedor.ServerClientShared.Definations;

namespace Dalnolio.Daldedor.ServerClientShared.Templates
{
    [TemplateMappingOptions("DaldedorBagExpand")]
    public class DaldedorBagExpandTemplate : ITemplate
    {
        public string Id { get; internal set; }

        /// <summary>
        /// 宠物背包扩充后上限
        /// </summary>
        public ushort BagTopLimit { get; internal set; }

        /// <summary>
        /// 消耗可可蛋
        /// </summary>
        public uint ConsumeRealMoney { get; internal set; }

        public string NextId { get; internal set; }
    }
}
