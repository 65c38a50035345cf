/*
 * Describes one island treasure, mapped as "IslandTreasure": its level and rarity, the money and
 * item count it yields, how many seconds digging takes, and a weight value.
 */
using Dalnolio.Daldedor.ServerClientShared.Definations;

namespace Dalnolio.Daldedor.ServerClientShared.Templates
{
  [TemplateMappingOptions("IslandTreasure")]
  public class IslandTreasureTemplate : ITemplate
  {
    public string Id { get; internal set; }
    public string Name { get; internal set; }
    public byte Level { get; internal set; }
    public byte Rarity { get; internal set; }
    public uint GameMoney { get; internal set; }
    public uint RealMoney { get; internal set; }
    public string ItemId { get; internal set; }
    public int ItemCount { get; internal set; }
    public uint DiggingTimeInSecond { get; internal set; }
    public uint Weight { get; internal set; }
  }
}
