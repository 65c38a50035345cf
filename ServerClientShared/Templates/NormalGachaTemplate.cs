/*
 * One weighted entry for the normal gacha: the item id it yields, its Weight, and a WeightPosition
 * held alongside it.
 */
using Dalnolio.Daldedor.ServerClientShared.Definations;

namespace Dalnolio.Daldedor.ServerClientShared.Templates
{
    [TemplateMappingOptions("NormalGacha")]
    public class NormalGachaTemplate:ITemplate
    {
        public NormalGachaTemplate() { }

        public string Id { get; internal set; }
        public string ItemId { get; internal set; }
        public int Weight { get; internal set; }
        public int WeightPosition { get; internal set; }
    }
}
