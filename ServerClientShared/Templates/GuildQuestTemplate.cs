/*
 * Holds one guild quest's settings, mapped from template data registered as "GuildQuest": the
 * player level required, the quest kind with one numeric parameter, and the guild experience,
 * player contribution and game money it awards.
 */
using System;
using Dalnolio.Daldedor.ServerClientShared.Definations;

namespace Dalnolio.Daldedor.ServerClientShared.Templates
{
  [TemplateMappingOptions("GuildQuest")]
  public class GuildQuestTemplate : ITemplate
  {
    public string Id { get; internal set; }
    public string Name { get; internal set; }
    /// <summary>
    /// Byte-sized, so the required player level can only range from 0 to 255.
    /// </summary>
    public byte RequirePlayerLevel { get; internal set; }
    public string Description { get; internal set; }
    public GuildQuestType Content { get; internal set; }
    public uint Parameter { get; internal set; }
    public uint GuildExpAward { get; internal set; }
    public uint PlayerContributionAward { get; internal set; }
    public UInt64 PlayerGameMoneyAward { get; internal set; }
  }

}
