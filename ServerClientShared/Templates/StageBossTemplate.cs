using System.Collections.Generic;

using Dalnolio.Daldedor.ServerClientShared.Definations;

namespace Dalnolio.Daldedor.ServerClientShared.Templates
{
    /// <summary>
    /// 关卡boss信息模板
    /// </summary>
    [TemplateMappingOptions("StageBoss")]
    public class StageBossTemplate : ITemplate
    {
        #region properties

        /// <summary>
        /// boss id
        /// </summary>
        public string Id { get; set; }

        /// <summary>
        /// boss的模型编号
        /// </summary>
        public string Character { get; internal set; }

        /// <summary>
        /// 精灵等级
        /// </summary>
        public byte Level { get; internal set; }

        /// <summary>
        /// 精灵初始血量
        /// </summary>
        public uint Hp { get; internal set; }

        /// <summary>
        /// 精灵初始攻击值
        /// </summary>
        public uint Attack { get; internal set; }

        /// <summary>
        /// 精灵初始防御值
        /// </summary>
        public uint Defense { get; internal set; }

        /// <summary>
        /// 精灵初始特殊攻击
        /// </summary>
        public uint SpAtk { get; internal set; }

        /// <summary>
        /// 精灵初始特殊防御
        /// </summary>
        public uint SpDef { get; internal set; }

        /// <summary>
        /// 精灵初始速度
        /// </summary>
        public uint Speed { get; internal set; }

        /// <summary>
        /// Boss的技能
        /// </summary>
        public List<SkillInfo> SkillInfos { get; internal set; }

        #endregion
    }
}
