//--------------------------------------------------------------------------
// 
//     此代码是根据表结构生成，不要尝试手动修改此代码
// 
//--------------------------------------------------------------------------

using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using Dalnolio.Daldedor.ClientLibrary.Core.Utilities;
using Dalnolio.Daldedor.ClientLibrary.Core.DebugTools;
using Dalnolio.Daldedor.ClientLibrary.Definations.Epipe;
using Dalnolio.Daldedor.ClientLibrary.Definations.Templates;
using Dalnolio.Daldedor.ClientLibrary.Definations.ClientAssets;
using Dalnolio.Daldedor.ClientLibrary.Templates;
using Dalnolio.Daldedor.ServerClientShared.Definations;
using Dalnolio.Daldedor.ServerClientShared.Templates;

namespace Dalnolio.Daldedor.ClientLibrary.Core.Generated
{
    internal static partial class TemplateLoader
    {
        private static ITemplate ReadResourceListTemplateFromXml(NanoXMLNode node)
        {
            // Builds one ResourceListTemplate from the node's attributes and one nested asset
            // list. Each attribute is read by name and converted in the order written. This reader
            // has no try/catch, unlike the list readers here. So any conversion failure propagates
            // out of this method, e.g. size="-1" makes uint.Parse throw OverflowException.
            var resourceListTemplate = new ResourceListTemplate();
            resourceListTemplate.Id = TryGetXmlAttributeValue(node, "id");
            resourceListTemplate.RemoteUri = TryGetXmlAttributeValue(node, "remoteuri");
            resourceListTemplate.LocalUri = TryGetXmlAttributeValue(node, "localuri");
            // This Enum.Parse overload is case-sensitive and also accepts a numeric string. So
            // "filetype" must match a FileTypes member name exactly or give its underlying number;
            // any other text throws ArgumentException.
            resourceListTemplate.FileType = (FileTypes)Enum.Parse(typeof(FileTypes),TryGetXmlAttributeValue(node, "filetype"));
            resourceListTemplate.Size = uint.Parse(TryGetXmlAttributeValue(node, "size"));
            resourceListTemplate.FileVersion = TryGetXmlAttributeValue(node, "fileversion");
            resourceListTemplate.LastUpdate = int.Parse(TryGetXmlAttributeValue(node, "lastupdate"));
            // IsCompressed is stored as a plain int with no range check. A value such as 2 passes
            // through unchanged rather than being reduced to a yes/no flag.
            resourceListTemplate.IsCompressed = int.Parse(TryGetXmlAttributeValue(node, "iscompressed"));
            resourceListTemplate.BundleName = TryGetXmlAttributeValue(node, "bundlename");
            resourceListTemplate.BundleStage = (BundleStages)Enum.Parse(typeof(BundleStages),TryGetXmlAttributeValue(node, "bundlestage"));
            // SingleOrDefault gives null when no child has this name and throws
            // InvalidOperationException when two or more do. The null case is absorbed by the list
            // reader, which then returns an empty Assets list.
            var assetsNode = node.SubNodes.SingleOrDefault(m => m.Name == "ResourceList_Assets");
            resourceListTemplate.Assets = ReadBundleAssetInfoListFromXml(assetsNode);
            return resourceListTemplate;
        }
        private static ITemplate ReadConfigTemplateFromXml(NanoXMLNode node)
        {
            // Builds one ConfigTemplate from attributes of the node only, with no child nodes. Six
            // of its string values are read as text and stored as given. The three int values, the
            // flag and the ulong are converted in the order written. A failed conversion
            // propagates out of this method, because it has no try/catch.
            var configTemplate = new ConfigTemplate();
            configTemplate.Id = TryGetXmlAttributeValue(node, "id");
            configTemplate.UpdateServerUri = TryGetXmlAttributeValue(node, "updateserveruri");
            configTemplate.UpgradeAddressUri = TryGetXmlAttributeValue(node, "upgradeaddressuri");
            configTemplate.UpdateServerDir = TryGetXmlAttributeValue(node, "updateserverdir");
            configTemplate.ServerStatusUri = TryGetXmlAttributeValue(node, "serverstatusuri");
            configTemplate.UpdateConfigUri = TryGetXmlAttributeValue(node, "updateconfiguri");
            configTemplate.UpdateConfigLocalName = TryGetXmlAttributeValue(node, "updateconfiglocalname");
            configTemplate.ResourceListVersion = int.Parse(TryGetXmlAttributeValue(node, "resourcelistversion"));
            // Developer is true only when the attribute parses to exactly 1. For example, "1"
            // gives true, "0" or "2" give false, and a non-numeric value throws FormatException.
            configTemplate.Developer = int.Parse(TryGetXmlAttributeValue(node, "developer")) == 1;
            configTemplate.ConfigVersion = int.Parse(TryGetXmlAttributeValue(node, "configversion"));
            // ulong.Parse rejects a minus sign and a decimal point. So Version must be a
            // non-negative whole number within the 64-bit unsigned range.
            configTemplate.Version = ulong.Parse(TryGetXmlAttributeValue(node, "version"));
            return configTemplate;
        }
        private static List<TemplateWithCount> ReadTemplateWithCountListFromXml(NanoXMLNode node)
        {
            // Turns every child of the given node into a TemplateWithCount; children are not
            // filtered by element name. A null node, or one without children, gives an empty list,
            // never null.
            var templateWithCountList = new List<TemplateWithCount>();
            if (node != null && node.SubNodes.Count > 0)
            {
                foreach (var subNode in node.SubNodes)
                {
                    // The try/catch wraps each child separately. If one child is bad, e.g.
                    // count="x", that child is logged and skipped while the rest are still read.
                    // The returned list can therefore be shorter than the number of children.
                    try
                    {
                        var templateWithCount = new TemplateWithCount();
                        templateWithCount.TemplateId = TryGetXmlAttributeValue(subNode, "templateid");
                        templateWithCount.Count = int.Parse(TryGetXmlAttributeValue(subNode, "count"));
                        templateWithCountList.Add(templateWithCount);
                    }
                    catch(Exception e)
                    {
                        // The logged text is the exception message followed directly by the
                        // child's element name, with no separator between them.
                        DebugLog.LogFatal("{0}", e.Message + subNode.Name);
                    }
                }
            }
            return templateWithCountList;
        }
        /// <summary>
        /// Builds one ActivityLoginDaldedorGiftTemplate from the node's attributes and then reads
        /// its award list from a named child. The list reader handles a missing child by giving an
        /// empty list. A bad scalar attribute, however, makes this method throw before the list is
        /// read.
        /// </summary>
        private static ITemplate ReadActivityLoginDaldedorGiftTemplateFromXml(NanoXMLNode node)
        {
            var activityLoginDaldedorGiftTemplate = new ActivityLoginDaldedorGiftTemplate();
            activityLoginDaldedorGiftTemplate.Id = TryGetXmlAttributeValue(node, "id");
            activityLoginDaldedorGiftTemplate.Type = (ActivityType)Enum.Parse(typeof(ActivityType),TryGetXmlAttributeValue(node, "type"));
            activityLoginDaldedorGiftTemplate.SerialNumber = int.Parse(TryGetXmlAttributeValue(node, "serialnumber"));
            activityLoginDaldedorGiftTemplate.ActivityUniqueId = TryGetXmlAttributeValue(node, "activityuniqueid");
            // byte.Parse limits RequireLoginDays to the range 0 to 255. A value of "256" throws
            // OverflowException, which leaves this method because it has no catch.
            activityLoginDaldedorGiftTemplate.RequireLoginDays = byte.Parse(TryGetXmlAttributeValue(node, "requirelogindays"));
            activityLoginDaldedorGiftTemplate.RelicCount = int.Parse(TryGetXmlAttributeValue(node, "reliccount"));
            var awardsNode = node.SubNodes.SingleOrDefault(m => m.Name == "ActivityLoginDaldedorGift_Awards");
            activityLoginDaldedorGiftTemplate.Awards = ReadTemplateWithCountListFromXml(awardsNode);
            return activityLoginDaldedorGiftTemplate;
        }
        private static List<AwardsWeekDay> ReadAwardsWeekDayListFromXml(NanoXMLNode node)
        {
            // Reads every child as one AwardsWeekDay and skips and logs children whose conversion
            // fails. WeekDay is a plain int with no range check, so any integer is stored as
            // given. Description is kept as raw text.
            var awardsWeekDayList = new List<AwardsWeekDay>();
            if (node != null && node.SubNodes.Count > 0)
            {
                foreach (var subNode in node.SubNodes)
                {
                    try
                    {
                        var awardsWeekDay = new AwardsWeekDay();
                        awardsWeekDay.WeekDay = int.Parse(TryGetXmlAttributeValue(subNode, "weekday"));
                        awardsWeekDay.ItemId = TryGetXmlAttributeValue(subNode, "itemid");
                        awardsWeekDay.ItemCount = int.Parse(TryGetXmlAttributeValue(subNode, "itemcount"));
                        awardsWeekDay.Description = TryGetXmlAttributeValue(subNode, "description");
                        awardsWeekDayList.Add(awardsWeekDay);
                    }
                    catch(Exception e)
                    {
                        DebugLog.LogFatal("{0}", e.Message + subNode.Name);
                    }
                }
            }
            return awardsWeekDayList;
        }
        private static ITemplate ReadArenaDailyTemplateFromXml(NanoXMLNode node)
        {
            // Builds one ArenaDailyTemplate plus its per-weekday award list. The rank limits are
            // parsed independently, and nothing here checks that the lower limit is not above the
            // upper one.
            var arenaDailyTemplate = new ArenaDailyTemplate();
            arenaDailyTemplate.Id = TryGetXmlAttributeValue(node, "id");
            arenaDailyTemplate.ArenaRankLowerLimit = int.Parse(TryGetXmlAttributeValue(node, "arenaranklowerlimit"));
            arenaDailyTemplate.ArenaRankUpperLimit = int.Parse(TryGetXmlAttributeValue(node, "arenarankupperlimit"));
            // RealMoney and Honor are unsigned, so a negative attribute such as "-5" throws
            // OverflowException instead of being stored.
            arenaDailyTemplate.RealMoney = uint.Parse(TryGetXmlAttributeValue(node, "realmoney"));
            arenaDailyTemplate.Honor = uint.Parse(TryGetXmlAttributeValue(node, "honor"));
            var awardsByWeekDayNode = node.SubNodes.SingleOrDefault(m => m.Name == "ArenaDaily_AwardsByWeekDay");
            arenaDailyTemplate.AwardsByWeekDay = ReadAwardsWeekDayListFromXml(awardsByWeekDayNode);
            return arenaDailyTemplate;
        }
        private static List<BuyGameMoneyCriticalInfo> ReadBuyGameMoneyCriticalInfoListFromXml(NanoXMLNode node)
        {
            // Reads every child as one BuyGameMoneyCriticalInfo. Rarity and both multiplier limits
            // are bytes (0 to 255), and Weight is an int. The code does not check that
            // MultiLowerLimit is at most MultiUpperLimit.
            var buyGameMoneyCriticalInfoList = new List<BuyGameMoneyCriticalInfo>();
            if (node != null && node.SubNodes.Count > 0)
            {
                foreach (var subNode in node.SubNodes)
                {
                    try
                    {
                        var buyGameMoneyCriticalInfo = new BuyGameMoneyCriticalInfo();
                        buyGameMoneyCriticalInfo.Rarity = byte.Parse(TryGetXmlAttributeValue(subNode, "rarity"));
                        buyGameMoneyCriticalInfo.Weight = int.Parse(TryGetXmlAttributeValue(subNode, "weight"));
                        buyGameMoneyCriticalInfo.MultiLowerLimit = byte.Parse(TryGetXmlAttributeValue(subNode, "multilowerlimit"));
                        buyGameMoneyCriticalInfo.MultiUpperLimit = byte.Parse(TryGetXmlAttributeValue(subNode, "multiupperlimit"));
                        buyGameMoneyCriticalInfoList.Add(buyGameMoneyCriticalInfo);
                    }
                    catch(Exception e)
                    {
                        DebugLog.LogFatal("{0}", e.Message + subNode.Name);
                    }
                }
            }
            return buyGameMoneyCriticalInfoList;
        }
        private static ITemplate ReadBuyGameMoneyTemplateFromXml(NanoXMLNode node)
        {
            // Builds one BuyGameMoneyTemplate. BuyGameMoneyCount is a byte, so at most 255, and
            // its list of critical infos comes from the named child.
            var buyGameMoneyTemplate = new BuyGameMoneyTemplate();
            buyGameMoneyTemplate.Id = TryGetXmlAttributeValue(node, "id");
            buyGameMoneyTemplate.BuyGameMoneyCount = byte.Parse(TryGetXmlAttributeValue(node, "buygamemoneycount"));
            buyGameMoneyTemplate.RealMoneyCost = uint.Parse(TryGetXmlAttributeValue(node, "realmoneycost"));
            // A missing BuyGameMoney_CriticalInfos child yields an empty CriticalInfos list, not
            // null, because the list reader checks for a null node.
            var criticalInfosNode = node.SubNodes.SingleOrDefault(m => m.Name == "BuyGameMoney_CriticalInfos");
            buyGameMoneyTemplate.CriticalInfos = ReadBuyGameMoneyCriticalInfoListFromXml(criticalInfosNode);
            return buyGameMoneyTemplate;
        }
        private static ITemplate ReadGlobalIslandMatchTemplateFromXml(NanoXMLNode node)
        {
            // Builds one GlobalIslandMatchTemplate. Only SerialNumber, Type and Lower are
            // converted here. The nine Win, Normal and Lose values are kept as raw strings, and
            // whatever format they hold is left to the code that reads the template.
            var globalIslandMatchTemplate = new GlobalIslandMatchTemplate();
            globalIslandMatchTemplate.Id = TryGetXmlAttributeValue(node, "id");
            globalIslandMatchTemplate.SerialNumber = byte.Parse(TryGetXmlAttributeValue(node, "serialnumber"));
            // Type uses the DragType enum and follows the same Enum.Parse rules: it takes an exact
            // member name or a numeric string.
            globalIslandMatchTemplate.Type = (DragType)Enum.Parse(typeof(DragType),TryGetXmlAttributeValue(node, "type"));
            globalIslandMatchTemplate.Lower = int.Parse(TryGetXmlAttributeValue(node, "lower"));
            globalIslandMatchTemplate.Win10 = TryGetXmlAttributeValue(node, "win10");
            globalIslandMatchTemplate.Win7 = TryGetXmlAttributeValue(node, "win7");
            globalIslandMatchTemplate.Win5 = TryGetXmlAttributeValue(node, "win5");
            globalIslandMatchTemplate.Win3 = TryGetXmlAttributeValue(node, "win3");
            globalIslandMatchTemplate.Normal = TryGetXmlAttributeValue(node, "normal");
            globalIslandMatchTemplate.Lose3 = TryGetXmlAttributeValue(node, "lose3");
            globalIslandMatchTemplate.Lose5 = TryGetXmlAttributeValue(node, "lose5");
            globalIslandMatchTemplate.Lose7 = TryGetXmlAttributeValue(node, "lose7");
            globalIslandMatchTemplate.Lose10 = TryGetXmlAttributeValue(node, "lose10");
            return globalIslandMatchTemplate;
        }
        private static ITemplate ReadIslandDataTemplateFromXml(NanoXMLNode node)
        {
            // Builds one IslandDataTemplate from attributes only. Sn is a byte, X and Y are ints
            // that may be negative, and ResId is raw text.
            var islandDataTemplate = new IslandDataTemplate();
            islandDataTemplate.Id = TryGetXmlAttributeValue(node, "id");
            islandDataTemplate.Type = (IslandTypes)Enum.Parse(typeof(IslandTypes),TryGetXmlAttributeValue(node, "type"));
            islandDataTemplate.Sn = byte.Parse(TryGetXmlAttributeValue(node, "sn"));
            islandDataTemplate.X = int.Parse(TryGetXmlAttributeValue(node, "x"));
            islandDataTemplate.Y = int.Parse(TryGetXmlAttributeValue(node, "y"));
            islandDataTemplate.ResId = TryGetXmlAttributeValue(node, "resid");
            // The lower-case member name area is used as it stands; it receives an int like X and
            // Y.
            islandDataTemplate.area = int.Parse(TryGetXmlAttributeValue(node, "area"));
            return islandDataTemplate;
        }
        private static List<SkillInfo> ReadSkillInfoListFromXml(NanoXMLNode node)
        {
            // Reads every child as one SkillInfo, made of an id string and a byte level. A child
            // whose level is outside 0 to 255 or is not a number is logged and left out of the
            // list.
            var skillInfoList = new List<SkillInfo>();
            if (node != null && node.SubNodes.Count > 0)
            {
                foreach (var subNode in node.SubNodes)
                {
                    try
                    {
                        var skillInfo = new SkillInfo();
                        skillInfo.Id = TryGetXmlAttributeValue(subNode, "id");
                        skillInfo.Level = byte.Parse(TryGetXmlAttributeValue(subNode, "level"));
                        skillInfoList.Add(skillInfo);
                    }
                    catch(Exception e)
                    {
                        DebugLog.LogFatal("{0}", e.Message + subNode.Name);
                    }
                }
            }
            return skillInfoList;
        }
        private static PassDestinyTowerAward ReadPassDestinyTowerAwardFromXml(NanoXMLNode node)
        {
            // Reads one award object rather than a list. ReadDestinyTowerTemplateFromXml uses it
            // for both the first-pass award and the normal-pass award. Unlike the list readers, it
            // neither checks the node for null nor catches parse errors.
            var passDestinyTowerAward = new PassDestinyTowerAward();
            // InvariantCulture fixes the decimal separator as '.' whatever the system locale is.
            // So "0.25" always becomes 0.25, while a comma is never taken as the decimal point.
            passDestinyTowerAward.Probability = float.Parse(TryGetXmlAttributeValue(node, "probability"), CultureInfo.InvariantCulture);
            passDestinyTowerAward.Count = byte.Parse(TryGetXmlAttributeValue(node, "count"));
            // ItemsStr is stored as unparsed text; any item format inside it is not examined here.
            passDestinyTowerAward.ItemsStr = TryGetXmlAttributeValue(node, "itemsstr");
            return passDestinyTowerAward;
        }
        private static ITemplate ReadDestinyTowerTemplateFromXml(NanoXMLNode node)
        {
            // Builds one DestinyTowerTemplate. It sets the layer number, the boss's stats, name
            // and attribute, and a link to the next layer, then reads three child sections: the
            // skill list and two award objects.
            var destinyTowerTemplate = new DestinyTowerTemplate();
            destinyTowerTemplate.Id = TryGetXmlAttributeValue(node, "id");
            destinyTowerTemplate.Layer = byte.Parse(TryGetXmlAttributeValue(node, "layer"));
            destinyTowerTemplate.BossId = TryGetXmlAttributeValue(node, "bossid");
            destinyTowerTemplate.BossLevel = byte.Parse(TryGetXmlAttributeValue(node, "bosslevel"));
            // The six boss stats are all uint. A negative or non-numeric value in any of them
            // throws and aborts the whole template.
            destinyTowerTemplate.BossHp = uint.Parse(TryGetXmlAttributeValue(node, "bosshp"));
            destinyTowerTemplate.BossAttack = uint.Parse(TryGetXmlAttributeValue(node, "bossattack"));
            destinyTowerTemplate.BossDefense = uint.Parse(TryGetXmlAttributeValue(node, "bossdefense"));
            destinyTowerTemplate.BossSpAtk = uint.Parse(TryGetXmlAttributeValue(node, "bossspatk"));
            destinyTowerTemplate.BossSpDef = uint.Parse(TryGetXmlAttributeValue(node, "bossspdef"));
            destinyTowerTemplate.BossSpeed = uint.Parse(TryGetXmlAttributeValue(node, "bossspeed"));
            destinyTowerTemplate.BossName = TryGetXmlAttributeValue(node, "bossname");
            destinyTowerTemplate.BossAttribute = (DaldedorAttributes)Enum.Parse(typeof(DaldedorAttributes),TryGetXmlAttributeValue(node, "bossattribute"));
            // NextLayerId is kept as a string id. Nothing here verifies that a template with that
            // id exists.
            destinyTowerTemplate.NextLayerId = TryGetXmlAttributeValue(node, "nextlayerid");
            var skillInfosNode = node.SubNodes.SingleOrDefault(m => m.Name == "DestinyTower_SkillInfos");
            destinyTowerTemplate.SkillInfos = ReadSkillInfoListFromXml(skillInfosNode);
            // The first-pass and normal-pass awards come from two separately named children and
            // are read into two independent PassDestinyTowerAward objects. A duplicated child name
            // would make SingleOrDefault throw.
            var firstPassAwardNode = node.SubNodes.SingleOrDefault(m => m.Name == "DestinyTower_FirstPassAward");
            destinyTowerTemplate.FirstPassAward = ReadPassDestinyTowerAwardFromXml(firstPassAwardNode);
            var normalPassAwardNode = node.SubNodes.SingleOrDefault(m => m.Name == "DestinyTower_NormalPassAward");
            destinyTowerTemplate.NormalPassAward = ReadPassDestinyTowerAwardFromXml(normalPassAwardNode);
            return destinyTowerTemplate;
        }
        private static List<ForgeEquipmentInfo> ReadForgeEquipmentInfoListFromXml(NanoXMLNode node)
        {
            // Reads every child as one ForgeEquipmentInfo with a byte rarity and a float rate.
            // Rate is parsed with InvariantCulture, so "0.3" means 0.3 on every locale. Children
            // that fail to parse are logged and skipped.
            var forgeEquipmentInfoList = new List<ForgeEquipmentInfo>();
            if (node != null && node.SubNodes.Count > 0)
            {
                foreach (var subNode in node.SubNodes)
                {
                    try
                    {
                        var forgeEquipmentInfo = new ForgeEquipmentInfo();
                        forgeEquipmentInfo.Rarity = byte.Parse(TryGetXmlAttributeValue(subNode, "rarity"));
                        forgeEquipmentInfo.Rate = float.Parse(TryGetXmlAttributeValue(subNode, "rate"), CultureInfo.InvariantCulture);
                        forgeEquipmentInfoList.Add(forgeEquipmentInfo);
                    }
                    catch(Exception e)
                    {
                        DebugLog.LogFatal("{0}", e.Message + subNode.Name);
                    }
                }
            }
            return forgeEquipmentInfoList;
        }
        private static ITemplate ReadForgeTemplateFromXml(NanoXMLNode node)
        {
            // Builds one ForgeTemplate. Level is a byte and DoubleAttributesRate is a
            // culture-invariant float. The per-rarity rates come from the Forge_ForgeInfos child,
            // and an absent child gives an empty list.
            var forgeTemplate = new ForgeTemplate();
            forgeTemplate.Id = TryGetXmlAttributeValue(node, "id");
            forgeTemplate.Level = byte.Parse(TryGetXmlAttributeValue(node, "level"));
            forgeTemplate.DoubleAttributesRate = float.Parse(TryGetXmlAttributeValue(node, "doubleattributesrate"), CultureInfo.InvariantCulture);
            var forgeInfosNode = node.SubNodes.SingleOrDefault(m => m.Name == "Forge_ForgeInfos");
            forgeTemplate.ForgeInfos = ReadForgeEquipmentInfoListFromXml(forgeInfosNode);
            return forgeTemplate;
        }
        private static DaldedorAttribute ReadDaldedorAttributeFromXml(NanoXMLNode node)
        {
            // Reads eight unsigned stats from a single node into one DaldedorAttribute. It has no
            // null check and no try/catch. The first attribute that fails to convert, in the order
            // hp through avoidcritical, stops the read and propagates.
            var daldedorAttribute = new DaldedorAttribute();
            daldedorAttribute.Hp = uint.Parse(TryGetXmlAttributeValue(node, "hp"));
            daldedorAttribute.Attack = uint.Parse(TryGetXmlAttributeValue(node, "attack"));
            daldedorAttribute.Defense = uint.Parse(TryGetXmlAttributeValue(node, "defense"));
            daldedorAttribute.SpAtk = uint.Parse(TryGetXmlAttributeValue(node, "spatk"));
            daldedorAttribute.SpDef = uint.Parse(TryGetXmlAttributeValue(node, "spdef"));
            daldedorAttribute.Speed = uint.Parse(TryGetXmlAttributeValue(node, "speed"));
            daldedorAttribute.Critical = uint.Parse(TryGetXmlAttributeValue(node, "critical"));
            daldedorAttribute.AvoidCritical = uint.Parse(TryGetXmlAttributeValue(node, "avoidcritical"));
            return daldedorAttribute;
        }
        private static ITemplate ReadGalleryTemplateFromXml(NanoXMLNode node)
        {
            // Builds one GalleryTemplate. It holds ids, a serial number and a race id, plus a stat
            // block read from the Gallery_Gallery child by ReadDaldedorAttributeFromXml.
            var galleryTemplate = new GalleryTemplate();
            galleryTemplate.Id = TryGetXmlAttributeValue(node, "id");
            galleryTemplate.DaldedorTemplateId = TryGetXmlAttributeValue(node, "daldedortemplateid");
            galleryTemplate.SerialNumber = int.Parse(TryGetXmlAttributeValue(node, "serialnumber"));
            galleryTemplate.RaceId = int.Parse(TryGetXmlAttributeValue(node, "raceid"));
            // NextGalleryTemplateId and NextGalleryId are two separate attributes, both stored as
            // raw strings without any lookup.
            galleryTemplate.NextGalleryTemplateId = TryGetXmlAttributeValue(node, "nextgallerytemplateid");
            galleryTemplate.NextGalleryId = TryGetXmlAttributeValue(node, "nextgalleryid");
            // If Gallery_Gallery is absent, null is passed to ReadDaldedorAttributeFromXml. That
            // method does not check for null itself, unlike the list readers.
            var galleryNode = node.SubNodes.SingleOrDefault(m => m.Name == "Gallery_Gallery");
            galleryTemplate.Gallery = ReadDaldedorAttributeFromXml(galleryNode);
            return galleryTemplate;
        }
        private static ITemplate ReadGenerateCountTemplateFromXml(NanoXMLNode node)
        {
            // Builds one GenerateCountTemplate from attributes only. GenerateNum and LevelLimited
            // are bytes (0 to 255), and ConsumeRealMoney is unsigned, so a negative cost throws.
            var generateCountTemplate = new GenerateCountTemplate();
            generateCountTemplate.Id = TryGetXmlAttributeValue(node, "id");
            generateCountTemplate.GenerateNum = byte.Parse(TryGetXmlAttributeValue(node, "generatenum"));
            generateCountTemplate.LevelLimited = byte.Parse(TryGetXmlAttributeValue(node, "levellimited"));
            generateCountTemplate.ConsumeRealMoney = uint.Parse(TryGetXmlAttributeValue(node, "consumerealmoney"));
            return generateCountTemplate;
        }
        private static List<IslandBoss> ReadIslandBossListFromXml(NanoXMLNode node)
        {
            // Reads every child as one IslandBoss carrying only an id. The per-child try/catch
            // still applies, so a child that throws is logged and skipped. A null or childless
            // node gives an empty list.
            var islandBossList = new List<IslandBoss>();
            if (node != null && node.SubNodes.Count > 0)
            {
                foreach (var subNode in node.SubNodes)
                {
                    try
                    {
                        var islandBoss = new IslandBoss();
                        islandBoss.Id = TryGetXmlAttributeValue(subNode, "id");
                        islandBossList.Add(islandBoss);
                    }
                    catch(Exception e)
                    {
                        DebugLog.LogFatal("{0}", e.Message + subNode.Name);
                    }
                }
            }
            return islandBossList;
        }
    }
}
