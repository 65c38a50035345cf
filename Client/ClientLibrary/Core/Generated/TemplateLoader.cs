/*Auto generated code, do not modify.*/
using System;
using System.Collections.Generic;
using Dalnolio.Daldedor.ClientLibrary.Core.Utilities;
using Dalnolio.Daldedor.ClientLibrary.Definations.ClientAssets;
using Dalnolio.Daldedor.ClientLibrary.Definations.Templates;
using Dalnolio.Daldedor.ClientLibrary.Templates;
using Dalnolio.Daldedor.ServerClientShared.Definations;
using Dalnolio.Daldedor.ServerClientShared.Templates;
using TemplateDictionary  = System.Collections.Generic.Dictionary<int, Dalnolio.Daldedor.ServerClientShared.Definations.ITemplate>;
namespace Dalnolio.Daldedor.ClientLibrary.Core.Generated
{
    internal static partial class TemplateLoader
    {
        /// <summary>
        /// Turns XML nodes into client template objects: each Read...FromXml reader takes named
        /// attributes from one NanoXMLNode, converts the text with Parse calls into numbers, enums
        /// or DateTime, and returns the filled object as ITemplate. ReadTemplateMethods maps a
        /// template type to its reader, and TemplateXmlFileNames maps the same types to a data
        /// name, so code holding only a Type can find both where its data is named and how to build
        /// each entry. Both tables list the same template types, so a type added to one belongs in
        /// the other too. ReadBundleAssetInfoListFromXml builds nested bundle lists and, unlike the
        /// readers, catches failures per entry.
        /// </summary>
        private static readonly Dictionary<Type, ReadTemplateDelegate> ReadTemplateMethods = new Dictionary<Type, ReadTemplateDelegate>
        {
            {typeof(AssetInfoTemplate), ReadAssetInfoTemplateFromXml},
			{typeof(IslandCloudTemplate), ReadIslandCloudTemplateFromXml},
			{typeof(ConfigForLuaTemplate), ReadConfigForLuaTemplateFromXml},
			{typeof(PlayerNamePostfixTemplate), ReadPlayerNamePostfixTemplateFromXml},
			{typeof(PlayerNamePrefixTemplate), ReadPlayerNamePrefixTemplateFromXml},
			{typeof(ResourceIconTemplate), ReadResourceIconTemplateFromXml},
			{typeof(ServerListTemplate), ReadServerListTemplateFromXml},
			{typeof(ResourceListTemplate), ReadResourceListTemplateFromXml},
			{typeof(ConfigTemplate), ReadConfigTemplateFromXml},
			{typeof(ActivityLoginDaldedorGiftTemplate), ReadActivityLoginDaldedorGiftTemplateFromXml},
			{typeof(ArenaDailyTemplate), ReadArenaDailyTemplateFromXml},
			{typeof(BuyGameMoneyTemplate), ReadBuyGameMoneyTemplateFromXml},
			{typeof(GlobalIslandMatchTemplate), ReadGlobalIslandMatchTemplateFromXml},
			{typeof(IslandDataTemplate), ReadIslandDataTemplateFromXml},
			{typeof(DestinyTowerTemplate), ReadDestinyTowerTemplateFromXml},
			{typeof(ForgeTemplate), ReadForgeTemplateFromXml},
			{typeof(GalleryTemplate), ReadGalleryTemplateFromXml},
			{typeof(GenerateCountTemplate), ReadGenerateCountTemplateFromXml},
			{typeof(GlobalIslandTemplate), ReadGlobalIslandTemplateFromXml},
			{typeof(GuildBossTemplate), ReadGuildBossTemplateFromXml},
			{typeof(GuildQuestTemplate), ReadGuildQuestTemplateFromXml},
			{typeof(GuildShopTemplate), ReadGuildShopTemplateFromXml},
			{typeof(GuildTemplate), ReadGuildTemplateFromXml},
			{typeof(IslandAreaTemplate), ReadIslandAreaTemplateFromXml},
			{typeof(IslandBossTemplate), ReadIslandBossTemplateFromXml},
			{typeof(IslandMasterTemplate), ReadIslandMasterTemplateFromXml},
			{typeof(IslandTreasureTemplate), ReadIslandTreasureTemplateFromXml},
			{typeof(JewelTemplate), ReadJewelTemplateFromXml},
			{typeof(PlayerEquipmentForgeTemplate), ReadPlayerEquipmentForgeTemplateFromXml},
			{typeof(DaldedorContestMobTemplate), ReadDaldedorContestMobTemplateFromXml},
			{typeof(DaldedorWonderTradePlusTemplate), ReadDaldedorWonderTradePlusTemplateFromXml},
			{typeof(PrivateIslandTemplate), ReadPrivateIslandTemplateFromXml},
			{typeof(RareGachaPartOneTemplate), ReadRareGachaPartOneTemplateFromXml},
			{typeof(RareGachaPartTwoTemplate), ReadRareGachaPartTwoTemplateFromXml},
			{typeof(RechargeTemplate), ReadRechargeTemplateFromXml},
			{typeof(RelicAttributeTemplate), ReadRelicAttributeTemplateFromXml},
			{typeof(DaldedorEquipmentBoxTemplate), ReadDaldedorEquipmentBoxTemplateFromXml},
			{typeof(PlayerEquipmentTemplate), ReadPlayerEquipmentTemplateFromXml},
			{typeof(DaldedorWonderTradeTemplate), ReadDaldedorWonderTradeTemplateFromXml},
			{typeof(RefreshByGameMoneyTemplate), ReadRefreshByGameMoneyTemplateFromXml},
			{typeof(RefreshByRealMoneyTemplate), ReadRefreshByRealMoneyTemplateFromXml},
			{typeof(AttributeTemplate), ReadAttributeTemplateFromXml},
			{typeof(DaldedorBagExpandTemplate), ReadDaldedorBagExpandTemplateFromXml},
			{typeof(NormalGachaTemplate), ReadNormalGachaTemplateFromXml},
			{typeof(RareGachaTemplate), ReadRareGachaTemplateFromXml},
			{typeof(EquipmentBagExpandTemplate), ReadEquipmentBagExpandTemplateFromXml},
			{typeof(ActivityCountdownGiftTemplate), ReadActivityCountdownGiftTemplateFromXml},
			{typeof(ShopTemplate), ReadShopTemplateFromXml},
			{typeof(SloganTemplate), ReadSloganTemplateFromXml},
			{typeof(StageBossTemplate), ReadStageBossTemplateFromXml},
			{typeof(StageTemplate), ReadStageTemplateFromXml},
			{typeof(ArenaShopTemplate), ReadArenaShopTemplateFromXml},
			{typeof(PlayerTemplate), ReadPlayerTemplateFromXml},
			{typeof(DaldedorItemTemplate), ReadDaldedorItemTemplateFromXml},
			{typeof(DaldedorLevelUpTemplate), ReadDaldedorLevelUpTemplateFromXml},
			{typeof(FriendTreeTemplate), ReadFriendTreeTemplateFromXml},
			{typeof(PlayerLevelUpTemplate), ReadPlayerLevelUpTemplateFromXml},
			{typeof(DaldedorEquipmentLevelUpTemplate), ReadDaldedorEquipmentLevelUpTemplateFromXml},
			{typeof(DaldedorSkillTemplate), ReadDaldedorSkillTemplateFromXml},
			{typeof(DaldedorTemplate), ReadDaldedorTemplateFromXml},
			{typeof(DaldedorEggTemplate), ReadDaldedorEggTemplateFromXml},
			{typeof(TreasureBoxTemplate), ReadTreasureBoxTemplateFromXml},
			{typeof(TutorialQuestTemplate), ReadTutorialQuestTemplateFromXml},
			{typeof(TutorialTemplate), ReadTutorialTemplateFromXml},
			{typeof(VipBoxTemplate), ReadVipBoxTemplateFromXml},
			{typeof(VipTemplate), ReadVipTemplateFromXml},
			{typeof(WarGuildAwardTemplate), ReadWarGuildAwardTemplateFromXml},
			{typeof(WarAwardTemplate), ReadWarAwardTemplateFromXml},
			{typeof(WarMilitaryRankTemplate), ReadWarMilitaryRankTemplateFromXml},
			{typeof(WarMonsterRefreshTemplate), ReadWarMonsterRefreshTemplateFromXml},
			{typeof(WarMonsterTemplate), ReadWarMonsterTemplateFromXml},
			{typeof(WarZoneTemplate), ReadWarZoneTemplateFromXml},
			
       };
        
        /// <summary>
        /// Each template type is paired with the name its XML data goes by; the name mostly drops
        /// the Template suffix, e.g. DaldedorEggTemplate gives "DaldedorEgg", while
        /// AssetInfoTemplate is paired with "Assets".
        /// </summary>
        private static readonly Dictionary<Type, string> TemplateXmlFileNames = new Dictionary<Type, string>
        {
            {typeof(AssetInfoTemplate), "Assets"},
			{typeof(IslandCloudTemplate), "IslandCloud"},
			{typeof(ConfigForLuaTemplate), "ConfigForLua"},
			{typeof(PlayerNamePostfixTemplate), "PlayerNamePostfix"},
			{typeof(PlayerNamePrefixTemplate), "PlayerNamePrefix"},
			{typeof(ResourceIconTemplate), "ResourceIcon"},
			{typeof(ServerListTemplate), "ServerList"},
			{typeof(ResourceListTemplate), "ResourceList"},
			{typeof(ConfigTemplate), "Config"},
			{typeof(ActivityLoginDaldedorGiftTemplate), "ActivityLoginDaldedorGift"},
			{typeof(ArenaDailyTemplate), "ArenaDaily"},
			{typeof(BuyGameMoneyTemplate), "BuyGameMoney"},
			{typeof(GlobalIslandMatchTemplate), "GlobalIslandMatch"},
			{typeof(IslandDataTemplate), "IslandData"},
			{typeof(DestinyTowerTemplate), "DestinyTower"},
			{typeof(ForgeTemplate), "Forge"},
			{typeof(GalleryTemplate), "Gallery"},
			{typeof(GenerateCountTemplate), "GenerateCount"},
			{typeof(GlobalIslandTemplate), "GlobalIsland"},
			{typeof(GuildBossTemplate), "GuildBoss"},
			{typeof(GuildQuestTemplate), "GuildQuest"},
			{typeof(GuildShopTemplate), "GuildShop"},
			{typeof(GuildTemplate), "Guild"},
			{typeof(IslandAreaTemplate), "IslandArea"},
			{typeof(IslandBossTemplate), "IslandBoss"},
			{typeof(IslandMasterTemplate), "IslandMaster"},
			{typeof(IslandTreasureTemplate), "IslandTreasure"},
			{typeof(JewelTemplate), "Jewel"},
			{typeof(PlayerEquipmentForgeTemplate), "PlayerEquipmentForgeTemplate"},
			{typeof(DaldedorContestMobTemplate), "DaldedorContestMob"},
			{typeof(DaldedorWonderTradePlusTemplate), "DaldedorWonderTradePlus"},
			{typeof(PrivateIslandTemplate), "PrivateIsland"},
			{typeof(RareGachaPartOneTemplate), "RareGachaPartOne"},
			{typeof(RareGachaPartTwoTemplate), "RareGachaPartTwo"},
			{typeof(RechargeTemplate), "Recharge"},
			{typeof(RelicAttributeTemplate), "RelicAttribute"},
			{typeof(DaldedorEquipmentBoxTemplate), "DaldedorEquipmentBox"},
			{typeof(PlayerEquipmentTemplate), "PlayerEquipment"},
			{typeof(DaldedorWonderTradeTemplate), "DaldedorWonderTrade"},
			{typeof(RefreshByGameMoneyTemplate), "RefreshByGameMoney"},
			{typeof(RefreshByRealMoneyTemplate), "RefreshByRealMoney"},
			{typeof(AttributeTemplate), "Attribute"},
			{typeof(DaldedorBagExpandTemplate), "DaldedorBagExpand"},
			{typeof(NormalGachaTemplate), "NormalGacha"},
			{typeof(RareGachaTemplate), "RareGacha"},
			{typeof(EquipmentBagExpandTemplate), "EquipmentBagExpand"},
			{typeof(ActivityCountdownGiftTemplate), "ActivityCountdownGift"},
			{typeof(ShopTemplate), "Shop"},
			{typeof(SloganTemplate), "Slogan"},
			{typeof(StageBossTemplate), "StageBoss"},
			{typeof(StageTemplate), "Stage"},
			{typeof(ArenaShopTemplate), "ArenaShop"},
			{typeof(PlayerTemplate), "Player"},
			{typeof(DaldedorItemTemplate), "DaldedorItem"},
			{typeof(DaldedorLevelUpTemplate), "DaldedorLevelUp"},
			{typeof(FriendTreeTemplate), "FriendTree"},
			{typeof(PlayerLevelUpTemplate), "PlayerLevelUp"},
			{typeof(DaldedorEquipmentLevelUpTemplate), "DaldedorEquipmentLevelUp"},
			{typeof(DaldedorSkillTemplate), "DaldedorSkill"},
			{typeof(DaldedorTemplate), "Daldedor"},
			{typeof(DaldedorEggTemplate), "DaldedorEgg"},
			{typeof(TreasureBoxTemplate), "TreasureBox"},
			{typeof(TutorialQuestTemplate), "TutorialQuest"},
			{typeof(TutorialTemplate), "Tutorial"},
			{typeof(VipBoxTemplate), "VipBox"},
			{typeof(VipTemplate), "Vip"},
			{typeof(WarGuildAwardTemplate), "WarGuildAward"},
			{typeof(WarAwardTemplate), "WarAward"},
			{typeof(WarMilitaryRankTemplate), "WarMilitaryRank"},
			{typeof(WarMonsterRefreshTemplate), "WarMonsterRefresh"},
			{typeof(WarMonsterTemplate), "WarMonster"},
			{typeof(WarZoneTemplate), "WarZone"},
			
        };

        /// <summary>
        /// Builds an AssetInfoTemplate; assettype and assetclass go through Enum.Parse, which here
        /// is case-sensitive and also accepts a numeric string, so "3" yields enum value 3 even if
        /// no member has that value.
        /// </summary>
        private static ITemplate ReadAssetInfoTemplateFromXml(NanoXMLNode node)
        {
            // Initializer assignments run in written order, so if Enum.Parse throws on assettype,
            // assetclass and assetname are never read and no template is returned.
            var template = new AssetInfoTemplate
            {
				Id = TryGetXmlAttributeValue(node, "id", null),AssetType = (AssetTypes)Enum.Parse(typeof(AssetTypes), TryGetXmlAttributeValue(node, "assettype", null)),AssetClass = (AssetClasses)Enum.Parse(typeof(AssetClasses), TryGetXmlAttributeValue(node, "assetclass", null)),AssetName = TryGetXmlAttributeValue(node, "assetname", null),
            };
            
            return template;
        }		
		
/// <summary>
/// Builds an IslandCloudTemplate; sn is parsed as a byte, so only 0 to 255 is accepted and "256"
/// throws OverflowException, while x, y and area throw FormatException on text such as "1.5".
/// </summary>
private static ITemplate ReadIslandCloudTemplateFromXml(NanoXMLNode node)
        {
            var template = new IslandCloudTemplate
            {
				Id = TryGetXmlAttributeValue(node, "id", null),Sn = byte.Parse(TryGetXmlAttributeValue(node, "sn", null)),X = int.Parse(TryGetXmlAttributeValue(node, "x", null)),Y = int.Parse(TryGetXmlAttributeValue(node, "y", null)),ResId = TryGetXmlAttributeValue(node, "resid", null),area = int.Parse(TryGetXmlAttributeValue(node, "area", null)),
            };
            
            return template;
        }		
		
/// <summary>
/// Only id and filename are copied, with no Parse step, so the text is stored exactly as read.
/// </summary>
private static ITemplate ReadConfigForLuaTemplateFromXml(NanoXMLNode node)
        {
            var template = new ConfigForLuaTemplate
            {
				Id = TryGetXmlAttributeValue(node, "id", null),FileName = TryGetXmlAttributeValue(node, "filename", null),
            };
            
            return template;
        }		
		
/// <summary>
/// gender goes through Enum.Parse into GenderTypes; a name that matches no member throws
/// ArgumentException and the whole entry is lost.
/// </summary>
private static ITemplate ReadPlayerNamePostfixTemplateFromXml(NanoXMLNode node)
        {
            var template = new PlayerNamePostfixTemplate
            {
				Id = TryGetXmlAttributeValue(node, "id", null),Name = TryGetXmlAttributeValue(node, "name", null),Gender = (GenderTypes)Enum.Parse(typeof(GenderTypes), TryGetXmlAttributeValue(node, "gender", null)),
            };
            
            return template;
        }		
		
/// <summary>
/// Reads only id and name, with no gender attribute, unlike the postfix reader above.
/// </summary>
private static ITemplate ReadPlayerNamePrefixTemplateFromXml(NanoXMLNode node)
        {
            var template = new PlayerNamePrefixTemplate
            {
				Id = TryGetXmlAttributeValue(node, "id", null),Name = TryGetXmlAttributeValue(node, "name", null),
            };
            
            return template;
        }		
		
/// <summary>
/// The three limits are parsed into different widths: game money as ulong, up to
/// 18446744073709551615, real money and honor as uint, up to 4294967295; a negative such as "-1"
/// throws OverflowException for each of them.
/// </summary>
private static ITemplate ReadResourceIconTemplateFromXml(NanoXMLNode node)
        {
            var template = new ResourceIconTemplate
            {
				Id = TryGetXmlAttributeValue(node, "id", null),GameMoneyLowerLimit = ulong.Parse(TryGetXmlAttributeValue(node, "gamemoneylowerlimit", null)),RealMoneyLowerLimit = uint.Parse(TryGetXmlAttributeValue(node, "realmoneylowerlimit", null)),HonorLowerLimit = uint.Parse(TryGetXmlAttributeValue(node, "honorlowerlimit", null)),Picture = TryGetXmlAttributeValue(node, "picture", null),
            };
            
            return template;
        }		
		
/// <summary>
/// Builds a ServerListTemplate from string, integer, enum and date attributes.
/// </summary>
private static ITemplate ReadServerListTemplateFromXml(NanoXMLNode node)
        {
            // serveropentime uses DateTime.Parse under the current culture, so an ambiguous
            // day/month string can give different dates on devices with different culture
            // settings; servertype must name a ServerTagTypes member.
            var template = new ServerListTemplate
            {
				Id = TryGetXmlAttributeValue(node, "id", null),ServerName = TryGetXmlAttributeValue(node, "servername", null),ServerUri = TryGetXmlAttributeValue(node, "serveruri", null),ChatServerUri = TryGetXmlAttributeValue(node, "chatserveruri", null),ServerOpenTime = DateTime.Parse(TryGetXmlAttributeValue(node, "serveropentime", null)),ServerZoneId = int.Parse(TryGetXmlAttributeValue(node, "serverzoneid", null)),ServerType = (ServerTagTypes)Enum.Parse(typeof(ServerTagTypes), TryGetXmlAttributeValue(node, "servertype", null)),ServerId = int.Parse(TryGetXmlAttributeValue(node, "serverid", null)),
            };
            
            return template;
        }
        /// <summary>
        /// Builds the BundleAssetInfo list from the child nodes of node; a null node or one with no
        /// children yields an empty list rather than null.
        /// </summary>
        private static List<ResourceListTemplate.BundleAssetInfo> ReadBundleAssetInfoListFromXml(NanoXMLNode node) {
            List<ResourceListTemplate.BundleAssetInfo> bundleAssets = new List<ResourceListTemplate.BundleAssetInfo>();
            // The null check runs first, so node.SubNodes is never touched on a null node.
            if (node != null && node.SubNodes.Count > 0)
            {
                foreach (NanoXMLNode nodeAssetInfo in node.SubNodes)
                {
                    // The try wraps each child on its own, so one bad entry is logged and dropped
                    // while later siblings still load; the returned list can therefore be shorter
                    // than node.SubNodes.
                    try {
                        ResourceListTemplate.BundleAssetInfo bundleAsset = new ResourceListTemplate.BundleAssetInfo();
                        // assetid, name, assetpath and assetversion are kept as raw strings with
                        // no parsing, so they cannot cause a format error here.
                        bundleAsset.AssetId = TryGetXmlAttributeValue(nodeAssetInfo, "assetid", null);
                        bundleAsset.Name = TryGetXmlAttributeValue(nodeAssetInfo, "name", null);
                       	bundleAsset.AssetPath = TryGetXmlAttributeValue(nodeAssetInfo, "assetpath", null);
                       	bundleAsset.AssetVersion = TryGetXmlAttributeValue(nodeAssetInfo, "assetversion", null);
                       	// isbuiltin must be integer text: "1" gives true, any other integer such
                       	// as "0" or "2" gives false, and text such as "yes" throws FormatException
                       	// into the catch below.
                       	bundleAsset.IsBuiltIn = int.Parse(TryGetXmlAttributeValue(nodeAssetInfo, "isbuiltin", null))==1?true:false;
                       	// Add comes last in the try, so an entry that fails on any earlier field
                       	// never reaches the list half-filled.
                       	bundleAssets.Add(bundleAsset);
                   	} catch (Exception e) {
                       	// The logged text is the exception message followed directly by the child
                       	// node's name with no separator, e.g. a message ending "format." and node
                       	// name "asset" give "...format.asset".
                       	Dalnolio.Daldedor.ClientLibrary.Core.DebugTools.DebugLog.LogFatal("{0}", e.Message + nodeAssetInfo.Name);
                    }
                }
            }
            // Callers get a list in all cases, possibly empty, never null.
            return bundleAssets;
        }        		
        
    }
}
