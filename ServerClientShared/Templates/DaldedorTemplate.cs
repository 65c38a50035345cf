/*
 * Holds one species' static data mapped from configuration: identity, rarity, evolution settings,
 * three sets of six stats (base, individual, growth), size, six skill slots, level cap, pictures
 * and description. Two methods derive values from it: GetAvgIndividual averages the individual
 * stats, and GetSkillByNum maps a zero-based slot number to one of the skill strings.
 */
namespace Dalnolio.Daldedor.ServerClientShared.Templates
{
    #region Using references

    using System.Collections.Generic;

    using Dalnolio.Daldedor.ServerClientShared.Definations;

    #endregion
    /// <summary>
    /// Species template mapped from the "Daldedor" configuration data; setters are internal, so
    /// values change only through the mapping code in this assembly.
    /// </summary>
    [TemplateMappingOptions("Daldedor")]
    public class DaldedorTemplate : ITemplate
    {
        public string Id { get; internal set; }
        public string Name { get; internal set; }
        /// <summary>
        /// 全图鉴编号
        /// </summary>
        public ushort SerialNumber { get; internal set; }
        public DaldedorAttributes Attribute { get; internal set; }
        /// <summary>
        /// A byte, so rarity values range from 0 to 255.
        /// </summary>
        public byte Rarity { get; internal set; }
        public string EvolvePostfix { get; internal set; }
        public int RaceId { get; internal set; }
        public byte RaceSerialNumber { get; internal set; }
        public EvolveTypes EvolveType { get; internal set; }
        public byte SkillCount { get; internal set; }
        /// <summary>
        /// EvolveId, EvolveGameMoney and the two EvolveConsume fields are plain mapped values;
        /// nothing in this class reads or checks them.
        /// </summary>
        public string EvolveId { get; internal set; }
        public uint EvolveGameMoney { get; internal set; }
        public byte EvolveConsumeDaldedorRarity { get; internal set; }
        public byte EvolveConsumeDaldedorCount { get; internal set; }

        /// <summary>
        /// Base stats; the Individual and Grow groups below repeat the same six stats in the same
        /// order.
        /// </summary>
        public uint Hp { get; internal set; }
        public uint Attack { get; internal set; }
        public uint Defense { get; internal set; }
        public uint SpAtk { get; internal set; }
        public uint SpDef { get; internal set; }
        public uint Speed { get; internal set; }
        /// <summary>
        /// These six values are the only inputs to GetAvgIndividual.
        /// </summary>
        public uint IndividualHp { get; internal set; }
        public uint IndividualAttack { get; internal set; }
        public uint IndividualDefense { get; internal set; }
        public uint IndividualSpAtk { get; internal set; }
        public uint IndividualSpDef { get; internal set; }
        public uint IndividualSpeed { get; internal set; }
        
        /// <summary>
        /// The six values are added as uint and only the total is converted to double when divided
        /// by 6.0, so the fraction is kept: 10, 12, 14, 16, 18, 20 sum to 90 and give 15.0, while
        /// five 10s and one 11 give about 10.167.
        /// </summary>
        public double GetAvgIndividual()
        {
            return (IndividualHp + IndividualAttack + IndividualDefense + IndividualSpAtk + IndividualSpDef + IndividualSpeed) / 6.0;
        }

        public uint GrowHp { get; internal set; }
        public uint GrowAttack { get; internal set; }
        public uint GrowDefense { get; internal set; }
        public uint GrowSpAtk { get; internal set; }
        public uint GrowSpDef { get; internal set; }
        public uint GrowSpeed { get; internal set; }
        public uint Height { get; internal set; }

        public uint Weight { get; internal set; }
        /// <summary>
        /// Skill1 to Skill6 are read by GetSkillByNum with slot numbers 0 to 5.
        /// </summary>
        public string Skill1 { get; internal set; }
        public string Skill2 { get; internal set; }
        public string Skill3 { get; internal set; }
        public string Skill4 { get; internal set; }
        public string Skill5 { get; internal set; }
        public string Skill6 { get; internal set; }


        /// <summary>
        /// The slot number is zero-based: 0 returns Skill1 and 5 returns Skill6. Any other value,
        /// such as 6, returns null, and an unset slot also yields null, so callers must handle a
        /// null result.
        /// </summary>
        public string GetSkillByNum(byte skillNum)
        {
            switch (skillNum)
            {
                case 0x00:
                    return Skill1;
                case 0x01:
                    return Skill2;
                case 0x02:
                    return Skill3;
                case 0x03:
                    return Skill4;
                case 0x04:
                    return Skill5;
                case 0x05:
                    return Skill6;
                default:
                    return null;
            }
        }

        /// <summary>
        /// A byte, so the level cap is at most 255.
        /// </summary>
        public byte MaxLevel { get; internal set; }
        public string PictureLittle { get; internal set; }
        public string PictureBig { get; internal set; }
        public string Description { get; internal set; }
        /// <summary>
        /// Replaced as a whole list by the mapping code, since the setter is internal.
        /// </summary>
        public List<TemplateWithCount> EvolveItems { get; internal set; }
    }
}
