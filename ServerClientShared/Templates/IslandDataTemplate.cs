/*
 * Places one island, mapped as "IslandData": its type, serial number, integer X/Y position,
 * resource id and the area number it belongs to.
 */
using System;
using Dalnolio.Daldedor.ServerClientShared.Definations;

namespace Dalnolio.Daldedor.ServerClientShared.Templates
{
  [TemplateMappingOptions("IslandData")]
  public class IslandDataTemplate : ITemplate
  {
    public string Id { get; internal set; }
    public IslandTypes Type { get; internal set; }
    public byte Sn { get; internal set; }
    public int X { get; internal set; }
    public int Y { get; internal set; }
    public string ResId { get; internal set; }
    public int area { get; internal set; }
  }
}
