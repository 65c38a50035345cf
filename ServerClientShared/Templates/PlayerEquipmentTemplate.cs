/*
 * Defines one equipment item: rarity, part, prices, fusion and forge costs, pictures, level cap,
 * fixed stats, random stat limits and per-level upgrade steps. RelicAttributeListStr,
 * RandomAttributes and levelUpInfos are write-only inputs. Their setters rebuild RelicAttributes,
 * RandomAttributeLimits and LevelUpInfos, and their getters throw, so code reads the rebuilt
 * properties. FixedAttributeDictionary is instead built lazily from FixedAttributes on first read
 * and then cached.
 */
using System;
using System.Collections.Generic;
using Dalnolio.Daldedor.ServerClientShared.Definations;

namespace Dalnolio.Daldedor.ServerClientShared.Templates
{
    [TemplateMappingOptions("PlayerEquipment")]
    public class PlayerEquipmentTemplate : ITemplate
    {
        public PlayerEquipmentTemplate() { }

        public string Id { get; internal set; }
        public string Name { get; internal set; }
        public byte Level { get; internal set; }
        public byte Rarity { get; internal set; }//品质
        public bool IsFusionLoot { get; internal set; }//true:熔炼掉落
        public PlayerEquipmentPart Part { get; internal set; }
        public byte RandomAttributeCount { get; internal set; }//随机属性数量

        public float RelicAttributeRate { get; internal set; }
        /// <summary>
        /// Splits on commas and drops empty pieces; order and duplicates are kept, and each set
        /// replaces the previous list.
        /// </summary>
        public string RelicAttributeListStr
        {
            get
            {
                throw new NotImplementedException("调用RelicAttributes获取条目列表");
            }
            internal set
            {
                RelicAttributes = new List<string>();
                string[] lst = value.Split(new string[] { "," }, StringSplitOptions.RemoveEmptyEntries);
                foreach (string str in lst)
                {
                    RelicAttributes.Add(str);//str对应的条目
                }
            }
        }
        [NoXmlMapping]
        public List<string> RelicAttributes { get; internal set; }

        public uint SellGameMoney { get; internal set; }
        public uint BuyGameMoney { get; internal set; }
        public uint BuyRealMoney { get; internal set; }
        public uint FusionPoint { get; internal set; }
        public uint NormalForgeConsumeFusionPoint { get; internal set; }
        public uint HonorForgeConsumeFusionPoint { get; internal set; }
        public uint HonorForgeConsumeHonorPoint { get; internal set; }
        public string PictureBig { get; internal set; }
        public string PictureSmall { get; internal set; }
        public byte MaxLevel { get; internal set; }
        public float LevelUpIncreasement { get; internal set; }



        public DaldedorAttribute FixedAttributes { get; internal set; }//固定属性
        Dictionary<FightAttributeTypes, ushort> _fixedAttributeDictionary;
        /// <summary>
        /// Filled once on first read, so FixedAttributes must be set first, and later changes are
        /// not picked up. Only six stat types are listed; Critical and AvoidCritical have no key
        /// here, so looking them up throws KeyNotFoundException.
        /// </summary>
        [NoXmlMapping]
        public Dictionary<FightAttributeTypes, ushort> FixedAttributeDictionary
        {
            get
            {
                if (_fixedAttributeDictionary == null)
                {
                    _fixedAttributeDictionary = new Dictionary<FightAttributeTypes, ushort>();
                    // Each value is cast to ushort, so stats are expected to fall within 0 to
                    // 65535.
                    _fixedAttributeDictionary.Add(FightAttributeTypes.Attack, (ushort)this.FixedAttributes.Attack);
                    _fixedAttributeDictionary.Add(FightAttributeTypes.Defense, (ushort)this.FixedAttributes.Defense);
                    _fixedAttributeDictionary.Add(FightAttributeTypes.Hp, (ushort)this.FixedAttributes.Hp);
                    _fixedAttributeDictionary.Add(FightAttributeTypes.SpAtk, (ushort)this.FixedAttributes.SpAtk);
                    _fixedAttributeDictionary.Add(FightAttributeTypes.SpDef,(ushort)this.FixedAttributes.SpDef);
                    _fixedAttributeDictionary.Add(FightAttributeTypes.Speed, (ushort)this.FixedAttributes.Speed);

                }//属性字典  
                return _fixedAttributeDictionary;
            }
        }


        /// <summary>
        /// Null until RandomAttributes is set; RandomAttributeLimits returns it as is.
        /// </summary>
        Dictionary<FightAttributeTypes, RandomAttributeInfo> _randomAttributeLimits;//随机属性下限
        public List<RandomAttributeInfo> RandomAttributes
        {
            get 
            {
                throw new NotImplementedException();
            }
            internal set
            {
                // Keyed by AttributeType. A second entry with the same type makes Dictionary.Add
                // throw ArgumentException, and each set replaces the whole dictionary.
                _randomAttributeLimits = new Dictionary<FightAttributeTypes, RandomAttributeInfo>();
                foreach (var item in value)
                {
                    _randomAttributeLimits.Add(item.AttributeType, item);
                }
            }
        }
         [NoXmlMapping]
        public Dictionary<FightAttributeTypes, RandomAttributeInfo> RandomAttributeLimits
        {
           get {
               return _randomAttributeLimits;
           }
        }



        /// <summary>
        /// Same pattern as RandomAttributes: the list is turned into LevelUpInfos keyed by Level,
        /// and a repeated Level throws ArgumentException. LevelUpInfos stays null until this is
        /// set.
        /// </summary>
        public List<PlayerEquipmentLevelUpInfo> levelUpInfos
        {
            get
            {
                throw new NotImplementedException("请使用LevelUpInfos属性。");
            }
            internal set
            {
                this.LevelUpInfos = new Dictionary<byte, PlayerEquipmentLevelUpInfo>();
                foreach (var item in value)
                {
                    this.LevelUpInfos.Add(item.Level, item);
                }
            }
        }//强化信息

        [NoXmlMapping]
        public Dictionary<byte, PlayerEquipmentLevelUpInfo> LevelUpInfos { get; internal set; }
    }
}
