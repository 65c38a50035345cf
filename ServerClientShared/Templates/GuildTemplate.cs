/*
 * Describes one guild level, mapped as "Guild": experience thresholds, member cap, donation
 * amounts, and the bosses and quests available at that level. Boss and quest ids arrive as
 * comma-separated strings and are split into lists for callers.
 */
using System;
using System.Collections.Generic;
using Dalnolio.Daldedor.ServerClientShared.Definations;

namespace Dalnolio.Daldedor.ServerClientShared.Templates
{
  [TemplateMappingOptions("Guild")]
  public class GuildTemplate : ITemplate
  {
    public string Id { get; internal set; }
    public byte Level { get; internal set; }
    public uint LevelUpExp { get; internal set; }
    public uint MaxExp { get; internal set; }
    public byte MaxMemberCount { get; internal set; }

    public string GuildBossStr
    {
      get {
        return string.Join(",", _guildBosses.ToArray());
      }
      // Appends to the existing list rather than replacing it, so assigning twice accumulates ids.
      // Empty pieces are dropped: "b1,,b2" adds two ids. A null value throws on Split.
      internal set {
        var idArr = value.Split(new string[] { "," }, StringSplitOptions.RemoveEmptyEntries);
        
        _guildBosses.AddRange( idArr );
      }
    }

    List<string> _guildBosses = new List<string>();
    /// <summary>
    /// Marked NoXmlMapping so the mapper fills bosses only through GuildBossStr. The live list is
    /// returned, so callers can change it.
    /// </summary>
    [NoXmlMapping]
    public List<string> GuildBosses
    {
      get { return _guildBosses; }
    }

    public string GuildQuestStr
    {
      get {
        return string.Join(",", _guildQuests.ToArray());
      }
      // Works like GuildBossStr: appends, drops empty pieces, and the getter joins the list back
      // with commas.
      internal set {
        var idArr = value.Split(new string[] { "," }, StringSplitOptions.RemoveEmptyEntries);
        
        _guildQuests.AddRange( idArr );
      }
    }

    List<string> _guildQuests = new List<string>();
    [NoXmlMapping]
    public List<string> GuildQuests
    {
      get { return _guildQuests; }
    }

    public uint DonationConsumeRealmoney { get; internal set; }
    public uint DonationAwardPlayerContribution { get; internal set; }
    public uint DonationAwardGuildContribution { get; internal set; }
  }
}
