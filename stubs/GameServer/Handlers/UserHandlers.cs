// Stand-in for the game server: greeting, login, register, guest login and binding a guest's user name.
using System;
using System.Linq;
using Dalnolio.Daldedor.ServerClientShared.Core;
using Dalnolio.Daldedor.ServerClientShared.Definations;
using Dalnolio.Daldedor.ServerClientShared.Entities.Entity;
using Dalnolio.Daldedor.ServerClientShared.Net;
using Dalnolio.Daldedor.ServerClientShared.Net.Request;
using Dalnolio.Daldedor.ServerClientShared.Net.Response;

namespace Dalnolio.Daldedor.Server
{
    public partial class ServerState
    {
        private CoreSettingEntity _coreSetting;

        /// <summary>
        /// The settings this server runs with, sent in the greeting. MaxLevel follows the
        /// PlayerLevelUp data.
        /// </summary>
        public CoreSettingEntity CoreSetting
        {
            get
            {
                if (_coreSetting == null)
                {
                    _coreSetting = new CoreSettingEntity
                    {
                        DefaultMinTime = new DateTime(2000, 1, 1),
                        DefaultMaxTime = new DateTime(2100, 1, 1),
                        MaxLevel = (byte)Math.Max(1, Templates.Rows("PlayerLevelUp").Count),
                        MaxStageNum = (byte)Templates.Rows("Stage").Count,
                        GalleryCount = (uint)Templates.Rows("Gallery").Count,
                        NormalGachaItemTemplateId = "item006",
                        FreeFightWithBossCount = 3,
                        RealMoneyForBuyFightWithBoss = 10,
                        QuickFightLevelLimited = 1,
                        GameMoneyInMinute = 1,
                        RealMoneyUsedInByActionOrRefresh = 50,
                        VoteSeconds = 600,
                        WarFightSeconds = 1200,
                        CalculatingFightSeconds = 300,
                        RecoverFightCountSeconds = 1800,
                        MaxFightWithWarEnemyCount = 10,
                        MaxFightWithWarMonsterCount = 10,
                        MaxVoteCount = 2,
                        BuyFightWithWarEnemyGameMoneyCost = 100,
                        BuyFightWithWarMonsterRealMoneyCost = 10
                    };
                    // The shared rules (IslandUtility, PlayerOperator) read the settings and
                    // templates from here; a client in the same process sets the same from the
                    // greeting and its template files.
                    if (OperatorBase.CoreSetting == null) OperatorBase.CoreSetting = _coreSetting;
                    if (OperatorBase.TemplateManager == null) OperatorBase.TemplateManager = new RuleTemplates(Templates);
                }
                return _coreSetting;
            }
        }

        /// <summary>
        /// The ServerId this process answers the greeting with: the first server of the ServerList
        /// data, since every listed server points here.
        /// </summary>
        public int ServerId
        {
            get { return (int)TemplateData.Number(Templates.Rows("ServerList").FirstOrDefault(), "serverid"); }
        }

        internal Account AddAccount(string userName, string password, string deviceId, bool bound)
        {
            var account = new Account
            {
                Id = Guid.NewGuid(),
                UserName = userName ?? string.Empty,
                Password = password ?? string.Empty,
                DeviceId = deviceId ?? string.Empty,
                HasUserNameBound = bound,
                RegisterTime = DateTime.Now
            };
            Accounts.Add(account);
            return account;
        }
    }

    internal static class UserHandlers
    {
        [Handles(CommandCodes.CHello, Needs = SessionNeed.None)]
        private static void Hello(Session session, HelloResponse response)
        {
            response.ServerId = session.State.ServerId;
            response.IsAllowConnect = true;
            response.IsAllowNewUserConnect = true;
            response.ServerTime = DateTime.Now;
            response.CoreSetting = session.State.CoreSetting;
        }

        /// <summary>
        /// Create registers a user name; IsCreateGuest makes (or finds) the device's guest account;
        /// otherwise a user name logs in with its password, and no user name logs the device's
        /// guest back in. The account found becomes this connection's user.
        /// </summary>
        [Handles(CommandCodes.CLogin, Needs = SessionNeed.None)]
        private static void Login(Session session, LoginRequest request, LoginResponse response)
        {
            var state = session.State;
            Account account;
            if (request.Create)
            {
                if (string.IsNullOrEmpty(request.UserName) || state.FindAccountByName(request.UserName) != null)
                {
                    response.Result = GameErrorCode.UserNameHasExist;
                    return;
                }
                account = state.AddAccount(request.UserName, request.Password, request.DeviceId, true);
            }
            else if (request.IsCreateGuest)
            {
                account = FindGuest(state, request.DeviceId) ?? state.AddAccount(string.Empty, string.Empty, request.DeviceId, false);
            }
            else if (!string.IsNullOrEmpty(request.UserName))
            {
                account = state.FindAccountByName(request.UserName);
                if (account == null)
                {
                    response.Result = GameErrorCode.UserNotFound;
                    return;
                }
                if (account.Password != (request.Password ?? string.Empty))
                {
                    response.Result = GameErrorCode.LoginCredentialNotMatch;
                    return;
                }
            }
            else
            {
                account = FindGuest(state, request.DeviceId);
                if (account == null)
                {
                    response.Result = GameErrorCode.UserNotFound;
                    return;
                }
            }
            session.User = account;
            session.Player = null;
            response.User = account.ToUserEntity();
        }

        [Handles(CommandCodes.CBindUserName, Needs = SessionNeed.User)]
        private static void BindUserName(Session session, BindUserNameRequest request, ErrorCodeResponse response)
        {
            if (session.User.HasUserNameBound)
            {
                response.Result = GameErrorCode.AlreadyRegistered;
                return;
            }
            if (string.IsNullOrEmpty(request.UserName) || session.State.FindAccountByName(request.UserName) != null)
            {
                response.Result = GameErrorCode.UserNameHasExist;
                return;
            }
            session.User.UserName = request.UserName;
            session.User.Password = request.Password ?? string.Empty;
            session.User.HasUserNameBound = true;
        }

        private static Account FindGuest(ServerState state, string deviceId)
        {
            return state.Accounts.LastOrDefault(x => !x.HasUserNameBound && x.DeviceId == (deviceId ?? string.Empty));
        }
    }
}
