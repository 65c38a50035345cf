/*
 * Turns parsed XML nodes into template objects and their nested info objects for stages, arena
 * shop entries, players, items, level-up tables, friend trees, equipment upgrades and skills. Each
 * reader creates a fresh object and fills each property from one lowercase attribute. Text is
 * converted with the matching numeric Parse, Enum.Parse, or a "1 means true" test. Floating-point
 * values use the invariant culture, while integer parses use the current culture. The composite
 * readers for stage, equipment level-up and skill find named child elements with SingleOrDefault
 * and pass them to the smaller readers here. Conversion errors escape from every reader except the
 * two list readers, which log a bad child and skip it.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;

using Dalnolio.Daldedor.ClientLibrary.Core.Utilities;
using Dalnolio.Daldedor.ServerClientShared.Definations;
using Dalnolio.Daldedor.ServerClientShared.Templates;
using Dalnolio.Daldedor.Shared.Entities;

namespace Dalnolio.Daldedor.ClientLibrary.Core.Generated
{
    internal static partial class TemplateLoader
    {
        /// <summary>
        /// Builds the minion settings of a stage from its Minion element. Each lower/upper pair is
        /// stored exactly as read, with no check that lower does not exceed upper. Byte fields
        /// accept only 0 to 255, so a count of "256" throws OverflowException. MinionsStr and
        /// LootItemsStr are kept as raw text and are not split here.
        /// </summary>
        private static MinionInfo ReadMinionInfoFromXml(NanoXMLNode node)
        {
            // LootRate is parsed with the invariant culture, so "0.25" reads as 0.25 even where
            // the current culture uses a decimal comma. The integer parses take the current
            // culture, which matters only for sign and group symbols.
            return new MinionInfo()
                {
                    MinionsStr = TryGetXmlAttributeValue(node, "minionsstr"),
                    Count = byte.Parse(TryGetXmlAttributeValue(node, "count")),
                    LevelLowerLimit = byte.Parse(TryGetXmlAttributeValue(node, "levellowerlimit")),
                    LevelUpperLimit = byte.Parse(TryGetXmlAttributeValue(node, "levelupperlimit")),
                    HpLowerLimit = uint.Parse(TryGetXmlAttributeValue(node, "hplowerlimit")),
                    HpUpperLimit = uint.Parse(TryGetXmlAttributeValue(node, "hpupperlimit")),
                    AttackLowerLimit = uint.Parse(TryGetXmlAttributeValue(node, "attacklowerlimit")),
                    AttackUpperLimit = uint.Parse(TryGetXmlAttributeValue(node, "attackupperlimit")),
                    DefenseLowerLimit = uint.Parse(TryGetXmlAttributeValue(node, "defenselowerlimit")),
                    DefenseUpperLimit = uint.Parse(TryGetXmlAttributeValue(node, "defenseupperlimit")),
                    SpAtkLowerLimit = uint.Parse(TryGetXmlAttributeValue(node, "spatklowerlimit")),
                    SpAtkUpperLimit = uint.Parse(TryGetXmlAttributeValue(node, "spatkupperlimit")),
                    SpDefLowerLimit = uint.Parse(TryGetXmlAttributeValue(node, "spdeflowerlimit")),
                    SpDefUpperLimit = uint.Parse(TryGetXmlAttributeValue(node, "spdefupperlimit")),
                    SpeedLowerLimit = uint.Parse(TryGetXmlAttributeValue(node, "speedlowerlimit")),
                    SpeedUpperLimit = uint.Parse(TryGetXmlAttributeValue(node, "speedupperlimit")),
                    SkillLevelLowerLimit = byte.Parse(TryGetXmlAttributeValue(node, "skilllevellowerlimit")),
                    SkillLevelUpperLimit = byte.Parse(TryGetXmlAttributeValue(node, "skilllevelupperlimit")),
                    Exp = uint.Parse(TryGetXmlAttributeValue(node, "exp")),
                    PlayerExp = uint.Parse(TryGetXmlAttributeValue(node, "playerexp")),
                    GameMoney = ulong.Parse(TryGetXmlAttributeValue(node, "gamemoney")),
                    LootItemsStr = TryGetXmlAttributeValue(node, "lootitemsstr"),
                    LootRate = float.Parse(TryGetXmlAttributeValue(node, "lootrate"), CultureInfo.InvariantCulture),
                    LootCount = byte.Parse(TryGetXmlAttributeValue(node, "lootcount"))
                };
        }

        /// <summary>
        /// Builds a boss's reward settings from the BossInfo element. The unsigned fields (Exp,
        /// PlayerExp, GameMoney) reject "-1" with OverflowException. EnhanceMaterialCount is an
        /// int, so a negative count is accepted as it stands. EnhanceMaterialId stays a plain
        /// string.
        /// </summary>
        private static BossInfo ReadBossInfoFromXml(NanoXMLNode node)
        {
            return new BossInfo()
                {
                    Name = TryGetXmlAttributeValue(node, "name"),
                    Exp = uint.Parse(TryGetXmlAttributeValue(node, "exp")),
                    PlayerExp = uint.Parse(TryGetXmlAttributeValue(node, "playerexp")),
                    GameMoney = ulong.Parse(TryGetXmlAttributeValue(node, "gamemoney")),
                    LootItemsStr = TryGetXmlAttributeValue(node, "lootitemsstr"),
                    LootRate = float.Parse(TryGetXmlAttributeValue(node, "lootrate"), CultureInfo.InvariantCulture),
                    LootCount = byte.Parse(TryGetXmlAttributeValue(node, "lootcount")),
                    EnhanceMaterialId = TryGetXmlAttributeValue(node, "enhancematerialid"),
                    EnhanceMaterialCount = int.Parse(TryGetXmlAttributeValue(node, "enhancematerialcount"))
                };
        }

        /// <summary>
        /// Fills a stage template in two passes: first its scalar attributes, then four child
        /// elements handed to their own readers. The byte fields Level and SerialNum cap at 255,
        /// while the fight points and limits are ints and may be negative. Any failed parse aborts
        /// the whole stage, because nothing here catches exceptions.
        /// </summary>
        private static ITemplate ReadStageTemplateFromXml(NanoXMLNode node)
        {
            var ret = new StageTemplate();
            ret.Id = TryGetXmlAttributeValue(node, "id");
            ret.Level = byte.Parse(TryGetXmlAttributeValue(node, "level"));
            ret.Name = TryGetXmlAttributeValue(node, "name");
            ret.SerialNum = byte.Parse(TryGetXmlAttributeValue(node, "serialnum"));
            ret.FightPoint = int.Parse(TryGetXmlAttributeValue(node, "fightpoint"));
            ret.BossFightPoint = int.Parse(TryGetXmlAttributeValue(node, "bossfightpoint"));
            ret.PlayerLevelLimit = int.Parse(TryGetXmlAttributeValue(node, "playerlevellimit"));
            ret.OnlineFightDelay = int.Parse(TryGetXmlAttributeValue(node, "onlinefightdelay"));
            // The loot equipment level range and the maximum rarity are read separately, with no
            // ordering check between the lower and upper limit.
            ret.LootEquipmentLevelLowerLimit =
                byte.Parse(TryGetXmlAttributeValue(node, "lootequipmentlevellowerlimit"));
            ret.LootEquipmentLevelUpperLimit =
                byte.Parse(TryGetXmlAttributeValue(node, "lootequipmentlevelupperlimit"));
            ret.LootEquipmentMaxRarity = byte.Parse(TryGetXmlAttributeValue(node, "lootequipmentmaxrarity"));
            ret.DescriptionColor = byte.Parse(TryGetXmlAttributeValue(node, "descriptioncolor"));
            ret.LootDescription = TryGetXmlAttributeValue(node, "lootdescription");
            ret.Background = TryGetXmlAttributeValue(node, "background");
            ret.ChallengeInterval = int.Parse(TryGetXmlAttributeValue(node, "challengeinterval"));
            // Attribute keys are looked up letter for letter as written here, so data files must
            // use exactly these keys.
            ret.FristAwardGameMoney = ulong.Parse(TryGetXmlAttributeValue(node, "fristawardgamemoney"));
            ret.FristAwardRealMoney = uint.Parse(TryGetXmlAttributeValue(node, "fristawardrealmoney"));
            ret.FristAwardDaldedor = TryGetXmlAttributeValue(node, "fristawarddaldedor");
            // Child lookup is exact and case-sensitive on the element name. If two children share
            // the name, SingleOrDefault throws InvalidOperationException; if none matches, the
            // reader below receives null.
            var treasureDrop = node.SubNodes.SingleOrDefault(o => o.Name.Equals("TreasureDrop"));
            ret.TreasureDrop = ReadTreasureDropInfoListFromXml(treasureDrop);
            var bossList = node.SubNodes.SingleOrDefault(o => o.Name.Equals("BossList"));
            ret.BossList = ReadBossIdListFromXml(bossList);
            // Minion and BossInfo go through the single-object readers above, which parse every
            // attribute without a null check on the node they receive.
            var minion = node.SubNodes.SingleOrDefault(o => o.Name.Equals("Minion"));
            ret.Minion = ReadMinionInfoFromXml(minion);
            var bossInfo = node.SubNodes.SingleOrDefault(o => o.Name.Equals("BossInfo"));
            ret.BossInfo = ReadBossInfoFromXml(bossInfo);
            return ret;
        }

        /// <summary>
        /// Reads one arena shop entry. ItemCount is a byte, so a stack above 255 throws. ItemPrice
        /// is unsigned, so a negative price throws as well.
        /// </summary>
        private static ITemplate ReadArenaShopTemplateFromXml(NanoXMLNode node)
        {
            var ret = new ArenaShopTemplate();
            ret.Id = TryGetXmlAttributeValue(node, "id");
            ret.ItemId = TryGetXmlAttributeValue(node, "itemid");
            ret.ItemCount = byte.Parse(TryGetXmlAttributeValue(node, "itemcount"));
            ret.ItemPrice = uint.Parse(TryGetXmlAttributeValue(node, "itemprice"));
            return ret;
        }

        /// <summary>
        /// Reads a player template. Names, icons and the initial companion and equipment ids are
        /// stored as raw strings; only the gender, the attribute and the two levels are converted.
        /// </summary>
        private static ITemplate ReadPlayerTemplateFromXml(NanoXMLNode node)
        {
            var ret = new PlayerTemplate();
            ret.Id = TryGetXmlAttributeValue(node, "id");
            ret.Name = TryGetXmlAttributeValue(node, "name");
            // Enum.Parse accepts either a member name or a numeric string, and names are
            // case-sensitive. For example, a numeric string such as "7" is accepted even if no
            // member has that value, while an unknown name throws ArgumentException.
            ret.Gender =
                (GenderTypes)Enum.Parse(typeof (GenderTypes), TryGetXmlAttributeValue(node, "gender"));
            ret.InitLevel = byte.Parse(TryGetXmlAttributeValue(node, "initlevel"));
            ret.Icon = TryGetXmlAttributeValue(node, "icon");
            ret.BigIcon = TryGetXmlAttributeValue(node, "bigicon");
            ret.FullAvatar = TryGetXmlAttributeValue(node, "fullavatar");
            ret.PlayerAttribute =
                (DaldedorAttributes)
                Enum.Parse(typeof (DaldedorAttributes), TryGetXmlAttributeValue(node, "playerattribute"));
            ret.InitDaldedorId = TryGetXmlAttributeValue(node, "initdaldedorid");
            ret.InitPlayerEquipment = TryGetXmlAttributeValue(node, "initplayerequipment");
            ret.InitAlternativeDaldedorIdStr = TryGetXmlAttributeValue(node, "initalternativedaldedoridstr");
            ret.InitDaldedorLevel = byte.Parse(TryGetXmlAttributeValue(node, "initdaldedorlevel"));
            ret.Discribe = TryGetXmlAttributeValue(node, "discribe");
            ret.Skills = TryGetXmlAttributeValue(node, "skills");
            ret.LearnSkillConsume = TryGetXmlAttributeValue(node, "learnskillconsume");
            return ret;
        }

        /// <summary>
        /// Reads an item template. IncreaseGameMoney is a ulong, but the sell and buy prices are
        /// uint, so prices above uint.MaxValue overflow while the game-money bonus does not.
        /// </summary>
        private static ITemplate ReadDaldedorItemTemplateFromXml(NanoXMLNode node)
        {
            var ret = new DaldedorItemTemplate();
            ret.Id = TryGetXmlAttributeValue(node, "id");
            ret.Name = TryGetXmlAttributeValue(node, "name");
            ret.Rarity = byte.Parse(TryGetXmlAttributeValue(node, "rarity"));
            // ItemType goes through the same case-sensitive Enum.Parse as the other enum fields,
            // so item type names must match the enum spelling exactly.
            ret.Type =
                (ItemType)Enum.Parse(typeof (ItemType), TryGetXmlAttributeValue(node, "type"));
            ret.IncreaseGameMoney = ulong.Parse(TryGetXmlAttributeValue(node, "increasegamemoney"));
            ret.IncreaseRealMoney = uint.Parse(TryGetXmlAttributeValue(node, "increaserealmoney"));
            ret.IncreaseExp = uint.Parse(TryGetXmlAttributeValue(node, "increaseexp"));
            ret.SellGameMoney = uint.Parse(TryGetXmlAttributeValue(node, "sellgamemoney"));
            ret.SellRealMoney = uint.Parse(TryGetXmlAttributeValue(node, "sellrealmoney"));
            ret.BuyGameMoney = uint.Parse(TryGetXmlAttributeValue(node, "buygamemoney"));
            ret.BuyRealMoney = uint.Parse(TryGetXmlAttributeValue(node, "buyrealmoney"));
            // MaxPileCount is a short: the range is -32768 to 32767, and "40000" throws
            // OverflowException.
            ret.MaxPileCount = short.Parse(TryGetXmlAttributeValue(node, "maxpilecount"));
            ret.JewelId = TryGetXmlAttributeValue(node, "jewelid");
            ret.Picture = TryGetXmlAttributeValue(node, "picture");
            ret.LootStageStr = TryGetXmlAttributeValue(node, "lootstagestr");
            ret.Discribe = TryGetXmlAttributeValue(node, "discribe");
            return ret;
        }

        /// <summary>
        /// Reads one row of the level table. TotalExp and CurrentLevelMaxExp are taken
        /// independently; the code does not check that one is consistent with the other or with
        /// Level.
        /// </summary>
        private static ITemplate ReadDaldedorLevelUpTemplateFromXml(NanoXMLNode node)
        {
            var ret = new DaldedorLevelUpTemplate();
            ret.Id = TryGetXmlAttributeValue(node, "id");
            ret.Level = byte.Parse(TryGetXmlAttributeValue(node, "level"));
            ret.TotalExp = uint.Parse(TryGetXmlAttributeValue(node, "totalexp"));
            ret.CurrentLevelMaxExp = uint.Parse(TryGetXmlAttributeValue(node, "currentlevelmaxexp"));
            return ret;
        }

        /// <summary>
        /// Reads a friend tree template. GrowthTime is a short, and the three berry counts are
        /// bytes. The two game-money limits are ints, read without checking that the lower limit
        /// stays at or below the upper.
        /// </summary>
        private static ITemplate ReadFriendTreeTemplateFromXml(NanoXMLNode node)
        {
            var ret = new FriendTreeTemplate();
            ret.Id = TryGetXmlAttributeValue(node, "id");
            ret.Name = TryGetXmlAttributeValue(node, "name");
            ret.PlayerLevelUpperLimit = byte.Parse(TryGetXmlAttributeValue(node, "playerlevelupperlimit"));
            ret.Picture = TryGetXmlAttributeValue(node, "picture");
            ret.GrowthTime = short.Parse(TryGetXmlAttributeValue(node, "growthtime"));
            ret.WaterCount = byte.Parse(TryGetXmlAttributeValue(node, "watercount"));
            ret.WaterIncreaseBerryCount = byte.Parse(TryGetXmlAttributeValue(node, "waterincreaseberrycount"));
            ret.BaseBerryCount = byte.Parse(TryGetXmlAttributeValue(node, "baseberrycount"));
            ret.GameMoneyUpperLimit = int.Parse(TryGetXmlAttributeValue(node, "gamemoneyupperlimit"));
            ret.GameMoneyLowerLimit = int.Parse(TryGetXmlAttributeValue(node, "gamemoneylowerlimit"));
            // BerryLootRate uses the invariant culture like every float here. BerryListStr is left
            // as unparsed text.
            ret.BerryLootRate = float.Parse(TryGetXmlAttributeValue(node, "berrylootrate"), CultureInfo.InvariantCulture);
            ret.BerryListStr = TryGetXmlAttributeValue(node, "berryliststr");
            return ret;
        }

        /// <summary>
        /// Reads one player level row: experience thresholds as uint, the six stat values as
        /// floats, and the guild check-in contribution as ulong.
        /// </summary>
        private static ITemplate ReadPlayerLevelUpTemplateFromXml(NanoXMLNode node)
        {
            var ret = new PlayerLevelUpTemplate();
            ret.Id = TryGetXmlAttributeValue(node, "id");
            ret.Level = byte.Parse(TryGetXmlAttributeValue(node, "level"));
            ret.TotalExp = uint.Parse(TryGetXmlAttributeValue(node, "totalexp"));
            ret.CurrentLevelMaxExp = uint.Parse(TryGetXmlAttributeValue(node, "currentlevelmaxexp"));
            ret.Hp = float.Parse(TryGetXmlAttributeValue(node, "hp"), CultureInfo.InvariantCulture);
            ret.Attack = float.Parse(TryGetXmlAttributeValue(node, "attack"), CultureInfo.InvariantCulture);
            ret.Defense = float.Parse(TryGetXmlAttributeValue(node, "defense"), CultureInfo.InvariantCulture);
            ret.SpAtk = float.Parse(TryGetXmlAttributeValue(node, "spatk"), CultureInfo.InvariantCulture);
            ret.SpDef = float.Parse(TryGetXmlAttributeValue(node, "spdef"), CultureInfo.InvariantCulture);
            ret.Speed = float.Parse(TryGetXmlAttributeValue(node, "speed"), CultureInfo.InvariantCulture);
            ret.GuildCheckInContribution =ulong.Parse(TryGetXmlAttributeValue(node, "guildcheckincontribution"));
            return ret;
        }

        /// <summary>
        /// Turns every child of the given node into one entry, whatever the child's element name. A
        /// null node, or one with no children, yields an empty list rather than null, so callers
        /// can always store the result.
        /// </summary>
        private static List<EquipmentLevelUpAttribute> ReadEquipmentLevelUpAttributeListFromXml(NanoXMLNode node)
        {
            var ret = new List<EquipmentLevelUpAttribute>();
            if (node != null && node.SubNodes.Count > 0)
            {
                foreach (var e in node.SubNodes)
                {
                    // Each child is parsed inside its own try. A bad child is logged and left out,
                    // and the remaining children still load. For example, with three children
                    // where the second has level "300", the list holds the first and third entries
                    // and the log records the overflow.
                    try
                    {
                        var v = new EquipmentLevelUpAttribute();
                        v.Level = byte.Parse(TryGetXmlAttributeValue(e, "level"));
                        v.ConsumeGameMoney = uint.Parse(TryGetXmlAttributeValue(e, "consumegamemoney"));
                        ret.Add(v);
                    }
                    catch (Exception ex)
                    {
                        // The exception message and the child's element name are joined with no
                        // separator. The combined text is passed as the argument to "{0}", so
                        // braces inside the message cannot break the format string.
                        DebugTools.DebugLog.LogFatal("{0}", ex.Message + e.Name);
                    }
                }
            }
            return ret;
        }

        /// <summary>
        /// Reads the upgrade costs and rates for one rarity. The per-level costs come from the
        /// LevelUp child. A missing LevelUp child gives an empty list, because the list reader
        /// tolerates null, but a duplicate LevelUp child throws InvalidOperationException from
        /// SingleOrDefault.
        /// </summary>
        private static ITemplate ReadDaldedorEquipmentLevelUpTemplateFromXml(NanoXMLNode node)
        {
            var ret = new DaldedorEquipmentLevelUpTemplate();
            ret.Id = TryGetXmlAttributeValue(node, "id");
            ret.Rarity = byte.Parse(TryGetXmlAttributeValue(node, "rarity"));
            // RarityUpRate and the five per-rarity rates are parsed independently, with no check
            // that they fall in any range or add up to anything.
            ret.RarityUpRate = float.Parse(TryGetXmlAttributeValue(node, "rarityuprate"), CultureInfo.InvariantCulture);
            ret.Rarity1Rate = float.Parse(TryGetXmlAttributeValue(node, "rarity1rate"), CultureInfo.InvariantCulture);
            ret.Rarity2Rate = float.Parse(TryGetXmlAttributeValue(node, "rarity2rate"), CultureInfo.InvariantCulture);
            ret.Rarity3Rate = float.Parse(TryGetXmlAttributeValue(node, "rarity3rate"), CultureInfo.InvariantCulture);
            ret.Rarity4Rate = float.Parse(TryGetXmlAttributeValue(node, "rarity4rate"), CultureInfo.InvariantCulture);
            ret.Rarity5Rate = float.Parse(TryGetXmlAttributeValue(node, "rarity5rate"), CultureInfo.InvariantCulture);
            ret.ConsumeGameMoney = ulong.Parse(TryGetXmlAttributeValue(node, "consumegamemoney"));
            var nodeHp = node.SubNodes.SingleOrDefault(x => x.Name.Equals("LevelUp"));
            ret.levelUpAttributes = ReadEquipmentLevelUpAttributeListFromXml(nodeHp);
            return ret;
        }

        /// <summary>
        /// Same loop as the equipment list reader, but each entry also carries a success rate, a
        /// material item id and an item count. A bad child is logged and skipped, so the returned
        /// list can be shorter than the number of children. A null or childless node gives an empty
        /// list.
        /// </summary>
        private static List<SkillLevelUp> ReadSkillLevelUpListFromXml(NanoXMLNode node)
        {
            var ret = new List<SkillLevelUp>();
            if (node != null && node.SubNodes.Count > 0)
            {
                foreach (var e in node.SubNodes)
                {
                    try
                    {
                        var v = new SkillLevelUp();
                        v.Level = byte.Parse(TryGetXmlAttributeValue(e, "level"));
                        // Here ConsumeGameMoney is a ulong, while the equipment list reader parses
                        // the same attribute as uint.
                        v.ConsumeGameMoney = ulong.Parse(TryGetXmlAttributeValue(e, "consumegamemoney"));
                        v.SuccessRate = float.Parse(TryGetXmlAttributeValue(e, "successrate"), CultureInfo.InvariantCulture);
                        v.ItemId = TryGetXmlAttributeValue(e, "itemid");
                        // ItemCount is a signed int, so a negative count parses without error.
                        v.ItemCount = int.Parse(TryGetXmlAttributeValue(e, "itemcount"));
                        ret.Add(v);
                    }
                    catch (Exception ex)
                    {
                        DebugTools.DebugLog.LogFatal("{0}", ex.Message + e.Name);
                    }
                }
            }
            return ret;
        }

        /// <summary>
        /// Reads seven float modifiers from one element. The skill reader calls it twice, once for
        /// SelfAttributes and once for TargetAttributes, so both elements must carry the same
        /// attribute set.
        /// </summary>
        private static SkillAttributeChange ReadSkillAttributeChangeFromXml(NanoXMLNode node)
        {
            return new SkillAttributeChange()
                {
                    Rate = float.Parse(TryGetXmlAttributeValue(node, "rate"), CultureInfo.InvariantCulture),
                    Hp = float.Parse(TryGetXmlAttributeValue(node, "hp"), CultureInfo.InvariantCulture),
                    Attack = float.Parse(TryGetXmlAttributeValue(node, "attack"), CultureInfo.InvariantCulture),
                    Defense = float.Parse(TryGetXmlAttributeValue(node, "defense"), CultureInfo.InvariantCulture),
                    SpAtk = float.Parse(TryGetXmlAttributeValue(node, "spatk"), CultureInfo.InvariantCulture),
                    SpDef = float.Parse(TryGetXmlAttributeValue(node, "spdef"), CultureInfo.InvariantCulture),
                    Speed = float.Parse(TryGetXmlAttributeValue(node, "speed"), CultureInfo.InvariantCulture)
                };
        }

        /// <summary>
        /// Reads the two self-effect values as invariant-culture floats. Both attributes are
        /// parsed, so each must be present as a number.
        /// </summary>
        private static SelfEffect ReadSelfEffectFromXml(NanoXMLNode node)
        {
            return new SelfEffect()
                {
                    Leech = float.Parse(TryGetXmlAttributeValue(node, "leech"), CultureInfo.InvariantCulture),
                    Recoil = float.Parse(TryGetXmlAttributeValue(node, "recoil"), CultureInfo.InvariantCulture),
                };
        }

        /// <summary>
        /// Reads eight status values for the target as invariant-culture floats. Every one is
        /// parsed, so an element missing any of them fails as a whole.
        /// </summary>
        private static 
        TargetEffect ReadTargetEffectFromXml(NanoXMLNode node)
        {
            return new TargetEffect()
                {
                    Confused = float.Parse(TryGetXmlAttributeValue(node, "confused"), CultureInfo.InvariantCulture),
                    Paralysis = float.Parse(TryGetXmlAttributeValue(node, "paralysis"), CultureInfo.InvariantCulture),
                    Sleep = float.Parse(TryGetXmlAttributeValue(node, "sleep"), CultureInfo.InvariantCulture),
                    Flinch = float.Parse(TryGetXmlAttributeValue(node, "flinch"), CultureInfo.InvariantCulture),
                    Burn = float.Parse(TryGetXmlAttributeValue(node, "burn"), CultureInfo.InvariantCulture),
                    Freeze = float.Parse(TryGetXmlAttributeValue(node, "freeze"), CultureInfo.InvariantCulture),
                    Poison = float.Parse(TryGetXmlAttributeValue(node, "poison"), CultureInfo.InvariantCulture),
                    Infatuated = float.Parse(TryGetXmlAttributeValue(node, "infatuated"), CultureInfo.InvariantCulture)
                };
        }

        /// <summary>
        /// Builds a skill template: scalar attributes first, then five child elements, each passed
        /// to its own reader. The single-object readers are called even when SingleOrDefault
        /// returns null, whereas the level-up list reader alone handles a null node.
        /// </summary>
        private static ITemplate ReadDaldedorSkillTemplateFromXml(NanoXMLNode node)
        {
            var ret = new DaldedorSkillTemplate();
            ret.Id = TryGetXmlAttributeValue(node, "id");
            ret.Name = TryGetXmlAttributeValue(node, "name");
            ret.Rarity = byte.Parse(TryGetXmlAttributeValue(node, "rarity"));
            ret.Type =
                (DaldedorSkillTypes)Enum.Parse(typeof(DaldedorSkillTypes), TryGetXmlAttributeValue(node, "type"));
            ret.MaxLevel = byte.Parse(TryGetXmlAttributeValue(node, "maxlevel"));
            ret.Power = uint.Parse(TryGetXmlAttributeValue(node, "power"));
            ret.Accuracy = byte.Parse(TryGetXmlAttributeValue(node, "accuracy"));
            // Accuracy, Cd and Critical are bytes, so each must be between 0 and 255.
            ret.Cd = byte.Parse(TryGetXmlAttributeValue(node, "cd"));
            ret.Critical = byte.Parse(TryGetXmlAttributeValue(node, "critical"));
            // A flag is true only when the text parses to exactly 1. For example, "1" gives true,
            // "0", "2" and "-1" give false, and "true" throws FormatException.
            ret.FirstStrike = int.Parse(TryGetXmlAttributeValue(node, "firststrike")) == 1;
            ret.AlwaysHit = int.Parse(TryGetXmlAttributeValue(node, "alwayshit")) == 1;
            ret.SelfHpChange = float.Parse(TryGetXmlAttributeValue(node, "selfhpchange"), CultureInfo.InvariantCulture);
            ret.ConfusedSkill = int.Parse(TryGetXmlAttributeValue(node, "confusedskill")) == 1;
            ret.TargetType =
                (DaldedorTargetTypes)
                Enum.Parse(typeof(DaldedorTargetTypes), TryGetXmlAttributeValue(node, "targettype"));
            // LevelUpIncreasement is a float. Turn is kept as a raw string and is not parsed here.
            ret.LevelUpIncreasement = float.Parse(TryGetXmlAttributeValue(node, "levelupincreasement"), CultureInfo.InvariantCulture);
            ret.Turn = TryGetXmlAttributeValue(node, "turn");
            ret.OneHitKo = int.Parse(TryGetXmlAttributeValue(node, "onehitko")) == 1;
            ret.Picture = TryGetXmlAttributeValue(node, "picture");
            ret.Discribe = TryGetXmlAttributeValue(node, "discribe");
            ret.LevelUpDescription = TryGetXmlAttributeValue(node, "levelupdescription");
            // DiscribeType uses the same case-sensitive Enum.Parse as the other enum fields.
            ret.DiscribeType =
                (SkillDescribeTypes)
                Enum.Parse(typeof(SkillDescribeTypes), TryGetXmlAttributeValue(node, "discribetype"));
            ret.PlayerLevelUpParameter = int.Parse(TryGetXmlAttributeValue(node, "playerlevelupparameter"));
            // A missing LevelUpStage gives an empty LevelUpNodes list. A duplicate LevelUpStage,
            // or a duplicate of any child below, throws InvalidOperationException.
            var nodeStage = node.SubNodes.SingleOrDefault(x => x.Name.Equals("LevelUpStage"));
            ret.LevelUpNodes = ReadSkillLevelUpListFromXml(nodeStage);
            var nodeSelfAttributes = node.SubNodes.SingleOrDefault(x => x.Name.Equals("SelfAttributes"));
            ret.SelfAttributes = ReadSkillAttributeChangeFromXml(nodeSelfAttributes);
            var nodeSelfEffect = node.SubNodes.SingleOrDefault(x => x.Name.Equals("SelfEffect"));
            ret.SelfEffect = ReadSelfEffectFromXml(nodeSelfEffect);
            // TargetAttributes is read with the same reader as SelfAttributes, so it expects the
            // same seven attributes.
            var nodeTargetAttributes = node.SubNodes.SingleOrDefault(x => x.Name.Equals("TargetAttributes"));
            ret.TargetAttributes = ReadSkillAttributeChangeFromXml(nodeTargetAttributes);
            var nodeTargetEffect = node.SubNodes.SingleOrDefault(x => x.Name.Equals("TargetEffect"));
            ret.TargetEffect = ReadTargetEffectFromXml(nodeTargetEffect);
            return ret;
        }
    }
}
