/*
 * Builds client-side template objects from NanoXML nodes for creature, egg, box, tutorial, VIP and
 * war data, with one reader per template type that returns its result as ITemplate. Each reader
 * creates a new template and copies attribute strings through TryGetXmlAttributeValue. It converts
 * numeric, enum and flag fields with the framework Parse methods, so a malformed or out-of-range
 * value throws out of the reader. Nested lists come from named child nodes found with
 * SingleOrDefault. They are passed to ReadTemplateWithCountListFromXml or, for tutorial random
 * loot, to ReadTutorialRandomLootInfoListFromXml. The readers share no state.
 */
using System;
using System.Linq;
using Dalnolio.Daldedor.ClientLibrary.Core.Utilities;
using Dalnolio.Daldedor.ClientLibrary.Core.DebugTools;
using Dalnolio.Daldedor.ServerClientShared.Definations;
using Dalnolio.Daldedor.ServerClientShared.Templates;
namespace Dalnolio.Daldedor.ClientLibrary.Core.Generated
{
	internal static partial class TemplateLoader
	{
		/// <summary>
		/// Fills a DaldedorTemplate field by field in the order written, and the first attribute
		/// that fails to parse aborts the method with an exception, so no partial template is
		/// returned. Numeric fields must fit their declared type: serialnumber is a ushort, so
		/// "70000" throws OverflowException, and the uint stats reject "-1" the same way. The enum
		/// fields use Enum.Parse, which is case-sensitive here and accepts a member name or a
		/// numeric string; an unknown name throws ArgumentException.
		/// </summary>
		private static Dalnolio.Daldedor.ServerClientShared.Definations.ITemplate ReadDaldedorTemplateFromXml(NanoXMLNode node)
		{
			// A new template is created on each call, and nothing is cached between nodes.
			var template = new Dalnolio.Daldedor.ServerClientShared.Templates.DaldedorTemplate();

			// 识别码
			template.Id = TryGetXmlAttributeValue(node, "id");
			// 名称
			template.Name = TryGetXmlAttributeValue(node, "name");
			// 编号(图鉴、ET地址)
			template.SerialNumber = ushort.Parse(TryGetXmlAttributeValue(node, "serialnumber"));
			// 属性
			template.Attribute = (DaldedorAttributes)Enum.Parse(typeof(DaldedorAttributes), TryGetXmlAttributeValue(node, "attribute"));
			// 稀有度
			template.Rarity = byte.Parse(TryGetXmlAttributeValue(node, "rarity"));
			// 进化后缀
			template.EvolvePostfix = TryGetXmlAttributeValue(node, "evolvepostfix");
			// 种族ID
			template.RaceId = int.Parse(TryGetXmlAttributeValue(node, "raceid"));
			// 种族编号
			template.RaceSerialNumber = byte.Parse(TryGetXmlAttributeValue(node, "raceserialnumber"));
			// 进化类型
			template.EvolveType = (EvolveTypes)Enum.Parse(typeof(EvolveTypes), TryGetXmlAttributeValue(node, "evolvetype"));
			// 技能槽数
			template.SkillCount = byte.Parse(TryGetXmlAttributeValue(node, "skillcount"));
			// 进化目标ID
			template.EvolveId = TryGetXmlAttributeValue(node, "evolveid");
			// 进化游戏币
			template.EvolveGameMoney = uint.Parse(TryGetXmlAttributeValue(node, "evolvegamemoney"));
			// 进化需消耗材料宝可梦稀有度
			template.EvolveConsumeDaldedorRarity = byte.Parse(TryGetXmlAttributeValue(node, "evolveconsumedaldedorrarity"));
			// 进化需消耗材料宝可梦数量
			template.EvolveConsumeDaldedorCount = byte.Parse(TryGetXmlAttributeValue(node, "evolveconsumedaldedorcount"));
			// 生命
			template.Hp = uint.Parse(TryGetXmlAttributeValue(node, "hp"));
			// 攻击
			template.Attack = uint.Parse(TryGetXmlAttributeValue(node, "attack"));
			// 防御
			template.Defense = uint.Parse(TryGetXmlAttributeValue(node, "defense"));
			// 魔攻
			template.SpAtk = uint.Parse(TryGetXmlAttributeValue(node, "spatk"));
			// 魔防
			template.SpDef = uint.Parse(TryGetXmlAttributeValue(node, "spdef"));
			// 速度
			template.Speed = uint.Parse(TryGetXmlAttributeValue(node, "speed"));
			// 生命个体值
			template.IndividualHp = uint.Parse(TryGetXmlAttributeValue(node, "individualhp"));
			// 攻击个体值
			template.IndividualAttack = uint.Parse(TryGetXmlAttributeValue(node, "individualattack"));
			// 防御个体值
			template.IndividualDefense = uint.Parse(TryGetXmlAttributeValue(node, "individualdefense"));
			// 魔攻个体值
			template.IndividualSpAtk = uint.Parse(TryGetXmlAttributeValue(node, "individualspatk"));
			// 魔防个体值
			template.IndividualSpDef = uint.Parse(TryGetXmlAttributeValue(node, "individualspdef"));
			// 速度个体值
			template.IndividualSpeed = uint.Parse(TryGetXmlAttributeValue(node, "individualspeed"));
			// 生命成长值
			template.GrowHp = uint.Parse(TryGetXmlAttributeValue(node, "growhp"));
			// 攻击成长值
			template.GrowAttack = uint.Parse(TryGetXmlAttributeValue(node, "growattack"));
			// 防御成长值
			template.GrowDefense = uint.Parse(TryGetXmlAttributeValue(node, "growdefense"));
			// 魔攻成长值
			template.GrowSpAtk = uint.Parse(TryGetXmlAttributeValue(node, "growspatk"));
			// 魔防成长值
			template.GrowSpDef = uint.Parse(TryGetXmlAttributeValue(node, "growspdef"));
			// 速度成长值
			template.GrowSpeed = uint.Parse(TryGetXmlAttributeValue(node, "growspeed"));
			// 高度(厘米)
			template.Height = uint.Parse(TryGetXmlAttributeValue(node, "height"));
			// 体重(公斤)
			template.Weight = uint.Parse(TryGetXmlAttributeValue(node, "weight"));
			// 技能1
			template.Skill1 = TryGetXmlAttributeValue(node, "skill1");
			// 技能2
			template.Skill2 = TryGetXmlAttributeValue(node, "skill2");
			// 技能3
			template.Skill3 = TryGetXmlAttributeValue(node, "skill3");
			// 技能4
			template.Skill4 = TryGetXmlAttributeValue(node, "skill4");
			// 技能5
			template.Skill5 = TryGetXmlAttributeValue(node, "skill5");
			// 技能6
			template.Skill6 = TryGetXmlAttributeValue(node, "skill6");
			// 最大成长等级
			template.MaxLevel = byte.Parse(TryGetXmlAttributeValue(node, "maxlevel"));
			// 小图
			template.PictureLittle = TryGetXmlAttributeValue(node, "picturelittle");
			// 大图
			template.PictureBig = TryGetXmlAttributeValue(node, "picturebig");
			// 描述
			template.Description = TryGetXmlAttributeValue(node, "description");
			// 进化材料
			template.EvolveItems = ReadTemplateWithCountListFromXml(node.SubNodes.SingleOrDefault((n) => n.Name.Equals("evolveitems")));
			// By this point EvolveItems has been taken from the single child named exactly
			// "evolveitems", matched case-sensitively. Two such children make SingleOrDefault
			// throw InvalidOperationException, and if there are none, null is passed on to
			// ReadTemplateWithCountListFromXml.
			return template;
		}
		/// <summary>
		/// Reads an egg template; lootitemsstr is kept as the raw string, and lootcount must be 0
		/// to 255 because it is parsed as a byte.
		/// </summary>
		private static Dalnolio.Daldedor.ServerClientShared.Definations.ITemplate ReadDaldedorEggTemplateFromXml(NanoXMLNode node)
		{
			return new Dalnolio.Daldedor.ServerClientShared.Templates.DaldedorEggTemplate
			{
				// 识别码
				Id = TryGetXmlAttributeValue(node, "id"),
				// 名称
				Name = TryGetXmlAttributeValue(node, "name"),
				// 宝可梦蛋编号
				DaldedorEggId = TryGetXmlAttributeValue(node, "daldedoreggid"),
				// 包含数量
				LootCount = byte.Parse(TryGetXmlAttributeValue(node, "lootcount")),
				// 包含宝可梦
				LootItemsStr = TryGetXmlAttributeValue(node, "lootitemsstr"),
			};
		}
		/// <summary>
		/// Same shape as the egg reader plus a purchase cost: requirerealmoney is a signed int, so
		/// a negative value parses, while a lootcount above 255 throws OverflowException.
		/// </summary>
		private static Dalnolio.Daldedor.ServerClientShared.Definations.ITemplate ReadTreasureBoxTemplateFromXml(NanoXMLNode node)
		{
			return new Dalnolio.Daldedor.ServerClientShared.Templates.TreasureBoxTemplate
			{
				// 识别码
				Id = TryGetXmlAttributeValue(node, "id"),
				// 名称
				Name = TryGetXmlAttributeValue(node, "name"),
				// 宝箱编号
				TreasureBoxId = TryGetXmlAttributeValue(node, "treasureboxid"),
				// 花费现金
				RequireRealMoney = int.Parse(TryGetXmlAttributeValue(node, "requirerealmoney")),
				// 物品消费
				RequireItem = TryGetXmlAttributeValue(node, "requireitem"),
				// 包含数量
				LootCount = byte.Parse(TryGetXmlAttributeValue(node, "lootcount")),
				// 包含物品
				LootItemsStr = TryGetXmlAttributeValue(node, "lootitemsstr"),
			};
		}
		/// <summary>
		/// Reads a tutorial quest; only serialnumber is converted, and the event fields stay as
		/// strings.
		/// </summary>
		private static Dalnolio.Daldedor.ServerClientShared.Definations.ITemplate ReadTutorialQuestTemplateFromXml(NanoXMLNode node)
		{
			return new Dalnolio.Daldedor.ServerClientShared.Templates.TutorialQuestTemplate
			{
				// 识别码
				Id = TryGetXmlAttributeValue(node, "id"),
				// 任务编号
				SerialNumber = int.Parse(TryGetXmlAttributeValue(node, "serialnumber")),
				// 触发事件
				TriggerEvent = TryGetXmlAttributeValue(node, "triggerevent"),
				// 完成事件
				CompleteEvent = TryGetXmlAttributeValue(node, "completeevent"),
			};
		}
		/// <summary>
		/// Turns the children of a randomloots node into TutorialRandomLootInfo entries, and
		/// tolerates both a null node and bad entries.
		/// </summary>
		private static System.Collections.Generic.List<Dalnolio.Daldedor.ServerClientShared.Definations.TutorialRandomLootInfo> ReadTutorialRandomLootInfoListFromXml(NanoXMLNode node)
		{
			var result = new System.Collections.Generic.List<Dalnolio.Daldedor.ServerClientShared.Definations.TutorialRandomLootInfo>();
			// A null node (no randomloots child) or one with no children yields an empty list
			// rather than null.
			if (node != null && node.SubNodes.Count > 0)
			{
				// Every child is read whatever its element name is.
				foreach (var subNode in node.SubNodes)
				{
					// The try wraps each child separately, so one failing entry is skipped and the
					// rest still load.
					try
					{
						var loot = new Dalnolio.Daldedor.ServerClientShared.Definations.TutorialRandomLootInfo();
						loot.LootStr = TryGetXmlAttributeValue(subNode, "lootstr");
						loot.Count = int.Parse(TryGetXmlAttributeValue(subNode, "count"));
						// The entry is added only after both fields are set, so a child whose
						// count fails to parse leaves no half-filled entry behind. For example,
						// children with counts "3", "x" and "5" give a list of two entries.
						result.Add(loot);
					}
					catch (Exception ex)
					{
						// The exception message and the child's name are joined with no separator
						// before logging.
						DebugLog.LogFatal("{0}", ex.Message + subNode.Name);
					}
				}
			}
			return result;
		}
		/// <summary>
		/// Reads a tutorial reward; gamemoney is parsed as long and exp as int. Any error in these
		/// attributes propagates, unlike errors inside the randomloots child, which the list reader
		/// above logs and skips.
		/// </summary>
		private static Dalnolio.Daldedor.ServerClientShared.Definations.ITemplate ReadTutorialTemplateFromXml(NanoXMLNode node)
		{
			var template = new Dalnolio.Daldedor.ServerClientShared.Templates.TutorialTemplate();

			// 识别码
			template.Id = TryGetXmlAttributeValue(node, "id");
			// 位置
			template.Position = TryGetXmlAttributeValue(node, "position");
			// 副本
			template.StageId = TryGetXmlAttributeValue(node, "stageid");
			// 奖励经验
			template.Exp = int.Parse(TryGetXmlAttributeValue(node, "exp"));
			// 奖励游戏币
			template.GameMoney = long.Parse(TryGetXmlAttributeValue(node, "gamemoney"));
			// 物品掉落
			template.ItemLootStr = TryGetXmlAttributeValue(node, "itemlootstr");
			// 宝可梦掉落
			template.DaldedorLootStr = TryGetXmlAttributeValue(node, "daldedorlootstr");
			// 装备掉落
			template.PlayerEquipmentLootStr = TryGetXmlAttributeValue(node, "playerequipmentlootstr");
			// 随机物品
			template.RandomLoots = ReadTutorialRandomLootInfoListFromXml(node.SubNodes.SingleOrDefault((n) => n.Name.Equals("randomloots")));
			// RandomLoots is never null here, because a missing randomloots child becomes an empty
			// list; two randomloots children still make SingleOrDefault throw.
			return template;
		}
		/// <summary>
		/// Reads a VIP box: requireviplevel is a byte and consumerealmoney a uint, so negative
		/// values throw, and the item list comes from the child named exactly "items".
		/// </summary>
		private static Dalnolio.Daldedor.ServerClientShared.Definations.ITemplate ReadVipBoxTemplateFromXml(NanoXMLNode node)
		{
			var template = new Dalnolio.Daldedor.ServerClientShared.Templates.VipBoxTemplate();

			// 识别码
			template.Id = TryGetXmlAttributeValue(node, "id");
			// 显示物品识别码
			template.ItemId = TryGetXmlAttributeValue(node, "itemid");
			// 需要vip等级
			template.RequireVipLevel = byte.Parse(TryGetXmlAttributeValue(node, "requireviplevel"));
			// 消费现金
			template.ConsumeRealMoney = uint.Parse(TryGetXmlAttributeValue(node, "consumerealmoney"));
			// VIP宝箱物品
			template.Items = ReadTemplateWithCountListFromXml(node.SubNodes.SingleOrDefault((n) => n.Name.Equals("items")));
			return template;
		}
		/// <summary>
		/// Flags such as RealMoneyRefreshDaldedor are stored as integers and become true only when
		/// the value is exactly 1; 0, 2 or -1 all read as false, and a non-numeric value throws.
		/// </summary>
		private static Dalnolio.Daldedor.ServerClientShared.Definations.ITemplate ReadVipTemplateFromXml(NanoXMLNode node)
		{
			// Initializer members are evaluated in the order written, so the first failing Parse
			// stops construction and later attributes are never read.
			return new Dalnolio.Daldedor.ServerClientShared.Templates.VipTemplate
			{
				// 识别码
				Id = TryGetXmlAttributeValue(node, "id"),
				// vip等级
				Level = byte.Parse(TryGetXmlAttributeValue(node, "level")),
				// 提升vip需累计现金
				RealMoney = uint.Parse(TryGetXmlAttributeValue(node, "realmoney")),
				// 每日可购买游戏币次数
				BuyGameMoneyCount = byte.Parse(TryGetXmlAttributeValue(node, "buygamemoneycount")),
				// 每日可购买快速战斗次数
				BuyFastFightCount = byte.Parse(TryGetXmlAttributeValue(node, "buyfastfightcount")),
				// 每日可购买挑战世界BOSS次数
				BuyFightWithBossCount = byte.Parse(TryGetXmlAttributeValue(node, "buyfightwithbosscount")),
				// 每日可重置机关塔次数
				ResetDestinyTowerCount = byte.Parse(TryGetXmlAttributeValue(node, "resetdestinytowercount")),
				// 是否可以花钱刷新宝可梦
				RealMoneyRefreshDaldedor = int.Parse(TryGetXmlAttributeValue(node, "realmoneyrefreshdaldedor")) == 1,
				// 每日可购买竞技场挑战次数
				BuyArenaFightCount = byte.Parse(TryGetXmlAttributeValue(node, "buyarenafightcount")),
				// 是否可以扫荡世界BOSS
				CanSweepBoss = int.Parse(TryGetXmlAttributeValue(node, "cansweepboss")) == 1,
				// 是否可以刷新商店
				CanRefreshShop = int.Parse(TryGetXmlAttributeValue(node, "canrefreshshop")) == 1,
				// 是否可以自定义头像
				CustomAvatar = int.Parse(TryGetXmlAttributeValue(node, "customavatar")) == 1,
				// 可锻造玩家装备次数
				ForgePlayerEquipmentCount = byte.Parse(TryGetXmlAttributeValue(node, "forgeplayerequipmentcount")),
				// VIP宝箱
				VipBox = TryGetXmlAttributeValue(node, "vipbox"),
				// 可捐献次数
				GuildDonationCount = byte.Parse(TryGetXmlAttributeValue(node, "guilddonationcount")),
				// 他人造访罚金比例
				IslandAction = int.Parse(TryGetXmlAttributeValue(node, "islandaction")),
				// 特権描述
				PrivilegeDescription = TryGetXmlAttributeValue(node, "privilegedescription"),
			};
		}
		/// <summary>
		/// Reads a guild war award band; the two rank limits are parsed independently, and nothing
		/// here checks how they relate to each other.
		/// </summary>
		private static Dalnolio.Daldedor.ServerClientShared.Definations.ITemplate ReadWarGuildAwardTemplateFromXml(NanoXMLNode node)
		{
			var template = new Dalnolio.Daldedor.ServerClientShared.Templates.WarGuildAwardTemplate();

			// 识别码
			template.Id = TryGetXmlAttributeValue(node, "id");
			// 排名上限
			template.RankUpperLimit = int.Parse(TryGetXmlAttributeValue(node, "rankupperlimit"));
			// 排名下限
			template.RankLowerLimit = int.Parse(TryGetXmlAttributeValue(node, "ranklowerlimit"));
			// 完胜获胜奖励
			template.PerfectVictoryAwards = ReadTemplateWithCountListFromXml(node.SubNodes.SingleOrDefault((n) => n.Name.Equals("perfectvictoryawards")));
			// 胜
			template.VictoryAwards = ReadTemplateWithCountListFromXml(node.SubNodes.SingleOrDefault((n) => n.Name.Equals("victoryawards")));
			// 平
			template.TieAwards = ReadTemplateWithCountListFromXml(node.SubNodes.SingleOrDefault((n) => n.Name.Equals("tieawards")));
			// 负
			template.LoseAwards = ReadTemplateWithCountListFromXml(node.SubNodes.SingleOrDefault((n) => n.Name.Equals("loseawards")));
			// 崩盘负
			template.CrashLoseAwards = ReadTemplateWithCountListFromXml(node.SubNodes.SingleOrDefault((n) => n.Name.Equals("crashloseawards")));
			// Each of the five award lists comes from its own child node looked up by exact name;
			// a repeated child name throws, and a missing one passes null to
			// ReadTemplateWithCountListFromXml.
			return template;
		}
		/// <summary>
		/// Parses the same attributes and child nodes as the guild award reader but produces a
		/// WarAwardTemplate, so the two readers only stay in step if they are edited together.
		/// </summary>
		private static Dalnolio.Daldedor.ServerClientShared.Definations.ITemplate ReadWarAwardTemplateFromXml(NanoXMLNode node)
		{
			var template = new Dalnolio.Daldedor.ServerClientShared.Templates.WarAwardTemplate();

			// 识别码
			template.Id = TryGetXmlAttributeValue(node, "id");
			// 排名上限
			template.RankUpperLimit = int.Parse(TryGetXmlAttributeValue(node, "rankupperlimit"));
			// 排名下限
			template.RankLowerLimit = int.Parse(TryGetXmlAttributeValue(node, "ranklowerlimit"));
			// 完胜获胜奖励
			template.PerfectVictoryAwards = ReadTemplateWithCountListFromXml(node.SubNodes.SingleOrDefault((n) => n.Name.Equals("perfectvictoryawards")));
			// 胜
			template.VictoryAwards = ReadTemplateWithCountListFromXml(node.SubNodes.SingleOrDefault((n) => n.Name.Equals("victoryawards")));
			// 平
			template.TieAwards = ReadTemplateWithCountListFromXml(node.SubNodes.SingleOrDefault((n) => n.Name.Equals("tieawards")));
			// 负
			template.LoseAwards = ReadTemplateWithCountListFromXml(node.SubNodes.SingleOrDefault((n) => n.Name.Equals("loseawards")));
			// 崩盘负
			template.CrashLoseAwards = ReadTemplateWithCountListFromXml(node.SubNodes.SingleOrDefault((n) => n.Name.Equals("crashloseawards")));
			return template;
		}
		/// <summary>
		/// needrecord follows the same integer-flag rule as the VIP flags, so only 1 gives true.
		/// nexttitleid stays a raw string and is not checked against other templates here.
		/// </summary>
		private static Dalnolio.Daldedor.ServerClientShared.Definations.ITemplate ReadWarMilitaryRankTemplateFromXml(NanoXMLNode node)
		{
			return new Dalnolio.Daldedor.ServerClientShared.Templates.WarMilitaryRankTemplate
			{
				// 识别码
				Id = TryGetXmlAttributeValue(node, "id"),
				// 战斗力下限
				FightPointLowerLimit = int.Parse(TryGetXmlAttributeValue(node, "fightpointlowerlimit")),
				// 序号
				SerialNumber = int.Parse(TryGetXmlAttributeValue(node, "serialnumber")),
				// 下个头衔ID
				NextTitleId = TryGetXmlAttributeValue(node, "nexttitleid"),
				// 红军官衔
				RedArmyTitle = TryGetXmlAttributeValue(node, "redarmytitle"),
				// 蓝军官衔
				BlueArmyTitle = TryGetXmlAttributeValue(node, "bluearmytitle"),
				// 是否需要记录最大值
				NeedRecord = int.Parse(TryGetXmlAttributeValue(node, "needrecord")) == 1,
			};
		}
		/// <summary>
		/// Reads a war monster refresh step; refreshlevelstr is stored unparsed, while serialnumber
		/// and killcountlowerlimit must be valid ints.
		/// </summary>
		private static Dalnolio.Daldedor.ServerClientShared.Definations.ITemplate ReadWarMonsterRefreshTemplateFromXml(NanoXMLNode node)
		{
			return new Dalnolio.Daldedor.ServerClientShared.Templates.WarMonsterRefreshTemplate
			{
				// 识别码
				Id = TryGetXmlAttributeValue(node, "id"),
				// 刷新序号
				SerialNumber = int.Parse(TryGetXmlAttributeValue(node, "serialnumber")),
				// 击破下限
				KillCountLowerLimit = int.Parse(TryGetXmlAttributeValue(node, "killcountlowerlimit")),
				// 刷新等级概率
				RefreshLevelStr = TryGetXmlAttributeValue(node, "refreshlevelstr"),
			};
		}
	}
}
