/*
 * One ranked-arena shop entry from the ArenaShop template: an item id, a one-byte item count (0 to
 * 255) and an unsigned price.
 */
using Dalnolio.Daldedor.ServerClientShared.Definations;

namespace Dalnolio.Daldedor.ServerClientShared.Templates
{
    /// <summary>
    /// 排位商店的物品模板
    /// </summary>
    [TemplateMappingOptions("ArenaShop")]
    public class ArenaShopTemplate : ITemplate
    {
        public string Id { get; internal set; }

        public string ItemId { get; internal set; }

        public byte ItemCount { get; internal set; }

        public uint ItemPrice { get; internal set; }
    }
}
