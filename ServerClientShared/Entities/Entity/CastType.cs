using System;

namespace Dalnolio.Daldedor.ServerClientShared.Entities.Entity
{
    /// <summary>
    /// Value 2 is unused, so the bits run 1, 4, 8 and so on; add new values only on a free bit.
    /// </summary>
    [Flags]
    public enum CastType
    {
        None = 0,
        #region 
        SelfEffectActive = 1, //自身被动
        Dead = 4, //对死亡目标生效
        ReleaseSkill = 8, //使用主动技
        NoCd = 16, //无视cd
        Sleep = 32, //对睡眠目标生效
        RemoveSelfAfraid = 64, //解除自身恐惧
        Paralysis = 128, // 对自身麻痹有效
        Infatuated = 256, // 对自身着迷有效
        Freeze = 512, // 自身在场时，技能可使用
        Afraid = 1024, // 自身恐惧时技能可使用
        Self = 2048, //此技能只有自己在场且自身可使用技能时，技能可释放
        SelfSingle = 4096,  //此规则下只有使用单体技能时，自己在场且可使用技能时，技能可释放
        SelfAll = 8192, //全体技能，自己在场且可使用技能时，技能可以释放
        OneEnemy = 16384, //单体伤害技能
        AllEnemy = 32768, //群
        SelfAllBuff = 65536, //自身在场且可使用技能时，任意技能可使用，攻击类技能伤害为0；用于全体buff技能，攻击全部敌人。
        SelfBuff = 131072, //自己在场时，技能可使用，攻击类技能伤害为0，用于单体buff技能，攻击有序列敌人
        /// <summary>
        /// 262144 is bit 18 and 524288 bit 19; the next free value is 1048576.
        /// </summary>
        Berserk = 262144, // 狂暴
        Pass = 524288, // 没有可施放的技能
        #endregion
    }
}
