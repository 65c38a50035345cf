using System.Collections.Generic;
using Dalnolio.Daldedor.ServerClientShared.Definations;

namespace Dalnolio.Daldedor.ServerClientShared.Templates
{
    /// <summary>
    ///     工会BOSS
    /// </summary>
    [TemplateMappingOptions("GuildBoss")]
    public class GuildBossTemplate : ITemplate
    {
        /// <summary>
        ///     ID
        /// </summary>
        public string Id { get; internal set; }

        /// <summary>
        ///     角色
        /// </summary>
        public string Character { get; internal set; }

        /// <summary>
        ///     等级
        /// </summary>
        public byte Level { get; internal set; }

        /// <summary>
        ///     血量
        /// </summary>
        public uint Hp { get; internal set; }

        /// <summary>
        ///     体攻
        /// </summary>
        public uint Attack { get; internal set; }

        /// <summary>
        ///     体防
        /// </summary>
        public uint Defense { get; internal set; }

        /// <summary>
        ///     特攻
        /// </summary>
        public uint SpAtk { get; internal set; }

        /// <summary>
        ///     特防
        /// </summary>
        public uint SpDef { get; internal set; }

        /// <summary>
        ///     速度
        /// </summary>
        public uint Speed { get; internal set; }

        /// <summary>
        /// 技能集合
        /// </summary>
        public List<SkillInfo> SkillInfos { get; internal set; }

        /// <summary>
        ///     BOSS特效
        /// </summary>
        public SpecialEffect BossEffect { get; internal set; }
    }
}
