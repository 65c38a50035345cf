/*
 * Byte-sized relic effects numbered by position from 0 to 19: two skill boosts, five stat
 * reductions, two loot boosts, seven resistances, and four rate or damage boosts.
 */
namespace Dalnolio.Daldedor.ServerClientShared.Definations
{
    [DoNotRenameMember]
    public enum RelicAttributeType : byte
    {
        IncreaseSkillAccuracy,          // 增强技能命中率
        IncreaseSkillCritical,              // 增强技能暴击率
        /// <summary>
        /// The stat reductions run 2 to 6, from DecreaseDefence to DecreaseSpeed.
        /// </summary>
        DecreaseDefence,                    // 削弱防御
        DecreaseSpDef,                      // 削弱特防
        DecreaseAttack,                     // 削弱攻击
        DecreaseSpAtk,                      // 削弱特攻
        DecreaseSpeed,                      // 削弱速度
        IncreaseExpLoot,                    // 增加额外经验掠夺
        IncreaseGameMoneyLoot,          // 增加额外的游戏币掠夺
        /// <summary>
        /// The resistances run 9 to 15, from ResistanceParalysis to ResistanceBurn.
        /// </summary>
        ResistanceParalysis,                // 抵抗麻痹
        ResistanceInfatuated,               // 抵抗魅惑
        ResistanceConfused,             // 抵抗混乱
        ResistanceFlinch,                   // 抵抗害怕
        ResistanceSleep,                    // 抵抗睡眠
        ResistanceFreeze,               // 抵抗冰冻
        ResistanceBurn,                     // 抵抗灼烧
        /// <summary>
        /// The last four members, 16 to 19, raise rates or damage.
        /// </summary>
        IncreaseAbnormalRate,           // 增加异常状态施加率
        IncreaseAbnormalAttack,             // 增加异常状态伤害
        IncreaseLowHpAttack,            // 增加低血量的攻击力
        IncreaseCriticalDamage,         // 增加暴击伤害
    }
}
