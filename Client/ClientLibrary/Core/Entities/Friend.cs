/*
 * Client-side friend record. FromServer turns the server's player entity into a BasePlayer and
 * copies the date into fields of its own, rather than keeping the server entity. The constructor
 * is protected, so callers outside subclasses create instances through FromServer.
 */
using System;
using Dalnolio.Daldedor.ServerClientShared.Entities;
using Entity = Dalnolio.Daldedor.ServerClientShared.Entities.Entity;

namespace Dalnolio.Daldedor.ClientLibrary.Core.Entities
{
    public class Friend: IFriendEntity<BasePlayer>
    {
        private BasePlayer _playerEntity;
        private DateTime _date;


        protected Friend()
        {
        }

        public bool IsClientEntity
        {
            get { return true; }
        }

        public BasePlayer PlayerEntity
        {
            get { return _playerEntity; }
            set { _playerEntity = value; }
        }

        public DateTime Date
        {
            get { return _date; }
            set { _date = value; }
        }
        public static Friend FromServer(Entity.FriendEntity serverEntity)
        {
            return new Friend
            {
                PlayerEntity = BasePlayer.FromServer(serverEntity.PlayerEntity),
                Date = serverEntity.Date,
            };
        }
    }
}
