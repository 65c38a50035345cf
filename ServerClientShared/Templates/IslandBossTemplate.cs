/*
 * Holds one island boss's battle setup, mapped as "IslandBoss": a character reference, its level,
 * six stats and a list of SkillInfo entries, which stays null until it is set.
 */
using Dalnolio.Daldedor.ServerClientShared.Definations;
using System.Collections.Generic;

namespace Dalnolio.Daldedor.ServerClientShared.Templates
{
  [TemplateMappingOptions("IslandBoss")]
  public class IslandBossTemplate : ITemplate
  {
    public string Id { get; internal set; }
    public string Character { get; internal set; }
    public byte Level { get; internal set; }
    public uint Hp { get; internal set; }
    public uint Attack { get; internal set; }
    public uint Defense { get; internal set; }
    public uint SpAtk { get; internal set; }
    public uint SpDef { get; internal set; }
    public uint Speed { get; internal set; }
    public List<SkillInfo> SkillInfos { get; internal set; }
  }
}
