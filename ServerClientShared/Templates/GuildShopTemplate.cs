/*
 * Describes one guild shop entry mapped as "GuildShop": the item and how many are given, a
 * contribution amount, and a boss requirement kept as text.
 */
using Dalnolio.Daldedor.ServerClientShared.Definations;

namespace Dalnolio.Daldedor.ServerClientShared.Templates
{
  [TemplateMappingOptions("GuildShop")]
  public class GuildShopTemplate : ITemplate
  {
    public string Id { get; internal set; }
    public string ItemId { get; internal set; }
    public byte Count { get; internal set; }
    public uint Contribution { get; internal set; }
    public string NeedDefeatBoss { get; internal set; }
  }

}
