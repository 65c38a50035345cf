/*
 * Wraps another player, as a BasePlayerEntity, together with a date. The static
 * FromIBasePlayerEntity builds one by converting an IBasePlayerEntity through
 * BasePlayerEntity.FromIBasePlayerEntity and storing the passed date as given.
 */
using System;

using Dalnolio.Daldedor.ServerClientShared.Protode;
using Dalnolio.Daldedor.ServerClientShared.Protode.Enums;
using Dalnolio.Daldedor.ServerClientShared.Protode.NetMessages;
using Dalnolio.Daldedor.ServerClientShared.Utility;


namespace Dalnolio.Daldedor.ServerClientShared.Entities.Entity
{
    public class FriendEntity : IFriendEntity<BasePlayerEntity>, IEntity
    {
        private BasePlayerEntity _entity;
        public BasePlayerEntity PlayerEntity
        {
            get { return _entity; }
            set { _entity = value; }
        }

        private DateTime _date;
        public DateTime Date
        {
            get { return _date; }
            set { _date = value; }
        }

        public static FriendEntity FromIBasePlayerEntity(IBasePlayerEntity entity, DateTime date)
        {
            return new FriendEntity{Date = date, PlayerEntity = BasePlayerEntity.FromIBasePlayerEntity(entity) };
        }

        #region ITransactable 成员
        /// <summary>
        /// Starts false and nothing in this class assigns it, so IsClientEntity reports false for
        /// every instance.
        /// </summary>
        private bool _isClientEntity = false;
        public bool IsClientEntity
        {
            get { return _isClientEntity; }
        }
        #endregion
    }
}
