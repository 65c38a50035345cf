using Dalnolio.Daldedor.ServerClientShared.Definations;

namespace Dalnolio.Daldedor.ServerClientShared.Templates
{
    /// <summary>
    /// One row per player level, bound to the "PlayerLevelUp" config table; the stat fields hold
    /// the increase granted at that level, and TotalExp and CurrentLevelMaxExp are kept as separate
    /// values rather than one derived from the other.
    /// </summary>
    [TemplateMappingOptions("PlayerLevelUp")]
    public class PlayerLevelUpTemplate : ITemplate
    {
        public string Id { get; internal set; }

        /// <summary>
        /// 等级
        /// </summary>
        public byte Level { get; internal set; }

        /// <summary>
        /// 总经验
        /// </summary>
        public uint TotalExp { get; internal set; }

        /// <summary>
        /// 当前级别经验上限
        /// </summary>
        public uint CurrentLevelMaxExp { get; internal set; }

        /// <summary>
        /// Hp增加
        /// </summary>
        public float Hp { get; internal set; }
        /// <summary>
        /// Attack增加
        /// </summary>
        public float Attack { get; internal set; }
        /// <summary>
        /// 防御增加
        /// </summary>
        public float Defense { get; internal set; }
        /// <summary>
        /// 特攻增加
        /// </summary>
        public float SpAtk { get; internal set; }
        /// <summary>
        /// 特防增加
        /// </summary>
        public float SpDef { get; internal set; }
        /// <summary>
        /// Speed增加
        /// </summary>
        public float Speed { get; internal set; }

        /// <summary>
        /// 宗门签到贡献值
        /// </summary>
        public ulong GuildCheckInContribution { get; internal set; }
    }
}
