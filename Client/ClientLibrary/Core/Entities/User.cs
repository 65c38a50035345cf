/*
 * Client-side user account that combines fields of its own with a wrapped IUserEntity. Identity,
 * names, registration, activation, ban and third-party values forward to the wrapped entity.
 * Password, device id, MAC address and the two login times live only on this object. Both Create
 * overloads run the private constructor first, which fills those local fields from GameManager,
 * the platform functions and the current clock, and then the object initializer sets the entity
 * and any given values.
 */
using System;
using Dalnolio.Daldedor.ClientLibrary.Core.Extensions;
using Dalnolio.Daldedor.ClientLibrary.Core.Managers;
using Dalnolio.Daldedor.ServerClientShared.Entities;
using Dalnolio.Daldedor.ServerClientShared.Entities.Entity;

namespace Dalnolio.Daldedor.ClientLibrary.Core.Entities
{
    public class User : IUserEntity
    {
        private IUserEntity _sharedUserEntity;
        private DateTime _lastLoginTime;
        private string _macAddress;
        private DateTime _previousLoginTime;

        /// <summary>
        /// Runs before the initializer in either Create, so Password is empty unless the first
        /// overload overwrites it, and both login times start at the same local DateTime.Now.
        /// </summary>
        private User()
        {
            Password = string.Empty;
            DeviceId = GameManager.Instance.GetDeviceId();
            MacAddress = ClientApplication.Instance.PlatformFunctions.GetMacAddress();
            LastLoginTime = DateTime.Now;
            PreviousLoginTime = DateTime.Now;
        }

        public bool IsClientEntity
        {
            get { return true; }
        }

        // summary:
        //     Gets or sets password
        public string Password { get; set; }
        // summary:
        //     Gets or sets user open device id
        public string DeviceId { get; set; }
        // summary:
        //     Sets last login time
        public DateTime LastLoginTime { set { _lastLoginTime = value; } }
        // summary:
        //     Sets mac address
        public string MacAddress { set { _macAddress = value; } }
        // summary:
        //     Sets previous login time
        public DateTime PreviousLoginTime { set { _previousLoginTime = value; } }

        /// <summary>
        /// In the initializer, _sharedUserEntity is assigned first because the Id, UserName and
        /// NickName setters forward to it; if it were set after them, those setters would throw
        /// NullReferenceException.
        /// </summary>
        public static User Create(Guid userId, string userName, string password, string nickname)
        {
            var userEntity = UserEntity.CreateUserEntityForNet();
            return new User {_sharedUserEntity = userEntity, Id = userId, UserName = userName, Password = password, NickName = nickname};
        }

        /// <summary>
        /// Wraps serverData by reference, so every forwarded property reads and writes that very
        /// object.
        /// </summary>
        public static User Create(IUserEntity serverData)
        {
            return new User {_sharedUserEntity = serverData};
        }

        public Guid Id
        {
            get { return _sharedUserEntity.Id; }
            set { _sharedUserEntity.Id = value; }
        }

        /// <summary>
        /// Casts to the concrete UserEntity, which throws InvalidCastException for any other
        /// IUserEntity implementation.
        /// </summary>
        public string ThirdPartyUid
        {
            get { return ((UserEntity) _sharedUserEntity).ThirdPartyUser.ThirdPartyUid; }
        }

        /// <summary>
        /// Same cast as ThirdPartyUid, here reading AccessToken from ThirdPartyUser.
        /// </summary>
        public string ThirdPartyAccessToken
        {
            get { return ((UserEntity) _sharedUserEntity).ThirdPartyUser.AccessToken; }
        }

        public string UserName
        {
            get { return _sharedUserEntity.UserName; }
            set { _sharedUserEntity.UserName = value; }
        }

        public string NickName
        {
            get { return _sharedUserEntity.NickName; }
            set { _sharedUserEntity.NickName = value; }
        }

        public DateTime RegisterTime
        {
            get { return _sharedUserEntity.RegisterTime; }
            set { _sharedUserEntity.RegisterTime = value; }
        }

        public bool IsActivated
        {
            get { return _sharedUserEntity.IsActivated; }
            set { _sharedUserEntity.IsActivated = value; }
        }

        public bool HasUserNameBound
        {
            get { return _sharedUserEntity.HasUserNameBound; }
            set { _sharedUserEntity.HasUserNameBound = value; }
        }

        public DateTime BannedUntil
        {
            get { return _sharedUserEntity.BannedUntil; }
            set { _sharedUserEntity.BannedUntil = value; }
        }

        public bool IsThirdParty
        {
            get { return _sharedUserEntity.IsThirdParty; }
            set { _sharedUserEntity.IsThirdParty = value; }
        }
    }
}
