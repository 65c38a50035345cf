/*
 * Holds equipment level-up settings for one rarity under the DaldedorEquipmentLevelUp mapping
 * name. GetRarityRate picks one of five per-rarity rates by number. Assigning levelUpAttributes
 * fills the LevelUpAttributes dictionary, which maps a level to its game-money cost, while reading
 * levelUpAttributes throws.
 */
using System.Collections.Generic;
using Dalnolio.Daldedor.ServerClientShared.Definations;

namespace Dalnolio.Daldedor.ServerClientShared.Templates
{
    [TemplateMappingOptions("DaldedorEquipmentLevelUp")]
    public class DaldedorEquipmentLevelUpTemplate : ITemplate
    {
        public string Id { get; internal set; }

        /// <summary>
        /// 对应装备的稀有度
        /// </summary>
        public byte Rarity { get; internal set; }

        /// <summary>
        /// 基础天赋升级概率
        /// </summary>
        public float RarityUpRate { get; internal set; }

        /// <summary>
        /// 装备1为1的概率M
        /// </summary>
        public float Rarity1Rate { get; internal set; }

        /// <summary>
        /// 装备2为1的概率M
        /// </summary>
        public float Rarity2Rate { get; internal set; }

        /// <summary>
        /// 装备3为1的概率M
        /// </summary>
        public float Rarity3Rate { get; internal set; }

        /// <summary>
        /// 装备4为1的概率M
        /// </summary>
        public float Rarity4Rate { get; internal set; }

        /// <summary>
        /// 装备5为1的概率M
        /// </summary>
        public float Rarity5Rate { get; internal set; }
        /// <summary>
        /// 获取
        /// </summary>
        public float GetRarityRate(byte rarity)
        {
            // Maps rarity 1 to 5 onto the matching property, so GetRarityRate(3) returns
            // Rarity3Rate; any other value, such as 0 or 6, falls through to return 0.
            switch (rarity)
            {
                case 1:
                    return Rarity1Rate;
                case 2:
                    return Rarity2Rate;
                case 3:
                    return Rarity3Rate;
                case 4:
                    return Rarity4Rate;
                case 5:
                    return Rarity5Rate;
            }
            return 0;
        }

        public ulong ConsumeGameMoney { get; internal set; }
        /// <summary>
        /// 支持的属性
        /// </summary>
        public List<EquipmentLevelUpAttribute> levelUpAttributes
        {
            // Write-only input: reading throws, and the exception message points callers to
            // LevelUpAttributes.
            get { throw new System.NotImplementedException("请使用LevelUpAttributes属性。"); }
            internal set
            {
                // Each assignment replaces the dictionary. For items with Level 1 costing 100 and
                // Level 2 costing 300, the result is {1: 100, 2: 300}; a repeated Level makes Add
                // throw.
                LevelUpAttributes = new Dictionary<byte, uint>();
                foreach (var item in value)
                {
                    LevelUpAttributes.Add(item.Level, item.ConsumeGameMoney);
                }
            }
        }

        /// <summary>
        /// 支持的属性
        /// </summary>
        [NoXmlMapping]
        public Dictionary<byte, uint> LevelUpAttributes { get; set; }
    }
}
