/*
 * Describes one island master entry, mapped as "IslandMaster": a lower level bound, serial number,
 * validity flag, name, the experience and money it grants, and lists of IslandBoss and AwardItem
 * entries. These lists stay null until they are set.
 */
using System.Collections.Generic;
using Dalnolio.Daldedor.ServerClientShared.Definations;

namespace Dalnolio.Daldedor.ServerClientShared.Templates
{
  [TemplateMappingOptions("IslandMaster")]
  public class IslandMasterTemplate : ITemplate
  {
    public string Id { get; internal set; }
    public byte LowerLevel { get; internal set; }
    public byte SerialNum { get; internal set; }
    public bool Valid { get; internal set; }
    public string Name { get; internal set; }
    public uint AddExp { get; internal set; }
    public uint GameMoney { get; internal set; }
    public uint RealMoney { get; internal set; }

    public List<IslandBoss> IslandBosses { get; internal set; }
    public List<AwardItem> AwardItems { get; internal set; }
  }
}
