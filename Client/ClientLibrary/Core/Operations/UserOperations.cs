/*
 * Keeps the client's account and server-selection state: it indexes server list templates by zone,
 * persists the last login and recent server in PlayerPrefs, and downloads a plain-text status feed
 * that tags each server. Login first checks the chosen server's cached tag, then runs a coroutine
 * chain (an optional hello, the login request, then local save and events), and reports the result
 * through a callback. Bind follows the same callback pattern. Init must run before any lookup, and
 * server tags read as Maintain until CoQueryServerStatus has filled the status cache.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using UnityEngine;
using Dalnolio.Daldedor.ClientLibrary.Core.DebugTools;
using Dalnolio.Daldedor.ClientLibrary.Core.Entities;
using Dalnolio.Daldedor.ClientLibrary.Core.Events.EventArgs;
using static Dalnolio.Daldedor.ClientLibrary.Core.Events.EventSenders;
using Dalnolio.Daldedor.ClientLibrary.Core.Extensions;
using Dalnolio.Daldedor.ClientLibrary.Core.Managers;
using Dalnolio.Daldedor.ClientLibrary.Core.Utilities;
using Dalnolio.Daldedor.ClientLibrary.Definations.Templates;
using Dalnolio.Daldedor.ClientLibrary.Templates;
using Dalnolio.Daldedor.ServerClientShared.Definations;
using Dalnolio.Daldedor.ServerClientShared.Net.Request;
using Dalnolio.Daldedor.ServerClientShared.Net.Response;
using Dalnolio.Daldedor.ServerClientShared.Core;

namespace Dalnolio.Daldedor.ClientLibrary.Core.Operations
{
    public class UserOperations : OperationsBase
    {
        /// <summary>
        /// Built in Init and keyed by ServerZoneId. When several templates share a zone, only the
        /// first one in cache order is kept.
        /// </summary>
        private Dictionary<int, ServerListTemplate> _serverByZoneId;
        /// <summary>
        /// Tags keyed by ServerId, rebuilt by each successful status parse. Entries may be the same
        /// objects held in _serverStatusFromGM.
        /// </summary>
        private readonly Dictionary<int, KeyValuePairClass<ServerTagTypes, string>> _allServerStatus = new Dictionary<int, KeyValuePairClass<ServerTagTypes, string>>();
        /// <summary>
        /// Raw tags and announcements parsed from the last status response, keyed by server id.
        /// </summary>
        private readonly Dictionary<int, KeyValuePairClass<ServerTagTypes, string>> _serverStatusFromGM = new Dictionary<int, KeyValuePairClass<ServerTagTypes, string>>();

        internal override void Init()
        {
            base.Init();

            // Calls base.Init first, then builds the zone index from every cached
            // ServerListTemplate.
            var serverListTemplates = TemplateManager.Instance.FindTemplateFromCache<ServerListTemplate>();

            _serverByZoneId = new Dictionary<int, ServerListTemplate>();
            foreach (var serverListTemplate in serverListTemplates)
            {
                if (_serverByZoneId.ContainsKey(serverListTemplate.ServerZoneId))
                {
                    DebugLog.LogDebug("[DEBUG] Skipping combined server {0}", serverListTemplate.Id);
                    continue;
                }
                _serverByZoneId.Add(serverListTemplate.ServerZoneId, serverListTemplate);
            }
        }

        public GameErrorCode CheckRegisterArgs(string userName, string password)
        {
            return UserOperator.CheckRegisterArgs(userName, password);
        }

        public bool HasLastUser()
        {
            return !string.IsNullOrEmpty(PlayerPrefs.GetString("LastUserId"));
        }

        /// <summary>
        /// Returns an empty user with Guid.Empty when no id is stored. Otherwise it rebuilds the
        /// user from the keys SaveLocalUserLogin writes, and new Guid throws a FormatException if
        /// the stored id is malformed.
        /// </summary>
        public User LoadLocalUserOrCreateNew()
        {
            var lastUserIdString = PlayerPrefs.GetString("LastUserId");
            if (string.IsNullOrEmpty(lastUserIdString))
            {
                return User.Create(Guid.Empty,
                    string.Empty, string.Empty, string.Empty);
            }

            var lastUserName = PlayerPrefs.GetString("LastUserName");
            var lastPassword = PlayerPrefs.GetString("LastPassword");
            var lastNickName = PlayerPrefs.GetString("LastNickName");
            var isGuestUserInt = PlayerPrefs.GetInt("IsGuestUser");
            var isThiredPartyInt = PlayerPrefs.GetInt("IsThirdParty");

            var user = User.Create(
                !string.IsNullOrEmpty(lastUserIdString) ? new Guid(lastUserIdString) : Guid.Empty,
                lastUserName, lastPassword, lastNickName);

            // "IsGuestUser" holds HasUserNameBound as 1 or 0, so this reverses what
            // SaveLocalUserLogin wrote.
            user.HasUserNameBound = isGuestUserInt == 1;
            user.IsThirdParty = isThiredPartyInt == 1;

            return user;
        }

        /// <summary>
        /// Users without a bound name are saved with an empty user name and password, so a reload
        /// gives them empty credentials. Save flushes the keys to disk at once.
        /// </summary>
        private void SaveLocalUserLogin(User user)
        {
            PlayerPrefs.SetString("LastUserId", user.Id.ToString());
            PlayerPrefs.SetString("LastUserName", user.HasUserNameBound ? user.UserName : string.Empty);
            PlayerPrefs.SetString("LastNickName", user.NickName);
            PlayerPrefs.SetString("LastPassword", user.HasUserNameBound ? user.Password : string.Empty);
            PlayerPrefs.SetInt("IsGuestUser", user.HasUserNameBound ? 1 : 0);

            PlayerPrefs.SetInt("IsThirdParty", user.IsThirdParty ? 1 : 0);

            PlayerPrefs.Save();
        }

        /// <summary>
        /// Also deletes "SessionId" and clears the network session, but leaves "RecentServer#1" in
        /// place.
        /// </summary>
        public static void ClearLocalUserLogin()
        {
            PlayerPrefs.DeleteKey("LastUserId");
            PlayerPrefs.DeleteKey("LastUserName");
            PlayerPrefs.DeleteKey("LastPassword");
            PlayerPrefs.DeleteKey("LastNickName");
            PlayerPrefs.DeleteKey("IsGuestUser");
            PlayerPrefs.DeleteKey("SessionId");
            PlayerPrefs.DeleteKey("IsThirdParty");
            PlayerPrefs.Save();

            NetworkManager.Instance.ClearSession();
        }

        /// <summary>
        /// Servers missing from the cache count as Maintain, so before any status query every
        /// server reads as not joinable.
        /// </summary>
        public KeyValuePairClass<ServerTagTypes, string> GetServerTag(int serverId)
        {
            if (_allServerStatus.ContainsKey(serverId)) return _allServerStatus[serverId];
            // default values
            return new KeyValuePairClass<ServerTagTypes, string>(ServerTagTypes.Maintain, "");
        }

        /// <summary>
        /// Returns null for an unknown zone; otherwise pairs the template with its current tag.
        /// </summary>
        public KeyValuePairClass<ServerListTemplate, KeyValuePairClass<ServerTagTypes, string>> GetServerByZoneId(int zoneId)
        {
            var server = _serverByZoneId.ContainsKey(zoneId) ? _serverByZoneId[zoneId] : null;

            if (server == null) return null;
            return new KeyValuePairClass<ServerListTemplate, KeyValuePairClass<ServerTagTypes, string>>(server, GetServerTag(server.ServerId));
        }

        public List<KeyValuePairClass<ServerListTemplate, KeyValuePairClass<ServerTagTypes, string>>> GetAllServers()
        {
            var returnValue = new List<KeyValuePairClass<ServerListTemplate, KeyValuePairClass<ServerTagTypes, string>>>();

            // Newest first, by descending ServerOpenTime.
            var serverList = _serverByZoneId.Values.OrderByDescending(x => x.ServerOpenTime);

            foreach (var server in serverList)
            {
                returnValue.Add(new KeyValuePairClass<ServerListTemplate, KeyValuePairClass<ServerTagTypes, string>>(
                    server, GetServerTag(server.ServerId)));
            }

            return returnValue;
        }

        /// <summary>
        /// Uses the stored recent-server template id when the cache lookup finds it, and otherwise
        /// falls back to GetRecommendServer.
        /// </summary>
        public KeyValuePairClass<ServerListTemplate, KeyValuePairClass<ServerTagTypes, string>> GetRecentOrRecommendServer()
        {
            var recentServer = PlayerPrefs.GetString("RecentServer#1");
            var server = TemplateManager.Instance.FindTemplateFromCache<ServerListTemplate>(recentServer) ?? GetRecommendServer();

            return new KeyValuePairClass<ServerListTemplate, KeyValuePairClass<ServerTagTypes, string>>(server, GetServerTag(server.ServerId));
        }

        private ServerListTemplate GetRecommendServer()
        {
            // First() throws InvalidOperationException if no server templates are loaded.
            var orderedChannelList = _serverByZoneId.Values.OrderByDescending(x => x.ServerOpenTime);
            var defaultServer = orderedChannelList.First();

            // When no server is joinable, the newest server is returned anyway.
            foreach (var channelTemplate in orderedChannelList)
            {
                if (IsServerJoinable(GetServerTag(channelTemplate.ServerId).Key))
                {
                    // 如果最新的服不可用，就遍历所有的服。只要有一个服可用，就作为默认值返回。
                    return channelTemplate;
                }
            }
            return defaultServer;
        }

        /// <summary>
        /// Walks GetAllServers, newest first, and returns null when none is joinable.
        /// </summary>
        public ServerListTemplate GetFirstOnlineServer()
        {
            var allServers = GetAllServers();
            foreach (var serverWithStatus in allServers)
            {
                if (IsServerJoinable(serverWithStatus.Value.Key))
                {
                    return serverWithStatus.Key;
                }
            }
            return null;
        }

        /// <summary>
        /// 判断一个服务器是否可以加入（非维护，非爆满）
        /// </summary>
        /// <param name="serverTag"></param>
        /// <returns></returns>
        public bool IsServerJoinable(ServerTagTypes serverTag)
        {
            var test = false;

            if (serverTag.HasFlag(ServerTagTypes.Test) && test) { return true; }
            // Maintain is checked before NearlyFull, and any other flags do not matter. For
            // example, Recommend|NearlyFull gives false, while New alone gives true.
            if (serverTag.HasFlag(ServerTagTypes.Maintain)) { return false; }
            if (serverTag.HasFlag(ServerTagTypes.NearlyFull)) { return false; }
            return true;
        }

        public void Login(User loginUser, LoginSdkTypes type, bool createUser, bool createGuest, Action<GameErrorCode> callback)
        {
            // A null user is replaced with an empty one, so the login request always gets a user
            // object.
            if (loginUser == null) loginUser = User.Create(Guid.Empty, string.Empty, string.Empty, string.Empty);
            LoginInternal(loginUser, type, createUser, createGuest, callback);
        }

        public void SDKLogin(string uid, string token, LoginSdkTypes sdk, Action<GameErrorCode> callback)
        {
            // The SDK uid goes into the user name and the token into the password slot, with
            // neither create flag set.
            var user = User.Create(Guid.Empty, uid, token, string.Empty);
            LoginInternal(user, sdk, false, false, callback);
        }

        private void LoginInternal(User loginUser, LoginSdkTypes sdk, bool createUser, bool createGuest, Action<GameErrorCode> callback)
        {
            // The check uses the locally cached tags. On failure a fresh status query is started
            // so a later attempt sees current data, and the callback gets ServerUnderMaintaince right
            // away.
            if (!IsServerJoinable(GetServerTag(Network.CurrentServerTemplate.ServerId).Key))
            {
                // The strings are passed through _(), and the message box is shown before the
                // callback runs.
                UIManager.Instance.ShowMessageBox(_("服务器维护中"),
                    _("所选择的服务器当前正在维护，请稍后再试。"), _("确定"), "", true, true, false, null, null);

                StartCoroutine(CoQueryServerStatus(null));

                callback(GameErrorCode.ServerUnderMaintaince);
            }
            else
            {
                StartCoroutine(CoLoginToServer(loginUser, sdk, createUser, createGuest, callback));
            }
        }

        public void Bind(string userName, string password, Action<GameErrorCode> callback)
        {
            StartCoroutine(CoSendBindToServer(userName, password, callback));
        }

        /// <summary>
        /// Returns early when the value is unchanged, which avoids a needless PlayerPrefs.Save.
        /// </summary>
        public void SetRecentLoginServer(string serverTemplateId)
        {
            var currentValue = PlayerPrefs.GetString("RecentServer#1");
            if (serverTemplateId == currentValue) return;

            PlayerPrefs.SetString("RecentServer#1", serverTemplateId);
            PlayerPrefs.Save();
        }

        public static void ClearRecentLoginServer()
        {
            PlayerPrefs.DeleteKey("RecentServer#1");
            PlayerPrefs.Save();
        }

        public IEnumerator CoQueryServerStatus(Action completeCallback)
        {
            // Single() throws unless exactly one ConfigTemplate is cached. The URL is the status
            // base URI followed by the platform code.
            var configTemplate = TemplateManager.Instance.FindTemplateFromCache<ConfigTemplate>().Single();
            var url = configTemplate.ServerStatusUri + Client.PlatformFunctions.GetRechargePlatformCode();
            // Appending the current timestamp makes each request URL distinct, so a cached earlier
            // response is not returned.
            using (var www = new WWW(url + "?t=" + DateTime.Now.ToTimestamp()))
            {
                yield return www;

                // On a network error it logs and stops, and completeCallback is not invoked, so
                // callers must not rely on it running.
                if (!String.IsNullOrEmpty(www.error))
                {
                    DebugLog.LogError("[ERROR] Cannot get server status.Error is {0}", www.error);
                    yield break;
                }

                try
                {
                    // The raw cache is emptied before parsing, so it holds only the entries of
                    // this response.
                    _serverStatusFromGM.Clear();
                    var channelStatus = www.text;
                    using (var sr = new StringReader(channelStatus))
                    {
                        string content;
                        while ((content = sr.ReadLine()) != null)
                        {
                            // Each line is id|status[|announcement]. Empty pieces are dropped, so
                            // "12||3" reads as two fields. For "12|3|Hello", id is 12, the tag is
                            // the cast of 3, and the announcement is "Hello".
                            var fields = content.Split(new[] { '|' }, StringSplitOptions.RemoveEmptyEntries);
                            if (fields.Length < 2)
                            {
                                continue;
                            }
                            int id;
                            if (int.TryParse(fields[0], out id) == false)
                            {
                                DebugLog.LogWarning("[WARN] Wrong server id format : {0}", content);
                                continue;
                            }
                            int statusInt;
                            if (int.TryParse(fields[1], out statusInt) == false)
                            {
                                continue;
                            }
                            var status = (ServerTagTypes)statusInt;
                            var announcement = string.Empty;
                            // The announcement is taken only when there are exactly three fields,
                            // so a line with four or more keeps an empty announcement.
                            if (fields.Length == 3) announcement = fields[2];
                            // Add throws on a repeated id. The catch below then logs the error,
                            // completeCallback is skipped, and _allServerStatus keeps its previous
                            // contents.
                            _serverStatusFromGM.Add(id, new KeyValuePairClass<ServerTagTypes, string>(status, announcement));
                        }
                    }
                    // Rebuilt in the same newest-first order that GetAllServers and
                    // GetRecommendServer use, so the recommend count follows open time.
                    _allServerStatus.Clear();
                    var serverList = _serverByZoneId.Values.OrderByDescending(x => x.ServerOpenTime);
                    int recommendNum = 3;
                    foreach (var server in serverList)
                    {
                        // Servers with no line in the response get a fresh Maintain tag with no
                        // announcement.
                        var serverTag = new KeyValuePairClass<ServerTagTypes, string>(ServerTagTypes.Maintain, "");
                        if (_serverStatusFromGM.ContainsKey(server.ServerId)) serverTag = _serverStatusFromGM[server.ServerId];
                        // When two zones share a ServerId, only the first tag is stored, but the
                        // flag below is still applied to it again and recommendNum still drops.
                        if (!_allServerStatus.ContainsKey(server.ServerId))
                            _allServerStatus.Add(server.ServerId, serverTag);

                        recommendNum--;
                        if (recommendNum >= 0)
                        {
                            // The first three servers in open-time order (newest first) get
                            // Recommend; recommendNum goes 2,1,0 for them, then negative for the
                            // rest, which get New. The flag is OR-ed onto the object taken from
                            // _serverStatusFromGM, so that entry is changed too.
                            _allServerStatus[server.ServerId].Key |= ServerTagTypes.Recommend;
                        }
                        else
                        {
                            _allServerStatus[server.ServerId].Key |= ServerTagTypes.New;
                        }
                    }

                    // Runs only after the whole response has been parsed and tagged without an
                    // exception.
                    if (completeCallback != null) completeCallback();
                }
                catch (Exception ex)
                {
                    DebugLog.LogError("[ERROR] Something wrong while get server status.Error is {0}.\nData {1}", ex.Message, www.text);
                }
            }
        }

        private IEnumerator CoSendHelloToServer()
        {
            // Runs the hello exchange, passes its code to ProcessGameErrorCode, and then yields
            // that code last, which is the value the caller reads from ReturnValue.
            var task = StartCoroutine<GameErrorCode>(Network.ClientApplication.CoHello());
            yield return task.ActualCoroutine;
            ProcessGameErrorCode(task.ReturnValue);
            yield return task.ReturnValue;
        }

        private IEnumerator CoLoginToServer(User loginUser, LoginSdkTypes sdk, bool createUser, bool createGuest, Action<GameErrorCode> callback)
        {
            // The hello runs only when the core settings provider is a different server from the
            // game server. A failed hello or a closed server ends the chain early with that code.
            if (Network.CoreSettingProviderServerId != Network.GameServerId)
            {
                var helloTask = StartCoroutine<GameErrorCode>(CoSendHelloToServer());
                yield return helloTask.ActualCoroutine;
                if (helloTask.ReturnValue != GameErrorCode.Ok)
                {
                    callback(helloTask.ReturnValue);
                    yield break;
                }
                if (!Network.IsCurrentServerAllowConnect)
                {
                    callback(GameErrorCode.ServerUnderMaintaince);
                    yield break;
                }
            }

            // Login is sent only after the hello checks pass. Both the success and the failure
            // path end with exactly one callback call.
            var task = StartCoroutine<GameErrorCode>(Network.User.CoLogin(loginUser, createUser, createGuest, sdk));
            yield return task.ActualCoroutine;
            ProcessGameErrorCode(task.ReturnValue);
            if (task.ReturnValue == GameErrorCode.Ok)
            {
                // Outside a third-party user system, the password the user typed replaces the one
                // on Client.CurrentUser before it is saved locally.
                if (!Client.PlatformFunctions.IsUsingThirdPartyUserSystem())
                    Client.CurrentUser.Password = loginUser.Password;    // 修正历史遗留数据
                SaveLocalUserLogin(Client.CurrentUser);

                // The third argument is the inverse of HasUserNameBound.
                LogicEventHolder.OnAccountLogined(Client.CurrentUser.Id, Client.CurrentUser.UserName, !Client.CurrentUser.HasUserNameBound);
                LogicEventHolder.OnEnterServer(Network.GameServerId);
            }
            else
            {
                DebugLog.LogError("[ERROR] User '{0}' failed to login, deviceId '{1}', error is {2}",
                    loginUser.UserName, loginUser.DeviceId, task.ReturnValue);
            }
            callback(task.ReturnValue);
        }

        /// <summary>
        /// On success the bound credentials are written to Client.CurrentUser and persisted, so
        /// later calls to LoadLocalUserOrCreateNew return them. On failure nothing local changes,
        /// and the callback still gets the code.
        /// </summary>
        private IEnumerator CoSendBindToServer(string userName, string password, Action<GameErrorCode> callback)
        {
            var task = StartCoroutine<GameErrorCode>(Network.User.CoBind(userName, password));
            yield return task.ActualCoroutine;
            ProcessGameErrorCode(task.ReturnValue);
            if (task.ReturnValue == GameErrorCode.Ok)
            {
                Client.CurrentUser.UserName = userName;
                Client.CurrentUser.Password = password;
                Client.CurrentUser.HasUserNameBound = true;
                SaveLocalUserLogin(Client.CurrentUser);
            }

            callback(task.ReturnValue);
        }
    }
}
