/*
 * Holds one forge configuration row and turns its list of per-rarity forge infos into a dictionary
 * keyed by rarity when the list is assigned. The list property can only be written, since reading
 * it throws, so lookups must go through the dictionary property, which stays null until the list
 * setter has run.
 */
using System;
using System.Collections.Generic;
using Dalnolio.Daldedor.ServerClientShared.Definations;

namespace Dalnolio.Daldedor.ServerClientShared.Templates
{
    /// <summary>
    /// 装备洗练配置
    /// </summary>
    [TemplateMappingOptions("Forge")]
    public class ForgeTemplate : ITemplate
    {
        private Dictionary<byte, ForgeEquipmentInfo> _forgeInfoDictionary;

        /// <summary> 
        /// 每个品质对应的装备洗练信息 
        /// </summary>
        public List<ForgeEquipmentInfo> ForgeInfos
        {
            get { throw new NotImplementedException("使用ForgeInfoDictionary属性"); }
            internal set
            {
                _forgeInfoDictionary = new Dictionary<byte, ForgeEquipmentInfo>();
                foreach (var forgeEquipmentInfo in value)
                {
                    // Add throws on a second info with the same rarity, so each rarity may appear
                    // at most once per row.
                    _forgeInfoDictionary.Add(forgeEquipmentInfo.Rarity, forgeEquipmentInfo);
                }
            }
        }

        [NoXmlMapping]
        public Dictionary<byte, ForgeEquipmentInfo> ForgeInfoDictionary
        {
            get { return _forgeInfoDictionary; }
        }

        /// <summary>
        /// 装备ID
        /// </summary>
        public string Id { get; internal set; }

        /// <summary>
        /// 装备强化等级
        /// </summary>
        public byte Level { get; internal set; }

        /// <summary>
        /// 洗练加倍的概率
        /// </summary>
        public float DoubleAttributesRate { get; internal set; }
    }
}
