using System;

namespace Dalnolio.Daldedor.ServerClientShared.Definations
{
    /// <summary>
    /// 一个固定的岛属性总数。存放在 固定的一个 数量里面
    /// </summary>
    [Serializable]
    [DoNotRenameMember]
     public enum IslandTypes : int
    {
        /// <summary>
        /// The values are explicit, so they stay the same if members are reordered. 0 means no
        /// island type.
        /// </summary>
        None=0,
         Treasure=1,         // CD时间3小时产宝藏 占领后获取玩家在线时间钱币奖励
         Master=2,           // CD时间12小时 影响技能 攻击，防御， spatk，spdef，速度 占领后影响属性
         PrivateIsland =3,    // 好友岛
        Golden=4,     // 黄金岛
        Daldedor=5,  // 福利岛
        Jewel=6,    // 龙晶岛
        GlobalIsland=7,
    } 
}
