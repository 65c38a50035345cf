using System;
using Dalnolio.Daldedor.ServerClientShared.Definations;

namespace Dalnolio.Daldedor.ServerClientShared.Entities
{
    /// <summary>
    /// 双方请求房间接口
    /// </summary>
    public interface IGenerateRoomEntity : IEntity
    {
        /// <summary>
        /// ID
        /// </summary>
        UInt64 Id { get; set; }

        /// <summary>
        /// 有空位么？
        /// </summary>
        /// <returns></returns>
        Boolean HasEmptyPosition();

        /// <summary>
        /// 是求精灵的人么？
        /// </summary>
        /// <param name="playerId"></param>
        /// <returns></returns>
        Boolean IsCreator(Guid playerId);

        /// <summary>
        /// 删除精灵
        /// </summary>
        /// <param name="playerId"></param>
        /// <param name="daldedorId"></param>
        /// <returns></returns>
        GameErrorCode RemoveRequestDaldedor(Guid playerId, Guid daldedorId);

        /// <summary>
        /// 参加精灵
        /// </summary>
        /// <param name="playerId"></param>
        /// <param name="daldedorId"></param>
        /// <returns></returns>
        GameErrorCode AddRequestDaldedor(Guid playerId, Guid daldedorId);

        /// <summary>
        /// 是男的进入或者女的进入人房间
        /// </summary>
        /// <param name="sex"></param>
        /// <returns></returns>
        Boolean IsDifferentSex(Boolean sex);
    }
}
