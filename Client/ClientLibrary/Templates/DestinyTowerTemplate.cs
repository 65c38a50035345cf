/*
 * One row of the DestinyTower table, describing one layer of the tower. It gives the boss's level,
 * stats, name, attribute and skills, and the awards for passing the layer the first time and on
 * later passes. Layers link to each other through NextLayerId.
 */
namespace Dalnolio.Daldedor.ClientLibrary.Templates
{
    using System.Collections.Generic;
    using Dalnolio.Daldedor.ServerClientShared.Definations;
    using SharedTemplates = Dalnolio.Daldedor.ServerClientShared.Definations.ITemplate;

    /// <summary>
    /// 用于DestinyTower表模板类为entry提供转换类。
    /// </summary>
    [ServerClientShared.Definations.TemplateMappingOptions("DestinyTower")]
    public class DestinyTowerTemplate : SharedTemplates
    {
        public string Id { get; internal set; }

        public byte Layer { get; internal set; }

        public string BossId { get; internal set; }

        public byte BossLevel { get; internal set; }

        /// <summary>
        /// Boss stats are fixed values here, not worked out from base values and growth the way
        /// CalculateDaldedorFightAttribute does for daldedors.
        /// </summary>
        public uint BossHp { get; internal set; }

        public uint BossAttack { get; internal set; }

        public uint BossDefense { get; internal set; }

        public uint BossSpAtk { get; internal set; }

        public uint BossSpDef { get; internal set; }

        public uint BossSpeed { get; internal set; }

        public string BossName { get; internal set; }

        public DaldedorAttributes BossAttribute { get; internal set; }

        /// <summary>
        /// The Id of the row for the next layer up.
        /// </summary>
        public string NextLayerId { get; internal set; }

        public List<SkillInfo> SkillInfos { get; internal set; }

        public PassDestinyTowerAward FirstPassAward { get; internal set; }

        /// <summary>
        /// Given on passes after the first, while FirstPassAward covers the first pass.
        /// </summary>
        public PassDestinyTowerAward NormalPassAward { get; internal set; }
    }
}
