using System;
using System.Collections.Generic;

namespace Dalnolio.Daldedor.ServerClientShared.Entities
{
    /// <summary>
    /// 公共岛屿积分
    /// </summary>
    public interface IGlobalIsland : IEntity
    {
        /// <summary>
        /// The island id is separate from PlayerId, which names the player who currently holds it.
        /// </summary>
        Guid Id { get; set; }
        /// <summary>
        /// 攻占的玩家
        /// </summary>
        Guid PlayerId { get; set; }

        /// <summary>
        /// 攻占的玩家名
        /// </summary>
        string PlayerName { get; set; }

        /// <summary>
        /// 玩家头像
        /// </summary>
        string AvatarId { get; set; }

        /// <summary>
        /// 玩家等级
        /// </summary>
        byte PlayerLevel { get; set; }

        /// <summary>
        /// 攻占的最后时间
        /// </summary>
        DateTime LastFightTime { get; set; }

        /// <summary>
        /// 攻占玩家的第一次时间
        /// </summary>
        DateTime PlayerFristOccuppyTime { get; set; }

        /// <summary>
        /// The end time is independent of the last fight and first occupy times.
        /// </summary>
        DateTime EndTime { get; set; }

        /// <summary>
        /// 失去的积分
        /// </summary>
        Int32 LostPoint { get; set; }

        /// <summary>
        /// 岛屿类型
        /// </summary>
        string TypeId { get; set; }

        /// <summary>
        /// 玩家的战斗力
        /// </summary>
        int AvgFightPoint { get; set; }

        /// <summary>
        /// 参加挑战的人
        /// </summary>
        HashSet<Guid> DaldedorIds { get; set; }
    }
}
