/*
 * Int-backed damage modifiers per element, laid out in Reduce/Increase pairs, so each element's
 * Reduce value is even and its Increase value is the next odd number: ReduceFire is 0,
 * IncreaseFire 1, ReduceGrass 2.
 */
namespace Dalnolio.Daldedor.ServerClientShared.Definations
{
    /// <summary>
    /// 注意： 都是以减的形式应用。
    /// 
    /// 比如 技能火花 无属性攻击，反伤效果以减法方式应用。
    /// 比如岩石规则 正常伤害 X 0.5/1.5 的方式应用于岩石属性的宝可梦。完全兼容已有规则
    /// 
    /// </summary>
    public enum DaldedorAttributeEffect : int
    {
        ReduceFire,             // Reduce 的 伤害是因为，目标方有伤害减免属性buff，伤害会缩小du
        IncreaseFire,        // Increase 倍数只能为 负数
        ReduceGrass,
        IncreaseGrass,
        ReduceBug,
        IncreaseBug,
        ReduceElectric,
        IncreaseElectric,
        ReducePoison,
        IncreasePoison,
        ReduceFairy,
        IncreaseFairy,
        ReduceWater,
        IncreaseWater,
        ReduceGround,
        IncreaseGround,
        ReduceFighting,
        IncreaseFighting,
        ReducePsychic,
        IncreasePsychic,
        ReduceRock,
        IncreaseRock,
        ReduceSteel,
        IncreaseSteel,
        ReduceFlying,
        IncreaseFlying,
        ReduceGhost,
        IncreaseGhost,
        ReduceDragon,
        IncreaseDragon,
        ReduceDark,
        IncreaseDark,
        ReduceNormal,
        IncreaseNormal,
        /// <summary>
        /// Ice is the eighteenth and last pair, so ReduceIce is 34 and IncreaseIce 35; adding a
        /// member anywhere above shifts every later value.
        /// </summary>
        ReduceIce,
        IncreaseIce,
    }
}
