/*
 * Builds typed game template objects from parsed XML nodes, with one reader per template kind.
 * Each reader creates a fresh template, copies its attributes through TryGetXmlAttributeValue and
 * converts numbers, enums and 0/1 flags with the .NET Parse methods. Child elements such as
 * IslandBosses, SkillInfos, BossEffect, AwardItems, Attributes and AwardByRankList are found by
 * exact name with SingleOrDefault. They are handed to nested readers whose results are assigned to
 * the template. The template readers catch nothing, so one malformed attribute aborts the whole
 * template with the Parse exception, while the two list readers shown here log and skip a bad
 * entry and keep the rest.
 */
namespace Dalnolio.Daldedor.ClientLibrary.Core.Generated
{
    using System;
    using System.Collections.Generic;
    using System.Globalization;
    using System.Linq;
    using Dalnolio.Daldedor.ClientLibrary.Core.Network;
    using Dalnolio.Daldedor.ClientLibrary.Core.Utilities;
    using Dalnolio.Daldedor.ServerClientShared.Definations;
    using Dalnolio.Daldedor.ServerClientShared.Messages;
    using Dalnolio.Daldedor.ServerClientShared.Templates;
    using Dalnolio.Daldedor.ClientLibrary.Core.DebugTools;
    
    internal static partial class TemplateLoader
    {
        /// <summary>
        /// Reads a global island node. Every attribute is parsed before the IslandBosses child is
        /// looked up, so a parse failure throws before any boss data is read and no partial
        /// template is returned.
        /// </summary>
        private static ITemplate ReadGlobalIslandTemplateFromXml(NanoXMLNode node)
        {
            GlobalIslandTemplate template = new GlobalIslandTemplate();
            template.Id = TryGetXmlAttributeValue(node, "id");
            template.Type = TryGetXmlAttributeValue(node, "type");
            // Byte fields accept only 0 to 255. A value such as "300" throws OverflowException and
            // text such as "abc" throws FormatException, and either leaves this method without a
            // result.
            template.SerialNum = Byte.Parse(TryGetXmlAttributeValue(node, "serialnum"));
            template.Rarity = Byte.Parse(TryGetXmlAttributeValue(node, "rarity"));
            template.Level = Byte.Parse(TryGetXmlAttributeValue(node, "level"));
            template.Weight = Byte.Parse(TryGetXmlAttributeValue(node, "weight"));
            template.InitPoint = Int32.Parse(TryGetXmlAttributeValue(node, "initpoint"));
            template.BaseStep = Byte.Parse(TryGetXmlAttributeValue(node, "basestep"));
            template.AccelerateStep = Byte.Parse(TryGetXmlAttributeValue(node, "acceleratestep"));
            // The minute values are Int32, so unlike the byte fields they accept negative text
            // such as "-5" without an error.
            template.AccelerateTimeInminute = Int32.Parse(TryGetXmlAttributeValue(node, "acceleratetimeinminute"));
            template.EffectTimeInminute = Int32.Parse(TryGetXmlAttributeValue(node, "effecttimeinminute"));
            template.DaldedorItemId = TryGetXmlAttributeValue(node, "daldedoritemid");
            template.DaldedorItemCount = Byte.Parse(TryGetXmlAttributeValue(node, "daldedoritemcount"));
            template.ItemId = TryGetXmlAttributeValue(node, "itemid");
            template.ItemCount = Byte.Parse(TryGetXmlAttributeValue(node, "itemcount"));
            // AddExp is UInt32, so negative text like "-1" throws OverflowException instead of
            // wrapping around.
            template.AddExp = UInt32.Parse(TryGetXmlAttributeValue(node, "addexp"));
            template.ItemNeedPoint = Int32.Parse(TryGetXmlAttributeValue(node, "itemneedpoint"));
            template.ItemStr = TryGetXmlAttributeValue(node, "itemstr");

            // SingleOrDefault yields null when no child is named exactly IslandBosses (the
            // comparison is case-sensitive) and throws InvalidOperationException when two or more
            // are, so the XML may hold at most one such block.
            var islandBossNode = node.SubNodes.SingleOrDefault(x => x.Name == "IslandBosses");
            // The node may be null here when the block is absent, and that case is passed on to
            // ReadIslandBossListFromXml unchanged.
            template.IslandBosses = ReadIslandBossListFromXml(islandBossNode);

            return template;
        }
        /// <summary>
        /// Reads the same identity, level and six-stat block as ReadIslandBossTemplateFromXml, plus
        /// a BossEffect child that the island boss reader does not read, so shared stat changes
        /// must be made in both readers.
        /// </summary>
        private static ITemplate ReadGuildBossTemplateFromXml(NanoXMLNode node)
        {
            GuildBossTemplate template = new GuildBossTemplate();
            template.Id = TryGetXmlAttributeValue(node, "id");
            template.Character = TryGetXmlAttributeValue(node, "character");
            template.Level = Byte.Parse(TryGetXmlAttributeValue(node, "level"));
            template.Hp = UInt32.Parse(TryGetXmlAttributeValue(node, "hp"));
            template.Attack = UInt32.Parse(TryGetXmlAttributeValue(node, "attack"));
            template.Defense = UInt32.Parse(TryGetXmlAttributeValue(node, "defense"));
            template.SpAtk = UInt32.Parse(TryGetXmlAttributeValue(node, "spatk"));
            template.SpDef = UInt32.Parse(TryGetXmlAttributeValue(node, "spdef"));
            template.Speed = UInt32.Parse(TryGetXmlAttributeValue(node, "speed"));
            var skillInfosNode = node.SubNodes.SingleOrDefault(x => x.Name == "SkillInfos");
            template.SkillInfos = ReadSkillInfoListFromXml(skillInfosNode);
            // A missing BossEffect child gives null here, which ReadSpecialEffectFromXml passes on
            // to TryGetXmlAttributeValue for each of its flags.
            var bossEffectNode = node.SubNodes.SingleOrDefault(x => x.Name == "BossEffect");
            template.BossEffect = ReadSpecialEffectFromXml(bossEffectNode);

            return template;
        }
        /// <summary>
        /// Reads a guild quest. Content selects the quest kind through GuildQuestType, and
        /// Parameter is stored beside it as a plain number.
        /// </summary>
        private static ITemplate ReadGuildQuestTemplateFromXml(NanoXMLNode node)
        {
            GuildQuestTemplate template = new GuildQuestTemplate();
            template.Id = TryGetXmlAttributeValue(node, "id");
            template.Name = TryGetXmlAttributeValue(node, "name");
            template.RequirePlayerLevel = Byte.Parse(TryGetXmlAttributeValue(node, "requireplayerlevel"));
            template.Description = TryGetXmlAttributeValue(node, "description");
            // Enum.Parse matches member names case-sensitively and also accepts numeric text, so
            // "3" succeeds even when no member has that value, while an unknown name throws
            // ArgumentException.
            template.Content = (GuildQuestType)Enum.Parse(typeof(GuildQuestType), TryGetXmlAttributeValue(node, "content"));
            template.Parameter = UInt32.Parse(TryGetXmlAttributeValue(node, "parameter"));
            template.GuildExpAward = UInt32.Parse(TryGetXmlAttributeValue(node, "guildexpaward"));
            template.PlayerContributionAward = UInt32.Parse(TryGetXmlAttributeValue(node, "playercontributionaward"));
            // The money award is UInt64, while the experience and contribution awards above are
            // UInt32, so only this award can go past about four billion.
            template.PlayerGameMoneyAward = UInt64.Parse(TryGetXmlAttributeValue(node, "playergamemoneyaward"));

            return template;
        }
        /// <summary>
        /// Reads one guild shop entry. NeedDefeatBoss is kept as unparsed text, unlike the numeric
        /// Count and Contribution.
        /// </summary>
        private static ITemplate ReadGuildShopTemplateFromXml(NanoXMLNode node)
        {
            GuildShopTemplate template = new GuildShopTemplate();
            template.Id = TryGetXmlAttributeValue(node, "id");
            template.ItemId = TryGetXmlAttributeValue(node, "itemid");
            template.Count = Byte.Parse(TryGetXmlAttributeValue(node, "count"));
            template.Contribution = UInt32.Parse(TryGetXmlAttributeValue(node, "contribution"));
            template.NeedDefeatBoss = TryGetXmlAttributeValue(node, "needdefeatboss");

            return template;
        }
        /// <summary>
        /// Reads one guild level row. GuildBossStr and GuildQuestStr are stored as raw strings and
        /// are not split or resolved into templates here.
        /// </summary>
        private static ITemplate ReadGuildTemplateFromXml(NanoXMLNode node)
        {
            GuildTemplate template = new GuildTemplate();
            template.Id = TryGetXmlAttributeValue(node, "id");
            template.Level = Byte.Parse(TryGetXmlAttributeValue(node, "level"));
            template.LevelUpExp = UInt32.Parse(TryGetXmlAttributeValue(node, "levelupexp"));
            template.MaxExp = UInt32.Parse(TryGetXmlAttributeValue(node, "maxexp"));
            // MaxMemberCount is a byte, so the configured member limit cannot exceed 255 without
            // Parse throwing.
            template.MaxMemberCount = Byte.Parse(TryGetXmlAttributeValue(node, "maxmembercount"));
            template.GuildBossStr = TryGetXmlAttributeValue(node, "guildbossstr");
            template.GuildQuestStr = TryGetXmlAttributeValue(node, "guildqueststr");
            template.DonationConsumeRealmoney = UInt32.Parse(TryGetXmlAttributeValue(node, "donationconsumerealmoney"));
            template.DonationAwardPlayerContribution = UInt32.Parse(TryGetXmlAttributeValue(node, "donationawardplayercontribution"));
            template.DonationAwardGuildContribution = UInt32.Parse(TryGetXmlAttributeValue(node, "donationawardguildcontribution"));

            return template;
        }
        /// <summary>
        /// Reads an island area. The five TypeN bytes are separate fields rather than a list, and
        /// every attribute ending in Str is stored as raw text without being split here.
        /// </summary>
        private static ITemplate ReadIslandAreaTemplateFromXml(NanoXMLNode node)
        {
            IslandAreaTemplate template = new IslandAreaTemplate();
            template.Id = TryGetXmlAttributeValue(node, "id");
            template.SerialNum = Byte.Parse(TryGetXmlAttributeValue(node, "serialnum"));
            template.Level = Byte.Parse(TryGetXmlAttributeValue(node, "level"));
            template.GameMoney = UInt32.Parse(TryGetXmlAttributeValue(node, "gamemoney"));
            template.CanInvadedCount = Int32.Parse(TryGetXmlAttributeValue(node, "caninvadedcount"));
            template.Type1 = Byte.Parse(TryGetXmlAttributeValue(node, "type1"));
            template.Type2 = Byte.Parse(TryGetXmlAttributeValue(node, "type2"));
            template.Type3 = Byte.Parse(TryGetXmlAttributeValue(node, "type3"));
            template.Type4 = Byte.Parse(TryGetXmlAttributeValue(node, "type4"));
            template.Type5 = Byte.Parse(TryGetXmlAttributeValue(node, "type5"));
            template.AllUnlockTreasureIdsStr = TryGetXmlAttributeValue(node, "allunlocktreasureidsstr");
            // UnlockPrivateMaxId is parsed as a byte even though the other unlock ids stay as
            // strings, so its text must be a number from 0 to 255.
            template.UnlockPrivateMaxId = Byte.Parse(TryGetXmlAttributeValue(node, "unlockprivatemaxid"));
            template.AllUnlockGlobalIdsStr = TryGetXmlAttributeValue(node, "allunlockglobalidsstr");
            template.UnlockPrivateIdsStr = TryGetXmlAttributeValue(node, "unlockprivateidsstr");
            template.UnlockGlobalIdsStr = TryGetXmlAttributeValue(node, "unlockglobalidsstr");

            return template;
        }
        /// <summary>
        /// Reads an island boss: identity, level, six combat stats and then the SkillInfos child,
        /// with no BossEffect.
        /// </summary>
        private static ITemplate ReadIslandBossTemplateFromXml(NanoXMLNode node)
        {
            IslandBossTemplate template = new IslandBossTemplate();
            template.Id = TryGetXmlAttributeValue(node, "id");
            template.Character = TryGetXmlAttributeValue(node, "character");
            template.Level = Byte.Parse(TryGetXmlAttributeValue(node, "level"));
            template.Hp = UInt32.Parse(TryGetXmlAttributeValue(node, "hp"));
            template.Attack = UInt32.Parse(TryGetXmlAttributeValue(node, "attack"));
            template.Defense = UInt32.Parse(TryGetXmlAttributeValue(node, "defense"));
            template.SpAtk = UInt32.Parse(TryGetXmlAttributeValue(node, "spatk"));
            template.SpDef = UInt32.Parse(TryGetXmlAttributeValue(node, "spdef"));
            template.Speed = UInt32.Parse(TryGetXmlAttributeValue(node, "speed"));
            // At most one SkillInfos child is allowed, because a second makes SingleOrDefault
            // throw InvalidOperationException.
            var skillInfosNode = node.SubNodes.SingleOrDefault(x => x.Name == "SkillInfos");
            template.SkillInfos = ReadSkillInfoListFromXml(skillInfosNode);

            return template;
        }
        /// <summary>
        /// Reads an island master, which carries both an IslandBosses block and an AwardItems block
        /// in addition to its attributes.
        /// </summary>
        private static ITemplate ReadIslandMasterTemplateFromXml(NanoXMLNode node)
        {
            IslandMasterTemplate template = new IslandMasterTemplate();
            template.Id = TryGetXmlAttributeValue(node, "id");
            template.LowerLevel = Byte.Parse(TryGetXmlAttributeValue(node, "lowerlevel"));
            template.SerialNum = Byte.Parse(TryGetXmlAttributeValue(node, "serialnum"));
            // Only text that parses to exactly 1 gives true. "0", "2" and "-1" all give false, and
            // "01" parses to 1 and gives true.
            template.Valid = (Int32.Parse(TryGetXmlAttributeValue(node, "valid")) == 1);
            template.Name = TryGetXmlAttributeValue(node, "name");
            template.AddExp = UInt32.Parse(TryGetXmlAttributeValue(node, "addexp"));
            template.GameMoney = UInt32.Parse(TryGetXmlAttributeValue(node, "gamemoney"));
            template.RealMoney = UInt32.Parse(TryGetXmlAttributeValue(node, "realmoney"));

            var islandBossNode = node.SubNodes.SingleOrDefault(x => x.Name == "IslandBosses");
            template.IslandBosses = ReadIslandBossListFromXml(islandBossNode);
            // ReadAwardItemListFromXml always returns a new list, so AwardItems is an empty list
            // rather than null when this block is absent.
            var awardItemsNode = node.SubNodes.SingleOrDefault(x => x.Name == "AwardItems");
            template.AwardItems = ReadAwardItemListFromXml(awardItemsNode);

            return template;
        }
        /// <summary>
        /// Reads an island treasure. ItemCount here is Int32, whereas the global island reader
        /// stores its ItemCount as a byte, so this count may exceed 255.
        /// </summary>
        private static ITemplate ReadIslandTreasureTemplateFromXml(NanoXMLNode node)
        {
            IslandTreasureTemplate template = new IslandTreasureTemplate();
            template.Id = TryGetXmlAttributeValue(node, "id");
            template.Name = TryGetXmlAttributeValue(node, "name");
            template.Level = Byte.Parse(TryGetXmlAttributeValue(node, "level"));
            template.Rarity = Byte.Parse(TryGetXmlAttributeValue(node, "rarity"));
            template.GameMoney = UInt32.Parse(TryGetXmlAttributeValue(node, "gamemoney"));
            template.RealMoney = UInt32.Parse(TryGetXmlAttributeValue(node, "realmoney"));
            template.ItemId = TryGetXmlAttributeValue(node, "itemid");
            template.ItemCount = Int32.Parse(TryGetXmlAttributeValue(node, "itemcount"));
            template.DiggingTimeInSecond = UInt32.Parse(TryGetXmlAttributeValue(node, "diggingtimeinsecond"));
            template.Weight = UInt32.Parse(TryGetXmlAttributeValue(node, "weight"));

            return template;
        }
        /// <summary>
        /// Reads a jewel with its level-up and disassemble costs, followed by its Attributes child.
        /// </summary>
        private static ITemplate ReadJewelTemplateFromXml(NanoXMLNode node)
        {
            JewelTemplate template = new JewelTemplate();
            template.Id = TryGetXmlAttributeValue(node, "id");
            template.ItemId = TryGetXmlAttributeValue(node, "itemid");
            template.Level = Byte.Parse(TryGetXmlAttributeValue(node, "level"));
            // Type goes through Enum.Parse under the same rules as the guild quest Content:
            // case-sensitive names or any numeric text.
            template.Type = (JewelType)Enum.Parse(typeof(JewelType), TryGetXmlAttributeValue(node, "type"));
            template.LevelUpTargetItemId = TryGetXmlAttributeValue(node, "leveluptargetitemid");
            template.LevelUpConsumeItemId = TryGetXmlAttributeValue(node, "levelupconsumeitemid");
            template.LevelUpConsumeItemCount = Int32.Parse(TryGetXmlAttributeValue(node, "levelupconsumeitemcount"));
            template.LevelUpFailureLuckPoint = UInt32.Parse(TryGetXmlAttributeValue(node, "levelupfailureluckpoint"));
            // BaseLevelUpRate and MaxLuckPoint are Int32 while LevelUpFailureLuckPoint above is
            // UInt32, so only these two accept negative text.
            template.BaseLevelUpRate = Int32.Parse(TryGetXmlAttributeValue(node, "baseleveluprate"));
            template.MaxLuckPoint = Int32.Parse(TryGetXmlAttributeValue(node, "maxluckpoint"));
            template.LevelUpConsumeGameMoney = UInt64.Parse(TryGetXmlAttributeValue(node, "levelupconsumegamemoney"));
            template.DisassembleReturnItemId = TryGetXmlAttributeValue(node, "disassemblereturnitemid");
            template.DisassembleReturnItemCount = Int32.Parse(TryGetXmlAttributeValue(node, "disassemblereturnitemcount"));
            template.DisassembleConsumeRealMoney = UInt32.Parse(TryGetXmlAttributeValue(node, "disassembleconsumerealmoney"));
            template.DisassembleConsumeGameMoney = UInt64.Parse(TryGetXmlAttributeValue(node, "disassembleconsumegamemoney"));
            // The Attributes child is found the same way as the other blocks: null if missing and
            // an exception if repeated.
            var attributeNode = node.SubNodes.SingleOrDefault(x => x.Name == "Attributes");
            template.Attributes = ReadDaldedorAttributeFromXml(attributeNode);

            return template;
        }
        /// <summary>
        /// Reads a forge limit row. The two forge strings are kept unparsed and only the relic rate
        /// is converted to a number.
        /// </summary>
        private static ITemplate ReadPlayerEquipmentForgeTemplateFromXml(NanoXMLNode node)
        {
            PlayerEquipmentForgeTemplate template = new PlayerEquipmentForgeTemplate();
            template.Id = TryGetXmlAttributeValue(node, "id");
            template.LevelUpperLimit = Byte.Parse(TryGetXmlAttributeValue(node, "levelupperlimit"));
            template.NormalForgeStr = TryGetXmlAttributeValue(node, "normalforgestr");
            template.HonorForgestr = TryGetXmlAttributeValue(node, "honorforgestr");
            // Single.Parse uses the invariant culture, so a value like "0.5" reads the same
            // whatever the thread culture is.
            template.HonorForgeDoubleRelicRate = Single.Parse(TryGetXmlAttributeValue(node, "honorforgedoublerelicrate"), CultureInfo.InvariantCulture);

            return template;
        }
        /// <summary>
        /// Reads a contest monster row, its loot and medal rewards, and its AwardByRankList child.
        /// </summary>
        private static ITemplate ReadDaldedorContestMobTemplateFromXml(NanoXMLNode node)
        {
            DaldedorContestMobTemplate template = new DaldedorContestMobTemplate();
            template.Id = TryGetXmlAttributeValue(node, "id");
            template.SerialNumber = Int32.Parse(TryGetXmlAttributeValue(node, "serialnumber"));
            template.Name = TryGetXmlAttributeValue(node, "name");
            template.DaldedorTemplateId = TryGetXmlAttributeValue(node, "daldedortemplateid");
            // IsBigMonster follows the same flag rule as the other flags: true only when the text
            // parses to 1.
            template.IsBigMonster = (Int32.Parse(TryGetXmlAttributeValue(node, "isbigmonster")) == 1);
            // Hp and TotalHp are Int64, the only 64-bit signed fields read in this file, so they
            // accept values beyond the Int32 range.
            template.Hp = Int64.Parse(TryGetXmlAttributeValue(node, "hp"));
            template.TotalHp = Int64.Parse(TryGetXmlAttributeValue(node, "totalhp"));
            // LootMedalCount and LootItemCount are bytes while LootMedalTotalCount is Int32, so
            // only the total may exceed 255.
            template.LootMedalCount = Byte.Parse(TryGetXmlAttributeValue(node, "lootmedalcount"));
            template.LootMedalTotalCount = Int32.Parse(TryGetXmlAttributeValue(node, "lootmedaltotalcount"));
            template.LootItemCount = Byte.Parse(TryGetXmlAttributeValue(node, "lootitemcount"));
            template.MedalGameMoneyAward = Int32.Parse(TryGetXmlAttributeValue(node, "medalgamemoneyaward"));
            // This value is also parsed with the invariant culture, like every Single.Parse in this
            // file.
            template.MedalHonorAward = Single.Parse(TryGetXmlAttributeValue(node, "medalhonoraward"), CultureInfo.InvariantCulture);
            template.LootItemStr = TryGetXmlAttributeValue(node, "lootitemstr");
            template.Level = Int32.Parse(TryGetXmlAttributeValue(node, "level"));
            var awardByRankListNode = node.SubNodes.SingleOrDefault(x => x.Name == "AwardByRankList");
            // This list is empty when the child is missing or has no entries, and entries that
            // fail to parse are dropped from it.
            template.AwardByRankList = ReadAwardByRankInfoListFromXml(awardByRankListNode);

            return template;
        }
        /// <summary>
        /// Reads three byte limits. They are stored as given, with no ordering check between
        /// LowerLimit, UpperLimit and TotalUpperLimit.
        /// </summary>
        private static ITemplate ReadDaldedorWonderTradePlusTemplateFromXml(NanoXMLNode node)
        {
            DaldedorWonderTradePlusTemplate template = new DaldedorWonderTradePlusTemplate();
            template.Id = TryGetXmlAttributeValue(node, "id");
            template.TotalUpperLimit = Byte.Parse(TryGetXmlAttributeValue(node, "totalupperlimit"));
            template.LowerLimit = Byte.Parse(TryGetXmlAttributeValue(node, "lowerlimit"));
            template.UpperLimit = Byte.Parse(TryGetXmlAttributeValue(node, "upperlimit"));

            return template;
        }
        /// <summary>
        /// Reads a private island. It keeps only id, type, serial, level, experience and the
        /// IslandBosses block, parsed exactly as the global island reader parses them.
        /// </summary>
        private static ITemplate ReadPrivateIslandTemplateFromXml(NanoXMLNode node)
        {
            PrivateIslandTemplate template = new PrivateIslandTemplate();
            template.Id = TryGetXmlAttributeValue(node, "id");
            template.Type = TryGetXmlAttributeValue(node, "type");
            template.SerialNum = Byte.Parse(TryGetXmlAttributeValue(node, "serialnum"));
            template.Level = Byte.Parse(TryGetXmlAttributeValue(node, "level"));
            template.AddExp = UInt32.Parse(TryGetXmlAttributeValue(node, "addexp"));

            var islandBossNode = node.SubNodes.SingleOrDefault(x => x.Name == "IslandBosses");
            template.IslandBosses = ReadIslandBossListFromXml(islandBossNode);

            return template;
        }
        /// <summary>
        /// Reads one gacha pool entry. Weight and WeightPosition are stored as read, with no range
        /// or ordering check, and IsShow uses the parses-to-1 flag rule.
        /// </summary>
        private static ITemplate ReadRareGachaPartOneTemplateFromXml(NanoXMLNode node)
        {
            RareGachaPartOneTemplate template = new RareGachaPartOneTemplate();
            template.Id = TryGetXmlAttributeValue(node, "id");
            template.ItemId = TryGetXmlAttributeValue(node, "itemid");
            template.Weight = Int32.Parse(TryGetXmlAttributeValue(node, "weight"));
            template.WeightPosition = Int32.Parse(TryGetXmlAttributeValue(node, "weightposition"));
            template.IsShow = (Int32.Parse(TryGetXmlAttributeValue(node, "isshow")) == 1);

            return template;
        }
        /// <summary>
        /// Has the same attributes and parsing as the part one reader but builds a
        /// RareGachaPartTwoTemplate, so the two readers must stay in step if the entry shape
        /// changes.
        /// </summary>
        private static ITemplate ReadRareGachaPartTwoTemplateFromXml(NanoXMLNode node)
        {
            RareGachaPartTwoTemplate template = new RareGachaPartTwoTemplate();
            template.Id = TryGetXmlAttributeValue(node, "id");
            template.ItemId = TryGetXmlAttributeValue(node, "itemid");
            template.Weight = Int32.Parse(TryGetXmlAttributeValue(node, "weight"));
            template.WeightPosition = Int32.Parse(TryGetXmlAttributeValue(node, "weightposition"));
            template.IsShow = (Int32.Parse(TryGetXmlAttributeValue(node, "isshow")) == 1);

            return template;
        }

        /// <summary>
        /// Builds a SpecialEffect from nine 0/1 flag attributes, each true only when its text
        /// parses to 1. Any flag that fails Int32.Parse throws out of this method and, since the
        /// guild boss reader has no catch, aborts that read too.
        /// </summary>
        private static SpecialEffect ReadSpecialEffectFromXml(NanoXMLNode node)
        {
            return new SpecialEffect
            {
                Confused = (Int32.Parse(TryGetXmlAttributeValue(node, "confused")) == 1),
                Critical = (Int32.Parse(TryGetXmlAttributeValue(node, "critical")) == 1),
                Paralysis = (Int32.Parse(TryGetXmlAttributeValue(node, "paralysis")) == 1),
                Infatuated = (Int32.Parse(TryGetXmlAttributeValue(node, "infatuated")) == 1),
                Sleep = (Int32.Parse(TryGetXmlAttributeValue(node, "sleep")) == 1),
                Burn = (Int32.Parse(TryGetXmlAttributeValue(node, "burn")) == 1),
                Freeze = (Int32.Parse(TryGetXmlAttributeValue(node, "freeze")) == 1),
                Poison = (Int32.Parse(TryGetXmlAttributeValue(node, "poison")) == 1),
                OneHitKo = (Int32.Parse(TryGetXmlAttributeValue(node, "onehitko")) == 1),
            };
        }

        /// <summary>
        /// Reads the AwardItem children of an AwardItems block. It returns a new list every time,
        /// which is empty when the node is null or has no children.
        /// </summary>
        private static List<AwardItem> ReadAwardItemListFromXml(NanoXMLNode node)
        {
            List<AwardItem> awardItems = new List<AwardItem>();
            // The null check lets callers pass the result of SingleOrDefault straight in when the
            // block is missing.
            if (node != null && node.SubNodes.Count > 0)
            {
                AwardItem temp;
                foreach (var s in node.SubNodes)
                {
                    // Each child is parsed inside its own try, so a bad entry is skipped while
                    // later ones are still read. For example, with three children where the second
                    // has count="x", the list ends up holding the first and third.
                    try
                    {
                        // A fresh AwardItem is made for each child and added only after all three
                        // parses succeed, so a half-filled item is never added.
                        temp = new AwardItem();
                        temp.Id = TryGetXmlAttributeValue(s, "id");
                        temp.Count = Int32.Parse(TryGetXmlAttributeValue(s, "count"));
                        // The rate is parsed with the invariant culture, so the decimal separator
                        // is a dot.
                        temp.Rate = Single.Parse(TryGetXmlAttributeValue(s, "rate"), CultureInfo.InvariantCulture);

                        awardItems.Add(temp);
                    }
                    catch (Exception ex)
                    {
                        // The log text is the exception message followed directly by the child
                        // element name, which points at the kind of element that failed.
                        DebugLog.LogFatal("{0}", ex.Message + s.Name);
                    }
                }
            }
            return awardItems;
        }

        /// <summary>
        /// Reads AwardByRankInfo children in the same way as ReadAwardItemListFromXml. A new list
        /// is always returned, empty for a null or childless node, and entries keep their XML
        /// order.
        /// </summary>
        private static List<AwardByRankInfo> ReadAwardByRankInfoListFromXml(NanoXMLNode node)
        {
            List<AwardByRankInfo> awardItems = new List<AwardByRankInfo>();
            if (node != null && node.SubNodes.Count > 0)
            {
                AwardByRankInfo temp;
                foreach (var s in node.SubNodes)
                {
                    try
                    {
                        temp = new AwardByRankInfo();
                        // Rank is stored as read. Duplicate or missing ranks are not detected, and
                        // every entry that parses is kept in list order.
                        temp.Rank = Int32.Parse(TryGetXmlAttributeValue(s, "rank"));
                        temp.GameMoney = UInt64.Parse(TryGetXmlAttributeValue(s, "gamemoney"));
                        temp.Honor = UInt32.Parse(TryGetXmlAttributeValue(s, "honor"));

                        awardItems.Add(temp);
                    }
                    catch (Exception ex)
                    {
                        // A failing entry, such as a negative gamemoney that makes UInt64.Parse
                        // overflow, is logged and left out, so the list may hold fewer entries
                        // than the XML.
                        DebugLog.LogFatal("{0}", ex.Message + s.Name);
                    }
                }
            }
            return awardItems;
        }
    }
}
