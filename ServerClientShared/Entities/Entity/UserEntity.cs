/*
 * Account data for one user, created only through CreateUserEntityForNet because the constructor
 * is private. Third-party login details live in a ThirdPartyUserEntity created with the entity;
 * the reference is read-only, but its fields can still be changed through it.
 */
using System;


namespace Dalnolio.Daldedor.ServerClientShared.Entities.Entity
{
    public class UserEntity : IEntity, IUserEntity
    {
        private readonly ThirdPartyUserEntity _thirdPartyUser = new ThirdPartyUserEntity();

        private UserEntity()
        {
        }

        public ThirdPartyUserEntity ThirdPartyUser
        {
            get { return _thirdPartyUser; }
        }

        #region IEntity members

        public bool IsClientEntity { get; } = false;

        public static UserEntity CreateUserEntityForNet()
        {
            return new UserEntity();
        }

        #endregion

        #region IUserEntity members

        public Guid Id { get; set; }
        public string UserName { get; set; }
        public string NickName { get; set; }
        public DateTime RegisterTime { get; set; }
        public bool IsActivated { get; set; }
        public bool HasUserNameBound { get; set; }
        /// <summary>
        /// Stays at DateTime.MinValue until assigned.
        /// </summary>
        public DateTime BannedUntil { get; set; }
        public bool IsThirdParty { get; set; }

        #endregion
    }
}
