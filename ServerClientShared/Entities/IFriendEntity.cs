/*
 * Wraps a player entity of type T together with a date tied to the relation.
 */
using System;

namespace Dalnolio.Daldedor.ServerClientShared.Entities
{
    public interface IFriendEntity<T> : IEntity where T : IBasePlayerEntity
    {
        T PlayerEntity { get; set; }

        /// <summary>
        /// 有关系的日期。东西不同的时候，存储的日期也不一样。
        /// </summary>
        DateTime Date { get; set; }
    }
}
