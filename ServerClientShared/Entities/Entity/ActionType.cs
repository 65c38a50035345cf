using System;

namespace Dalnolio.Daldedor.ServerClientShared.Entities.Entity
{
    /// <summary>
    /// Flags are combined with | and need distinct powers of two, so a new value must use the next
    /// free bit.
    /// </summary>
    [Flags]
    public enum ActionType
    {
        None = 0,

        #region
        /// <summary>
        /// These three cover a plain hit, a critical hit and a one-hit KO.
        /// </summary>
        Hit = 1, //普通攻击打中
        Critical = 2, //普通攻击打中,暴击伤害
        OneHitKo = 4, //一击必杀
        #endregion

        #region 主动技能效果

        RemoveSelfFreeze = 8, //解除自身冰冻
        RemoveSelfBurn = 16, //解除自身烧伤
        RemoveSelfPosion = 32, // 解除自身中毒（包括剧毒）
        AddSelfBuff = 64, //给自己npcGroup加buff
        SkillHpChange = 128, //吸血或反伤
        RemoveEnemyFreeze = 256, //解除敌方冰冻
        RemoveEnemyBurn = 512, //解除敌方烧伤
        AddEnemyBuff = 1024, //给敌方npcGroup加buff
        AddEnemyEffect = 2048,  //对敌方加异常状态，如中毒、冰冻...
        SelfDrain = 4096,// 吸取对手体力回血
        SelfRecoil = 8192, // 技能击中对手后体力下降
        RemoveEnemyEffects = 16384, // 去除对手上所有正增幅效果，包含主动/对剑技buff
        Confused = 32768, // 混乱
        Paralysis = 65536,// 麻痹
        Infatuated = 131072, // 着迷
        Sleep = 262144, // 睡眠
        Burn = 524288, // 烧伤
        Freeze = 1048576,// 冻伤
        Poison = 2097152,// 中毒
        Afraid = 4194304,// 恐惧
        /// <summary>
        /// 8388608 is bit 23; the next free value is 16777216.
        /// </summary>
        AddSelfDaldedorBuff = 8388608, // 添加自己宠物的buff
        #endregion
    }
}
