using System;

namespace Dalnolio.Daldedor.ServerClientShared.Entities
{
    /// <summary>
    /// Account contract; UserName may hold a third-party OpenId when IsThirdParty is true.
    /// </summary>
    public interface IUserEntity : IEntity
    {
        /// <summary>
        /// 玩家编号
        /// </summary>
        Guid Id { get; set; }

        /// <summary>
        /// 用户名或第三方平台OpenId，用于登入
        /// </summary>
        string UserName { get; set; }

        /// <summary>
        /// 昵称
        /// </summary>
        string NickName { get; set; }

        /// <summary>
        /// 注册时间
        /// </summary>
        DateTime RegisterTime { get; set; }

        /// <summary>
        /// 指定激活码
        /// </summary>
        bool IsActivated { get; set; }

        /// <summary>
        /// 绑定帐号
        /// </summary>
        bool HasUserNameBound { get; set; }

        /// <summary>
        /// The account is banned until this time.
        /// </summary>
        DateTime BannedUntil { get; set; }

        /// <summary>
        /// Marks a login made through a third-party platform.
        /// </summary>
        bool IsThirdParty { get; set; }
    }
}
