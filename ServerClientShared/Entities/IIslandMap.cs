using System;
using System.Collections.Generic;
using Dalnolio.Daldedor.ServerClientShared.Definations;

namespace Dalnolio.Daldedor.ServerClientShared.Entities
{
    /// <summary>
    /// 玩家的地图信息接口
    /// </summary>
    public interface IIslandMap : IEntity
    {
        /// <summary>
        /// 对应的玩家Id
        /// </summary>
        Guid Id { get; set; }

        /// <summary>
        /// 宝藏出现的时间
        /// </summary>
        DateTime TreasureShowTime { get; set; }

        /// <summary>
        /// 宝藏出现的时间三小时后
        /// </summary>
        DateTime TreasureDiggingTime { get; set; }

        /// <summary>
        /// 上次宝藏在出现在的地图编号
        /// </summary>
        byte TreasureMapNumber { get; set; }

        /// <summary>
        /// 宝藏对应的精灵模板编号
        /// </summary>
        string TreasureId { get; set; }

        /// <summary>
        /// 大师出现时间
        /// </summary>
        DateTime MasterShowTime { get; set; }

        /// <summary>
        /// 大师对应精灵的模板Id
        /// </summary>
        string MasterTemplateId { get; set; }

        /// <summary>
        /// 大师对应的地图编号
        /// </summary>
        byte MasterMapNumber { get; set; }

        /// <summary>
        /// 大师出现时间结束时间
        /// </summary>
        DateTime MasterContentRefreshTime { get; set; }

        /// <summary>
        /// 记录已经降服的岛屿
        /// </summary>
        Dictionary<byte, PrivateIsland> PrivateIslands { get; set; }

        /// <summary>
        /// 未领取的金币
        /// </summary>
        uint UnrewardGameMoney { get; set; }

        /// <summary>
        /// 已经占领的岛屿类型
        /// </summary>
        List<Byte> InvadedTypes { get; set; }

        /// <summary>
        /// 侵占了玩家的公共岛屿
        /// </summary>
        Dictionary<byte, Guid> GlobalIslandWithMapNumber { get; set; }

        #region moved from Entity

        /// <summary>
        /// A byte, so action points stay between 0 and 255.
        /// </summary>
        byte ActionPoint { get; set; }

        byte VipBuyActionPointCount { get; set; }

        DateTime ActionRecoveryTime { get; set; }

        DateTime VipLastBuyTime { get; set; }

        byte UnlockId { get; set; }

        DateTime FreeRefreshTime { get; set; }

        #endregion
    }
}
