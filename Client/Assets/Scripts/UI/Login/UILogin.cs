/*
 * Drives the login screen: InitializeComponents finds every widget by its hierarchy path, wires
 * the buttons, loads the recent or recommended server and the stored user, and then the click
 * handlers react through a flag-based state held in _state. Login, register, bind and SDK requests
 * go through the UserOperations object taken from GameManager, each with a callback (LoginCallback
 * or BindCallback) that resets _state to Normal and then either shows an error box or moves on to
 * SendEnterGameEvent, which stores the chosen server and raises the enter-game event. Server
 * choices from the zone-paged list flow into SelectServer, which updates the current-server label
 * and switches NetworkManager's target. _loginUser, _selectedServerId and _recommendedServer are
 * filled during InitializeComponents and read by most handlers afterwards.
 */
using System;
using System.IO;
using System.Collections;
using System.Collections.Generic;
using System.Linq;

using UnityEngine;

using Dalnolio.Daldedor.ClientLibrary.Definations.Templates;
using Dalnolio.Daldedor.ServerClientShared.Definations;
using Dalnolio.Daldedor.ClientLibrary.Core.Entities;
using Dalnolio.Daldedor.ClientLibrary.Core.Managers;
using Dalnolio.Daldedor.ClientLibrary.Templates;
using Dalnolio.Daldedor.ClientLibrary.Core.Operations;
using Dalnolio.Daldedor.ClientLibrary.Core.Utilities;
using Dalnolio.Daldedor.ClientLibrary.Core.Definations;
using Dalnolio.Daldedor.ClientLibrary.Core.DebugTools;
using static Dalnolio.Daldedor.ClientLibrary.Core.Events.EventSenders;
using Dalnolio.Daldedor.ClientLibrary.Core.Extensions;
using Dalnolio.Daldedor.ClientLibrary.Core;

using Assets.Scripts.ThirdPartySDK;

namespace Assets.Scripts.UI.Login
{
    /// <summary>
    /// 登录界面中的弹出式登录对话窗口，也是登录界面的状态机。
    /// </summary>
    /// <remarks>
    /// 这个类内部处理缓存服务器列表的呈现和移除动画，处理服务器先择，用户选择，注册，绑定，登录等逻辑，并使用状态机处理各种情况。
    /// </remarks>
    internal class UILogin : FirstLevelUIBase
    {
        /// <summary>
        /// 使用这个常量定义统一的文字颜色，不建议在其他地方重复使用该部分的颜色定义代码。
        /// </summary>
        private const string GoldenColor = "f4d447";

        /// <summary>
        /// 登录界面的状态枚举.
        /// </summary>
        [Flags]
        private enum LoginUIState
        {
            /// <summary>
            /// 状态什么都没变.
            /// </summary>
            Normal = 1,

            /// <summary>
            /// 用户正要操作注册界面.
            /// </summary>
            Register = 2,

            /// <summary>
            /// 用户正在操作登录界面.
            /// </summary>
            Login = 4,

            /// <summary>
            /// 正在显示确认/取消窗口.
            /// </summary>
            MessageBox = 8,

            /// <summary>
            /// 用户正在选服进游戏.
            /// </summary>
            EnterGame = 16,

            /// <summary>
            /// 试玩账户进入游戏后绑定账户.
            /// </summary>
            Bind = 32,

            /// <summary>
            /// 等待服务器响应 (通常伴随上屏蔽光罩).
            /// </summary>
            WaitingResponse = Int32.MinValue,

            /// <summary>
            /// 所有用户操作状态 (Normal | Login | Register | MessageBox | EnterGame | Bind).
            /// </summary>
            AllState = -1,

            /// <summary>
            /// 注册账户服务器请求.
            /// </summary>
            RegisterWaitingResponse = WaitingResponse | Register,

            /// <summary>
            /// 绑定账户服务器请求.
            /// </summary>
            BindWaitingResponse = WaitingResponse | Bind,

            /// <summary>
            /// 用户账户登录服务器请求.
            /// </summary>
            LoginWaitingResponse = WaitingResponse | Login
        }

        /// <summary>
        /// 弹出窗口类型.
        /// </summary>
        private enum PopUpTypes
            : int
        {
            /// <summary>
            /// Unspecified is the value every hide call passes; ShowHidePopup ignores the type when
            /// hiding, so it has no layout of its own.
            /// </summary>
            Unspecified,
            Login,
            Register,
            Bind,
            /// <summary>
            /// The two dialog types switch the popup to its message window instead of the input
            /// window; OKOnlyDialog also hides Cancel and moves OK.
            /// </summary>
            OKCancelDialog,
            OKOnlyDialog
        }

        /// <summary>
        /// Scene object holding a CombineRole component; OnStartInternal hides it, and
        /// ShowCombineRoleUI shows it with a role list when the CombineRole logic event fires.
        /// </summary>
        public GameObject CombineRoleGo;

        #region Private variables, constants and instance fields

        /// <summary>
        /// UI操作接口.
        /// </summary>
        private UserOperations _userOperations;

        /// <summary>
        /// 标记是否已经登录.
        /// </summary>
        private bool _alreadyLogin;

        /// <summary>
        /// 自建状态机.
        /// </summary>
        private UILogin.LoginUIState _state;

        /// <summary>
        /// 缓存的登录账户.
        /// </summary>
        private User _loginUser = null;

        /// <summary>
        /// 缓存的注册账户.
        /// </summary>
        private User _registerUser = null;

        /// <summary>
        /// 用于判断进游戏之前是否立即进行Account绑定.
        /// </summary>
        private bool _loginAsGuest = false;

        /// <summary>
        /// 过程中用于显示后台取得的单个Server信息的动态Prefab.
        /// </summary>
        public ServerListItem ServerListPrefab;

        /// <summary>
        /// 缓存用户确认对话框的后续动作.
        /// </summary>
        private Action _popupConfirmCallback = null;

        /// <summary>
        /// 缓存用户取消对话框的后续动作.
        /// </summary>
        private Action _popupCancelCallback = null;

        /// <summary>
        /// 玩家是否首次登录.
        /// </summary>
        private bool _isFirstLogin = false;

        /// <summary>
        /// 当前缓存服务器列表的Zone
        /// </summary>
        private int _serverListSectionIndex = 0;

        /// <summary>
        /// UILogin 单例.
        /// </summary>
        private static UILogin _instance = null;

        #region SDK Login
        /// <summary>
        /// SDK登录后取得的用户ID.
        /// </summary>
        private String _sdkLoginUid = null;

        /// <summary>
        /// SDK登录后取得的登录标记.
        /// </summary>
        private String _sdkLoginToken = null;

        /// <summary>
        /// 标记已经SDK登录.
        /// </summary>
        private bool _sdkAlreadyLogin = false;
        #endregion

        /// <summary>
        /// Backing store for the _createGuest property, whose value OnEnterGameClicked passes as
        /// the fourth argument to UserOperations.Login.
        /// </summary>
        private bool _createGuest1;
        #endregion
        #region UI elements

        /// <summary>
        /// 用于显示当前服务器的 Label
        /// </summary>
        private UILabel _lblCurrentServer = null;

        /// <summary>
        /// 进入游戏按钮中显示文字的Label
        /// </summary>
        private UILabel _lblEnterGameButton = null;

        /// <summary>
        /// 弹出登录界面中普通登录账户的那个tooltip panel
        /// </summary>
        private UIPanel _normalLoginPanel = null;

        /// <summary>
        /// 用于显示当前登陆的账户的 Label
        /// </summary>
        private UILabel _lblCurrentUser = null;

        /// <summary>
        /// 弹出登录界面中首次登录账户的那个tooltip panel
        /// </summary>
        private UIPanel _firstLoginPanel = null;

        /// <summary>
        /// 缓存当前所选服务器Id
        /// </summary>
        private string _selectedServerId;

        /// <summary>
        /// 缓存后台提供的推荐服务器.
        /// </summary>
        private ServerListTemplate _recommendedServer;

        /// <summary>
        /// 用于缓存当前弹出窗口类型
        /// </summary>
        private PopUpTypes _currentPopupType;

        /// <summary>
        /// 注册/登录 弹出窗口
        /// </summary>
        private UIPanel _popupWindow;

        /// <summary>
        /// 显示当前错误讯息的Label
        /// </summary>
        private UILabel _lblErrorMessage;

        /// <summary>
        /// 显示当前注册/登录窗口标题的Label.
        /// </summary>
        private UILabel _lblTitle;

        /// <summary>
        /// 显示对话框正文的Label.
        /// </summary>
        private UILabel _lblMessage;

        /// <summary>
        /// 消息对话框.
        /// </summary>
        private UIWidget _messageWindow;

        /// <summary>
        /// 登录/注册窗口
        /// </summary>
        private UIWidget _loginWindow;

        /// <summary>
        /// 注册窗口中的按钮.
        /// </summary>
        private UIWidget _registerButtons;

        /// <summary>
        /// 登录窗口中的按钮.
        /// </summary>
        private UIWidget _loginButtons;

        /// <summary>
        /// 试玩账户绑定窗口中的按钮.
        /// </summary>
        private UIWidget _bindButtons;

        /// <summary>
        /// 对话框/确认框中的按钮.
        /// </summary>
        private UIWidget _messageButtons;

        /// <summary>
        /// 登录窗口用于输入账户名的文本框
        /// </summary>
        private UIInput _txtUserName;

        /// <summary>
        /// 登录窗口用于输入密码的文本框
        /// </summary>
        private UIInput _txtPassword;

        /// <summary>
        /// 注册窗口需要显示确认密码的区域.
        /// </summary>
        private UIWidget _passwordVerifyZone;

        /// <summary>
        /// 用于重复输入密码的文本框
        /// </summary>
        private UIInput _txtPassword2;

        /// <summary>
        /// 弹出窗口的OK按钮
        /// </summary>
        private UIButton _btnOK;

        /// <summary>
        /// 弹出窗口的Cancel按钮
        /// </summary>
        private UIButton _btnCancel;

        /// <summary>
        /// 显示服务器列表的块
        /// </summary>
        private UIPanel _serverListPanel;

        /// <summary>
        /// 服务器列表中的项
        /// </summary>
        private SingleServerItem[] _serverListItems = new SingleServerItem[5];

        /// <summary>
        /// 左侧服务器列表使用的Grid
        /// </summary>
        private UIGrid _list;

        /// <summary>
        /// 右上方显示最近登录/推荐服务器项.
        /// </summary>
        private SingleServerItem _recentServerItem;

        /// <summary>
        /// Found by name in InitializeComponents and hidden there. A long press on the logo
        /// (HiddenLongPressFunctions) shows it, and OnCloseDebugMenuClicked hides it again.
        /// </summary>
        private GameObject _debugMenu;
        /// <summary>
        /// Holds Time.timeSinceLevelLoad from the moment the logo was pressed, and is read when the
        /// press is released.
        /// </summary>
        private float _pressStartTime;
        #endregion

        #region Public properties
        /// <summary>
        /// Set to _isFirstLogin when the stored user is loaded, and to the user's HasUserNameBound
        /// value in OnPlayAsGuestClicked. OnEnterGameClicked is its only reader.
        /// </summary>
        private bool _createGuest
        {
            get { return _createGuest1; }
            set { _createGuest1 = value; }
        }

        /// <summary>
        /// UILogin单例.
        /// </summary>
        public static UILogin Instance
        {
            // Returns the instance stored by InitializeComponents. It is null before
            // initialization and again after OnDestroyInternal clears it.
            get
            {
                return _instance;
            }
        }

        /// <summary>
        /// 隐藏长按Logo显示和隐藏菜单功能
        /// </summary>
        /// <param name="go"></param>
        /// <param name="press"></param>
        private void HiddenLongPressFunctions(GameObject go, bool press)
        {
            // The press stamps the time and the release compares against it. Example: a press at
            // 10.0 s and a release at 15.5 s gives 5.5 > 5, so the debug menu appears. A release
            // at 15.0 s gives exactly 5, which is not greater, so nothing happens. A release never
            // hides the menu.
            if (press)
                _pressStartTime = Time.timeSinceLevelLoad;
            else
            {
                if (Time.timeSinceLevelLoad - _pressStartTime > 5f)
                    _debugMenu.SetActive(true);
            }
        }

        /// <summary>
        /// 清除本地保存的用户账户和最近一次登录的服务器(下次进入游戏将从推荐服务器开始
        /// </summary>
        public void OnClearUserRecordClicked()
        {
            // Both are static calls, so they do not go through _userOperations. The _loginUser and
            // _recommendedServer already loaded on this screen are not refreshed by them.
            UserOperations.ClearLocalUserLogin();
            UserOperations.ClearRecentLoginServer();
        }

        /// <summary>
        /// 清除本地保存的资源列表版本
        /// </summary>
        public void OnClearUpdateRecordClicked()
        {
            //cachestate.dat

            string rootPath = TemplateManager.TemplateDirectory;
            // The cache state file sits directly inside TemplateManager.TemplateDirectory and is
            // joined with a plain '/'.
            rootPath += "/cachestate.dat";

            // The delete only runs when the file exists, so repeated clicks do nothing further.
            if (File.Exists(rootPath))
            {
                File.Delete(rootPath);
            }

            // The UpdatedResourceKeys preference is set to an empty string rather than deleted.
            // This step runs whether or not the file was present.
            PlayerPrefs.SetString("UpdatedResourceKeys", string.Empty);
        }

        /// <summary>
        /// 清除本地缓存( PlayerPrefs + AssetCache) 大多数情况下可以解决原有问题
        /// </summary>
        public void OnClearUpdateCacheClicked()
        {
            // Delegates entirely to GameManager.ClearUpdateCache with both arguments false.
            GameManager.ClearUpdateCache(false, false);
        }

        /// <summary>
        /// Overload with the GameObject parameter that UIEventListener.onClick expects;
        /// InitializeComponents attaches it to the lnkClearCache object.
        /// </summary>
        private void OnClearUpdateCacheClicked(GameObject go)
        {
            OnClearUpdateCacheClicked();
        }

        /// <summary>
        /// Hides the debug menu that a long press on the logo opened.
        /// </summary>
        public void OnCloseDebugMenuClicked()
        {
            _debugMenu.SetActive(false);
        }
        #endregion

        #region Internal event handlers

        /// <summary>
        /// 实现对元素的初始化，包括绑定事件和位置关系调整
        /// </summary>
        protected override void InitializeComponents()
        {
            // The singleton is published before any lookup, so Instance returns this object until
            // OnDestroyInternal clears it.
            _instance = this;

            // Every lookup here uses Transform.Find with a fixed path. If an object is renamed or
            // moved in the prefab, Find returns null, and the chained .gameObject or GetComponent
            // call throws, which stops the rest of initialization.
            _debugMenu = transform.Find("DebugMenu").gameObject;
            _debugMenu.SetActive(false);

            var clearCacheGO = transform.Find("lnkClearCache").gameObject;
            // Assigning onClick, rather than adding to it, replaces any handler already set on
            // that listener.
            UIEventListener.Get(clearCacheGO).onClick = OnClearUpdateCacheClicked;
            transform.Find("lnkClearCache/lblClearCache").GetComponent<UILabel>().text = "清除缓存"._();

            // 显示版本号
            var configTemplate = TemplateManager.Instance.FindTemplateFromCache<ConfigTemplate>().Single();
            // Single() throws unless exactly one ConfigTemplate is cached, so this needs the
            // template cache loaded before the screen initializes. The label shows a fixed prefix
            // followed by ResourceListVersion.
            transform.Find("lblVersion").GetComponent<UILabel>().text = "Ver 2.0.400." + configTemplate.ResourceListVersion;

            // 绑定Logo隐藏按钮
            var hiddenWidget = transform.Find("Logo").GetComponent<UIEventListener>();
            // onPress fires with true on press and false on release, which
            // HiddenLongPressFunctions uses to time how long the logo is held.
            hiddenWidget.onPress += HiddenLongPressFunctions;

            #region 绑定页面外, 已选服务器列表项目

            // 快速登录栏中当前服务器名
            _lblCurrentServer = transform.Find("FastLogin/lblCurrentServer").GetComponent<UILabel>();

            // 快速登录栏中更换服务器按钮
            UIButton changeServerButton = transform.Find("FastLogin/btnChangeServer").GetComponent<UIButton>();
            // Opens the server list panel without changing the current selection.
            changeServerButton.onClick.Add(new EventDelegate(OnChangeServerClicked));
            changeServerButton.transform.Find("Label").GetComponent<UILabel>().text = "[fed447]切 换[-]"._();

            // 快速登录栏中进入游戏按钮
            UIButton enterWorldButton = transform.Find("FastLogin/btnEnterGame").GetComponent<UIButton>();
            // The label is kept in a field so SetEnterGameButtonText can switch its wording
            // between the trial and normal variants.
            enterWorldButton.onClick.Add(new EventDelegate(OnEnterGameClicked));
            _lblEnterGameButton = enterWorldButton.transform.Find("Label").GetComponent<UILabel>();

            #endregion

            #region 绑定页面外, 已选账户等信息Panel和按钮

            // 快速登录栏中普通登录时的账户面板.  
            _normalLoginPanel = transform.Find("FastLogin/NormalLogin").GetComponent<UIPanel>();

            // 快速登录栏中在线窗口文字显示.
            _lblCurrentUser = transform.Find("FastLogin/NormalLogin/lblCurrentUser").GetComponent<UILabel>();

            //快速登录栏中切换帐号按钮.
            UIButton changeUserButton = transform.Find("FastLogin/NormalLogin/btnChangeUser").GetComponent<UIButton>();
            // Opens the shared popup in Login mode.
            changeUserButton.onClick.Add(new EventDelegate(OnChangeUserClicked));
            changeUserButton.transform.Find("Label").GetComponent<UILabel>().text = "[fed447]切 换[-]"._();

            // 快速登录栏中首次快速登录时的账户面板.
            _firstLoginPanel = transform.Find("FastLogin/FirstLogin").GetComponent<UIPanel>();

            // 快速登录栏中首次快速登录时的注册按钮.
            UIButton firstLoginRegisterButton = _firstLoginPanel.transform.Find("btnFirstLoginRegister").GetComponent<UIButton>();
            // The first-login Register button and the Register button inside the login popup both
            // route to OnGoToRegisterClicked, which asks a trial user to confirm first.
            firstLoginRegisterButton.onClick.Add(new EventDelegate(OnGoToRegisterClicked));
            firstLoginRegisterButton.transform.Find("Label").GetComponent<UILabel>().text = "[000000]注 册[-]"._();

            // 快速登录栏中首次快速登录时的登录按钮.
            UIButton firstLoginLoginButton = _firstLoginPanel.transform.Find("btnFirstLoginLogin").GetComponent<UIButton>();
            // Opens the shared popup in Login mode after checking that no request is pending.
            firstLoginLoginButton.onClick.Add(new EventDelegate(OnGoToLoginClicked));
            firstLoginLoginButton.transform.Find("Label").GetComponent<UILabel>().text = "[000000]登 录[-]"._();

            #endregion

            #region 绑定当时窗口中的对象和按钮

            // The labels, windows and button groups fetched here are toggled by SetUpPopupControls
            // each time the popup is shown, according to _currentPopupType.
            _lblErrorMessage = transform.Find("LoginRegister/LoginWindow/Container/lblErrorMessage").GetComponent<UILabel>();
            _lblTitle = transform.Find("LoginRegister/LoginWindow/Container/lblTitle").GetComponent<UILabel>();
            _messageWindow = transform.Find("LoginRegister/LoginWindow/Container/MessageWindow").GetComponent<UIWidget>();
            _lblMessage = _messageWindow.transform.Find("lblMessage").GetComponent<UILabel>();
            _popupWindow = transform.Find("LoginRegister").GetComponent<UIPanel>();
            _loginWindow = transform.Find("LoginRegister/LoginWindow/Container/LoginRegisterWindow").GetComponent<UIWidget>();
            _registerButtons = transform.Find("LoginRegister/LoginWindow/Container/RegisterWindowButtons").GetComponent<UIWidget>();
            _loginButtons = transform.Find("LoginRegister/LoginWindow/Container/LoginWindowButtons").GetComponent<UIWidget>();
            _bindButtons = transform.Find("LoginRegister/LoginWindow/Container/BindWindowButtons").GetComponent<UIWidget>();
            _messageButtons = transform.Find("LoginRegister/LoginWindow/Container/MessageWindowButtons").GetComponent<UIWidget>();

            // _btnOK and _btnCancel are the same buttons that are fetched again below as
            // btnMessageBoxOK and btnMessageBoxCancel. The fields are kept so
            // ShowMessageWindowOrLoginRegisterWindow can move OK and hide Cancel.
            _btnOK = transform.Find("LoginRegister/LoginWindow/Container/MessageWindowButtons/btnOK").GetComponent<UIButton>();
            _btnOK.transform.Find("Label").GetComponent<UILabel>().text = "[f4d447]确 定[-]"._();
            _btnCancel = transform.Find("LoginRegister/LoginWindow/Container/MessageWindowButtons/btnCancel").GetComponent<UIButton>();
            _btnCancel.transform.Find("Label").GetComponent<UILabel>().text = "[f4d447]取 消[-]"._();

            // The three inputs are shared by the Login, Register and Bind modes.
            // SetUpPopupControls empties them on every show, and it only shows the
            // confirm-password zone for Register and Bind.
            _txtUserName = _loginWindow.transform.Find("UserNameInputZone/txtUserName").GetComponent<UIInput>();
            _loginWindow.transform.Find("UserNameInputZone/Label").GetComponent<UILabel>().text = "帐 号"._();
            _txtPassword = _loginWindow.transform.Find("PasswordInputZone/txtPassword").GetComponent<UIInput>();
            _loginWindow.transform.Find("PasswordInputZone/Label").GetComponent<UILabel>().text = "密 码"._();
            _passwordVerifyZone = _loginWindow.transform.Find("PasswordVerifyZone").GetComponent<UIWidget>();
            _txtPassword2 = _loginWindow.transform.Find("PasswordVerifyZone/txtPassword2").GetComponent<UIInput>();
            _loginWindow.transform.Find("PasswordVerifyZone/Label").GetComponent<UILabel>().text = "确认密码"._();

            // Sends a registration request after BindOrRegisterCheck accepts the input.
            UIButton btnRegister = _registerButtons.transform.Find("btnRegister").GetComponent<UIButton>();
            btnRegister.onClick.Add(new EventDelegate(OnRegisterClicked));
            btnRegister.transform.Find("Label").GetComponent<UILabel>().text = "[f4d447]注册账号[-]"._();

            // Trial login is offered from both the register and the login button groups, and both
            // call the same handler.
            UIButton btnGuestLoginReg = _registerButtons.transform.Find("btnGuestLoginReg").GetComponent<UIButton>();
            btnGuestLoginReg.onClick.Add(new EventDelegate(OnPlayAsGuestClicked));
            btnGuestLoginReg.transform.Find("Label").GetComponent<UILabel>().text = "[f4d447]试玩登录[-]"._();

            UIButton btnRegisterL = _loginButtons.transform.Find("btnRegisterL").GetComponent<UIButton>();
            btnRegisterL.onClick.Add(new EventDelegate(OnGoToRegisterClicked));
            btnRegisterL.transform.Find("Label").GetComponent<UILabel>().text = "[f4d447]注册账号[-]"._();

            UIButton btnGuestLoginL = _loginButtons.transform.Find("btnGuestLoginL").GetComponent<UIButton>();
            btnGuestLoginL.onClick.Add(new EventDelegate(OnPlayAsGuestClicked));
            btnGuestLoginL.transform.Find("Label").GetComponent<UILabel>().text = "[f4d447]试玩登录[-]"._();

            UIButton btnLogin = _loginButtons.transform.Find("btnLogin").GetComponent<UIButton>();
            btnLogin.onClick.Add(new EventDelegate(OnLoginClicked));
            btnLogin.transform.Find("Label").GetComponent<UILabel>().text = "[f4d447]登 录[-]"._();

            UIButton btnBind = _bindButtons.transform.Find("btnBind").GetComponent<UIButton>();
            btnBind.onClick.Add(new EventDelegate(OnBindClicked));
            btnBind.transform.Find("Label").GetComponent<UILabel>().text = "[f4d447]绑 定[-]"._();
            // One EventDelegate to OnPopupCancelClicked is shared by three buttons: the bind Close
            // button, the popup's own close button and the message Cancel button. All three
            // therefore hide the popup, clear the MessageBox flag and run _popupCancelCallback.
            EventDelegate ed = new EventDelegate(OnPopupCancelClicked);
            UIButton btnBindClose = _bindButtons.transform.Find("btnClose").GetComponent<UIButton>();
            btnBindClose.onClick.Add(ed);
            btnBindClose.transform.Find("Label").GetComponent<UILabel>().text = "[f4d447]关 闭[-]"._();
            UIButton btnPopupClose = _popupWindow.transform.Find("LoginWindow/Container/btnClose").GetComponent<UIButton>();
            btnPopupClose.onClick.Add(ed);

            // Confirms through OnPopupOKClicked, which runs _popupConfirmCallback after hiding the
            // popup.
            UIButton btnMessageBoxOK = _messageButtons.transform.Find("btnOK").GetComponent<UIButton>();
            btnMessageBoxOK.onClick.Add(new EventDelegate(OnPopupOKClicked));
            UIButton btnMessageBoxCancel = _messageButtons.transform.Find("btnCancel").GetComponent<UIButton>();
            btnMessageBoxCancel.onClick.Add(ed);

            #endregion

            #region 服务器列表相关对象和控制

            // The panel starts hidden because LoadServerInfo calls ShowHideServerList(false).
            _serverListPanel = transform.Find("ServerList").GetComponent<UIPanel>();

            UIButton bgBlankButton = transform.Find("ServerList/Blank").GetComponent<UIButton>();
            // Clicking the blank background outside the list closes it and leaves the selection
            // unchanged.
            bgBlankButton.onClick.Add(new EventDelegate(CloseServerList));

            // _list is the grid that receives the zone-block buttons built in
            // RefreshServerListAndGetMinZone.
            _list = _serverListPanel.transform.Find("WindowZone/LeftPanel/ServerList/Scroll View/Grid").GetComponent<UIGrid>();

            _serverListPanel.transform.Find("WindowZone/LeftPanel/lblLeftTitle").GetComponent<UILabel>().text = "[f4d447]所有服务器[-]"._();
            UIButton refreshListButton = _serverListPanel.transform.Find("WindowZone/LeftPanel/btnRefreshList").GetComponent<UIButton>();
            // Re-queries server status, then redraws the recommended entry, the block last shown
            // and the selected server.
            refreshListButton.onClick.Add(new EventDelegate(RefreshServerStatus));

            // The recent entry and all five right-hand slots report clicks to ServerSelected with
            // a zone id, not a slot number.
            _recentServerItem = _serverListPanel.transform.Find("WindowZone/RightPanel/RecentServerItem").GetComponent<SingleServerItem>();
            _recentServerItem.Clicked += ServerSelected;
            UILabel lblRecentCaption = _serverListPanel.transform.Find("WindowZone/RightPanel/RecentServerItem/lblCaption").GetComponent<UILabel>();
            lblRecentCaption.text = "最近登录"._();

            // The five slots match the five zones per block that listButton_Clicked fills. The
            // array size, the slot count and the block width of five used in
            // RefreshServerListAndGetMinZone must stay in step.
            _serverListItems[0] = _serverListPanel.transform.Find("WindowZone/RightPanel/SingleServerItem0").GetComponent<SingleServerItem>();
            _serverListItems[0].Clicked += ServerSelected;
            _serverListItems[1] = _serverListPanel.transform.Find("WindowZone/RightPanel/SingleServerItem1").GetComponent<SingleServerItem>();
            _serverListItems[1].Clicked += ServerSelected;
            _serverListItems[2] = _serverListPanel.transform.Find("WindowZone/RightPanel/SingleServerItem2").GetComponent<SingleServerItem>();
            _serverListItems[2].Clicked += ServerSelected;
            _serverListItems[3] = _serverListPanel.transform.Find("WindowZone/RightPanel/SingleServerItem3").GetComponent<SingleServerItem>();
            _serverListItems[3].Clicked += ServerSelected;
            _serverListItems[4] = _serverListPanel.transform.Find("WindowZone/RightPanel/SingleServerItem4").GetComponent<SingleServerItem>();
            _serverListItems[4].Clicked += ServerSelected;
            #endregion
            #region 页面托管与拾取

            // 缓存服务器的用户管理器
            this._userOperations = GameManager.Instance.UserLogic;

            // 取得最近用户, 及最近选择的服务器
            this.LoadServerInfo();

            // 读取已登录账户
            this.LoadAndSetLastLoginUserName();

            // 显示初始化
            this.ShowHidePopup(false, PopUpTypes.Unspecified);
            #endregion
        }

        /// <summary>
        /// Waits for the server status query to finish and passes no follow-up action, unlike
        /// RefreshServerStatus.
        /// </summary>
        public override IEnumerator CoOnLoad(IUIParameter paramter)
        {
            yield return StartCoroutine(GameLogic.UserLogic.CoQueryServerStatus(null));
        }

        // 刷新服务器列表
        void RefreshServerStatus()
        {
            // The action runs once the status query completes and rebuilds the view from the fresh
            // data.
            StartCoroutine(GameLogic.UserLogic.CoQueryServerStatus(() =>
            {
                // res.Key holds the tag flags, and res.Value holds an optional custom text that
                // replaces the built-in tag wording when it is not empty.
                var res = this._userOperations.GetServerTag(this._recommendedServer.ServerId);
                this.UpdateRecentServerInfo(_recommendedServer.ServerZoneId, _recommendedServer.ServerName,
                    res.Key, this._userOperations.IsServerJoinable(res.Key), res.Value);

                // Redraws the block stored in _serverListSectionIndex, which is the one the user
                // last viewed.
                this.listButton_Clicked(_serverListSectionIndex);

                // When the previously selected template is no longer found, the old label and
                // network target stay as they were.
                var selectedServerTemplate = TemplateManager.Instance.FindTemplateFromCache<ServerListTemplate>(_selectedServerId);
                if (selectedServerTemplate != null)
                {
                    this.SelectServer(selectedServerTemplate);
                }
            }));
        }

        /// <summary>
        /// 显示通知对话框.
        /// </summary>
        /// <param name="title">标题.</param>
        /// <param name="message">通知信息.</param>
        /// <param name="isOKOnly">是否只显示确定按钮，不显示取消按钮.</param>
        /// <param name="confirmCallback">点击确认按钮后的回调.</param>
        /// <param name="cancelCallback">点击取消按钮后的回调.</param>
        private void ShowMessageBox(string title, string message, bool isOKOnly = false,
            Action confirmCallback = null, Action cancelCallback = null)
        {
            // Only the MessageBox bit is added. It stays set until _state is reassigned or a popup
            // OK/Cancel handler clears it, and it does not affect the WaitingResponse checks.
            this._state |= LoginUIState.MessageBox;

            // The box is shown by UIManager, and the callbacks go to it directly rather than into
            // _popupConfirmCallback or _popupCancelCallback.
            UIManager.Instance.ShowMessageBox(title, message, "确定"._(), "取消"._(),
                isOKOnly, false, false, confirmCallback, cancelCallback);
        }

        /// <summary>
        /// 显示隐藏登录/注册对话框.
        /// </summary>
        /// <param name="show">是否现在显示.</param>
        /// <param name="popUpType">对话框类型.</param>
        private void ShowHidePopup(bool show, PopUpTypes popUpType = PopUpTypes.Unspecified)
        {
            // Hiding only deactivates the root, and the inner windows, texts and mode stay as they
            // are. SetUpPopupControls resets them on the next show.
            this._popupWindow.gameObject.SetActive(show);

            if (show)
            {
                // Login, Register and Bind share the input window; the dialog types use the
                // message window.
                switch (popUpType)
                {
                    case PopUpTypes.Bind:
                    case PopUpTypes.Login:
                    case PopUpTypes.Register:
                        this.ShowMessageWindowOrLoginRegisterWindow(false);
                        break;
                    case PopUpTypes.OKCancelDialog:
                        this.ShowMessageWindowOrLoginRegisterWindow(true);
                        break;
                    case PopUpTypes.OKOnlyDialog:
                        this.ShowMessageWindowOrLoginRegisterWindow(true, true);
                        break;
                }

                // The type must be stored before SetUpPopupControls runs, because that method
                // switches on _currentPopupType.
                this._currentPopupType = popUpType;
                this.SetUpPopupControls();
            }
        }

        /// <summary>
        /// 设置UIPopup 中的确认框是否显示.
        /// </summary>
        /// <param name="showMessage">是否显示.</param>
        /// <param name="okOnly">只显示OK按钮.</param>
        private void ShowMessageWindowOrLoginRegisterWindow(bool showMessage, bool okOnly = false)
        {
            // After this call, exactly one of the message window and the login window is active.
            this._messageWindow.gameObject.SetActive(showMessage);
            this._loginWindow.gameObject.SetActive(!showMessage);

            if (okOnly)
            {
                // The OK-only layout moves OK to x = 15 and hides Cancel. The two-button layout
                // puts OK back at x = 198 and shows Cancel, so switching modes restores either
                // layout.
                this._btnOK.transform.localPosition = new Vector3(15, 0, 0);
                this._btnCancel.gameObject.SetActive(false);
            }
            else
            {
                this._btnCancel.gameObject.SetActive(true);
                this._btnOK.transform.localPosition = new Vector3(198, 0, 0);
            }
        }

        /// <summary>
        /// 设置UIPopup 中的元素.
        /// </summary>
        private void SetUpPopupControls()
        {
            // Everything is turned off and cleared first, so no button group, text or typed value
            // from the previous mode survives. The switch then turns on only what the current mode
            // needs.
            this._registerButtons.gameObject.SetActive(false);
            this._loginButtons.gameObject.SetActive(false);
            this._bindButtons.gameObject.SetActive(false);
            this._messageButtons.gameObject.SetActive(false);

            this._lblErrorMessage.text = string.Empty;
            this._lblMessage.text = string.Empty;
            this._lblTitle.text = string.Empty;
            this._txtUserName.value = string.Empty;
            this._txtPassword.value = string.Empty;
            this._txtPassword2.value = string.Empty;

            switch (this._currentPopupType)
            {
                case PopUpTypes.Bind:
                    this._bindButtons.gameObject.SetActive(true);
                    this._lblTitle.text = CommonUtility.GetColoredTextString("绑定帐号"._(), GoldenColor);
                    this._passwordVerifyZone.gameObject.SetActive(true);
                    // Bind is the only case that assigns _popupCancelCallback. Closing the bind
                    // popup with any Close or Cancel button therefore goes on to
                    // SendEnterGameEvent, entering the game without binding.
                    _popupCancelCallback = this.SendEnterGameEvent;
                    break;
                case PopUpTypes.Login:
                    this._lblTitle.text = CommonUtility.GetColoredTextString("帐号登录"._(), GoldenColor);
                    // Login hides the confirm-password zone, and OnLoginClicked validates with
                    // CheckUserNameAndPasswordInput alone.
                    this._passwordVerifyZone.gameObject.SetActive(false);
                    this._loginButtons.gameObject.SetActive(true);
                    break;
                case PopUpTypes.Register:
                    this._lblTitle.text = CommonUtility.GetColoredTextString("注册帐号"._(), GoldenColor);
                    // Register and Bind both show the confirm field, because BindOrRegisterCheck
                    // compares it with the password.
                    this._passwordVerifyZone.gameObject.SetActive(true);
                    this._registerButtons.gameObject.SetActive(true);
                    break;
                case PopUpTypes.OKCancelDialog:
                    // Both dialog types show the same message button group; the difference between
                    // them lies only in the OK/Cancel layout set earlier.
                    this._messageButtons.gameObject.SetActive(true);
                    break;
                case PopUpTypes.OKOnlyDialog:
                    this._messageButtons.gameObject.SetActive(true);
                    break;
            }
        }

        /// <summary>
        /// The popup is hidden before the callback runs, so a callback that opens a new popup is
        /// not hidden straight afterwards.
        /// </summary>
        private void OnPopupOKClicked()
        {
            this.ShowHidePopup(false, UILogin.PopUpTypes.Unspecified);

            this._state &= ~UILogin.LoginUIState.MessageBox;
            if (null != this._popupConfirmCallback)
            {
                this._popupConfirmCallback();
            }
        }

        /// <summary>
        /// Follows the same order as OnPopupOKClicked: hide the popup, clear MessageBox, then run
        /// the cancel callback.
        /// </summary>
        private void OnPopupCancelClicked()
        {
            this.ShowHidePopup(false, UILogin.PopUpTypes.Unspecified);
            this._state &= ~UILogin.LoginUIState.MessageBox;
            if (null != this._popupCancelCallback)
            {
                this._popupCancelCallback();
            }
        }

        /// <summary>
        /// 用户决定更换已经保存的用户账户.
        /// </summary>
        private void OnChangeUserClicked()
        {
            // Opens the popup in Login mode without checking _state, unlike OnGoToLoginClicked.
            this.ShowHidePopup(true, UILogin.PopUpTypes.Login);
        }

        /// <summary>
        /// 根据使用的已保存账户或者默认账户进入游戏.
        /// </summary>
        private void OnEnterGameClicked()
        {
            // WaitingResponse is Int32.MinValue, the sign bit, so it can be OR-ed onto any other
            // state. HasFlag tests only that bit, so a click here does nothing while any request
            // is pending.
            if (this._state.HasFlag(UILogin.LoginUIState.WaitingResponse))
            {
                return;
            }

            // _alreadyLogin is set only by a successful non-EnterGame login in LoginCallback, and
            // OnPlayAsGuestClicked clears it.
            if (this._alreadyLogin)
            {
                this.SendEnterGameEvent();
            }
            else
            {
                // EnterGame is set alongside WaitingResponse so that LoginCallback can tell this
                // login apart from a popup login and go straight on to the game.
                this._state = UILogin.LoginUIState.WaitingResponse | UILogin.LoginUIState.EnterGame;

                // The third argument is true only in OnRegisterClicked. The fourth is _createGuest
                // here, and false for popup logins.
                this._userOperations.Login(this._loginUser, SDKConfigHelper.GetConfig().SdkType, false, _createGuest, this.LoginCallback);
            }
        }

        /// <summary>
        /// 点击绑定登录账户.
        /// </summary>
        private void OnBindClicked()
        {
            // BindOrRegisterCheck also rejects the click while a request is pending, so this
            // method needs no separate state check.
            if (!this.BindOrRegisterCheck())
            {
                return;
            }

            // The values are trimmed before sending, but BindOrRegisterCheck compares the
            // untrimmed passwords. For example, "abc " and "abc" are rejected as a mismatch.
            string userName = this._txtUserName.value.Trim();
            string password = this._txtPassword.value.Trim();

            // Set only after validation passes, so rejected input leaves _state unchanged.
            this._state = LoginUIState.BindWaitingResponse;

            this._userOperations.Bind(userName, password, this.BindCallback);
        }

        private void BindCallback(GameErrorCode err)
        {
            // The state is reset before branching, so neither the next step nor the error box sees
            // a pending-request flag.
            this._state = LoginUIState.Normal;

            if (err == GameErrorCode.Ok)
            {
                // A successful bind enters the game at once. On failure the bind popup stays open
                // behind the error box, so the user can try again.
                this.SendEnterGameEvent();
            }
            else
            {
                this.ShowErrorMessageOnPopup(err);
            }
        }

        /// <summary>
        /// 对用户输入的用户名，密码进格式进行检查.
        /// </summary>
        /// <returns>是否检查成功？</returns>
        /// <remarks>用户对注册账户，和绑定账户操作都需要进行输入内容的格式检查.</remarks>
        private bool BindOrRegisterCheck()
        {
            if (this._state.HasFlag(UILogin.LoginUIState.WaitingResponse))    //判断当前状态，如果正在等待来自服务器的响应，直接退出.
            {
                return false;
            }

            if (this._txtPassword.value != this._txtPassword2.value)    // 对用户输入，两次密码不一致给出提示.
            {
                this._lblErrorMessage.text = "两次输入的密码不一致，请检查后重新输入。"._();
                return false;
            }

            // Checks the trimmed name and password with CheckRegisterArgs. That method shows its
            // own error box when the arguments are rejected.
            if (!this.CheckUserNameAndPasswordInput())
            {
                return false;
            }

            return true;
        }

        /// <summary>
        /// 点击登录按钮，对当前输入账户/密码进行格式检查，向服务器请求登录.
        /// </summary>
        private void OnLoginClicked()
        {
            if (this._state.HasFlag(UILogin.LoginUIState.WaitingResponse))    //判断当前状态，如果正在等待来自服务器的响应，直接退出.
            {
                return;
            }

            if (!this.CheckUserNameAndPasswordInput())
            {
                return;
            }

            // Set only after validation passes, so invalid input never blocks later clicks.
            this._state = LoginUIState.LoginWaitingResponse;

            string userName = this._txtUserName.value.Trim();
            string password = this._txtPassword.value.Trim();

            // The cached _loginUser object is changed in place with the typed credentials.
            // LoginCallback replaces it with ClientApplication.Instance.CurrentUser once the login
            // succeeds.
            this._loginUser.UserName = userName;
            this._loginUser.Password = password;

            // Passes false for both flags; the result arrives in LoginCallback without the
            // EnterGame bit.
            this._userOperations.Login(this._loginUser, SDKConfigHelper.GetConfig().SdkType, false, false, this.LoginCallback);
        }

        /// <summary>
        /// 登录回调，现根据err返回信息进行判断，然后根据(state | LoginUIState.EnterGame) 分别作为游戏入口和界面登录作为不同判断进行处理.
        /// </summary>
        /// <param name="err"></param>
        private void LoginCallback(GameErrorCode err)
        {
            // The EnterGame bit must be read before _state is overwritten with Normal. Otherwise
            // the branch below could not tell a quick login from a popup, register or SDK login.
            bool isEnterGameState = this._state.HasFlag(LoginUIState.EnterGame);
            this._state = LoginUIState.Normal;

            if (err == GameErrorCode.Ok)//如果是登录账户成功，并且是EnterGameState(通过进入游戏触发的登录)，直接SendEnterGameEvent()，否则关闭弹出界面，更新登录面板.
            {
                this._loginUser = ClientApplication.Instance.CurrentUser;
                // Any success, including a registration, ends first-login mode. For non-EnterGame
                // logins, UpdateLoginPanelControlsOnUserStatusChange then swaps in the normal
                // panel and button text.
                this._isFirstLogin = false;

                if (isEnterGameState)
                {
                    // A user without a bound name gets a prompt. Its first button opens the Bind
                    // popup, and its second enters the game at once.
                    if (!this._loginUser.HasUserNameBound)
                    {
                        Manager.ShowMessageBox(
                            "友情提示"._(), "您当前使用的是试玩账号\n建议注册并绑定为正式账号，以免数据丢失。"._(), "注册"._(), "取消"._(), false, false, false,
                            this.ShowBindPopup,
                            this.SendEnterGameEvent);
                    }
                    else
                    {
                        this.SendEnterGameEvent();
                    }
                }
                else
                {
                    // A popup, register or SDK login closes the popup and refreshes the
                    // quick-login bar instead of entering the game.
                    this.ShowHidePopup(false, UILogin.PopUpTypes.Unspecified);
                    this.UpdateLoginPanelControlsOnUserStatusChange();
                    // Makes the next Enter Game click enter directly, with no second login.
                    this._alreadyLogin = true;
                }
            }
            else if (err != GameErrorCode.ErrIgnorable) //出错弹出错误信息.
            {
                // Errors other than ErrIgnorable are shown in an OK-only box. The popup, if it is
                // open, stays open.
                this.ShowErrorMessageOnPopup(err);
            }
        }

        /// <summary>
        /// First-button action of the trial-account prompt in LoginCallback. It opens the popup in
        /// Bind mode.
        /// </summary>
        private void ShowBindPopup()
        {
            this.ShowHidePopup(true, PopUpTypes.Bind);
        }

        /// <summary>
        /// 更新缓存当前服务器，向游戏发出Enter Game请求.
        /// </summary>
        private void SendEnterGameEvent()
        {
            // The selected template Id is stored as the recent login server before the event is
            // raised.
            this._userOperations.SetRecentLoginServer(this._selectedServerId);

            UIEventHolder.OnEnterGame();
        }

        /// <summary>
        /// 显示错误讯息弹窗.
        /// </summary>
        /// <param name="err"></param>
        private void ShowErrorMessageOnPopup(GameErrorCode err)
        {
            // A null or empty text means no box. CheckUserNameAndPasswordInput calls this for
            // every result, Ok included, so any code with no text produces nothing.
            string errorMessage = GameManager.Instance.GetGameErrorCodeString(err);
            if (null == errorMessage || errorMessage == String.Empty)
            {
                return;
            }

            this.ShowMessageBox("错误"._(), errorMessage, true);
        }

        /// <summary>
        /// 点击注册.
        /// </summary>
        private void OnGoToRegisterClicked()
        {
            if (this._state.HasFlag(UILogin.LoginUIState.WaitingResponse))
            {
                return;
            }

            // A user without a bound name must first confirm through a message box whose OK runs
            // OnGoToRegisterConfirmed. A bound user goes straight to the Register popup.
            if (!this._loginUser.HasUserNameBound)
            {
                this.ShowMessageBox("注册确认"._(), "如果注册新帐号，试玩账号的资料将丢失，如果要绑定试玩账号，请返回登录试玩帐号后操作。"._(), false, this.OnGoToRegisterConfirmed);
            }
            else
            {
                this.OnGoToRegisterConfirmed();
            }
        }

        /// <summary>
        /// Opens the shared popup in Register mode, which shows the confirm-password zone and the
        /// register buttons.
        /// </summary>
        private void OnGoToRegisterConfirmed()
        {
            this.ShowHidePopup(true, PopUpTypes.Register);
        }

        #region SDK Login Callback
        /// <summary>
        /// Entry point for SDK results. A cancel resets _state to Normal and does nothing else.
        /// </summary>
        public void SdkLoginCallback(
            bool success,
            bool canceled,
            String userId,
            string accessToken)
        {
            if (canceled)
            {
                this._state = LoginUIState.Normal;
                return;
            }

            // This fails only when the SDK reports failure or when both identifiers are empty; one
            // of them is enough to go on. Example: success true, an empty userId and a non-empty
            // token continue to SDKLoginCallback.
            if (!success || (String.IsNullOrEmpty(userId) && String.IsNullOrEmpty(accessToken)))
            {
                Manager.ShowTipBox("登录失败，请重试"._(), 2f);
                return;
            }

            // The SDK type comes from the current config rather than from the callback arguments.
            this.SDKLoginCallback(SDKConfigHelper.GetConfig().SdkType, userId, accessToken);
        }

        /// <summary>
        /// The credentials are stored before the pending-request check, so a result that arrives
        /// during another request is kept in the fields but not sent.
        /// </summary>
        public void SDKLoginCallback(LoginSdkTypes sdkType, string uid, string accessToken)
        {
            this._sdkLoginToken = accessToken;
            this._sdkLoginUid = uid;
            this._sdkAlreadyLogin = true;
            if (this._state.HasFlag(LoginUIState.WaitingResponse))
            {
                return;
            }

            this._state = LoginUIState.LoginWaitingResponse;
            // SDK logins share LoginCallback. Because EnterGame is not set, a success takes the
            // popup-login branch and sets _alreadyLogin.
            this._userOperations.SDKLogin(uid, accessToken, sdkType, this.LoginCallback);
        }
        #endregion

        /// <summary>
        /// 点击登录，显示登录窗口.
        /// </summary>
        private void OnGoToLoginClicked()
        {
            if (this._state.HasFlag(UILogin.LoginUIState.WaitingResponse))
            {
                return;
            }

            // Opens the shared popup in Login mode, whose inputs SetUpPopupControls has just
            // cleared.
            this.ShowHidePopup(true, UILogin.PopUpTypes.Login);
        }

        /// <summary>
        ///将账户缓存中使用回复设备账号，使用试玩账户登录.
        /// </summary>
        private void OnPlayAsGuestClicked()
        {
            if (this._state.HasFlag(UILogin.LoginUIState.WaitingResponse))
            {
                return;
            }

            // _createGuest takes the current user's HasUserNameBound value: true for a bound user
            // and false for a trial user. OnEnterGameClicked passes it on to Login.
            this._createGuest = this._loginUser.HasUserNameBound;
            // Clearing _alreadyLogin sends the next Enter Game click through a fresh Login call.
            this._alreadyLogin = false;
            // _loginAsGuest makes SetCurrentUserLabel show the trial-account text even when the
            // user has a bound name.
            this._loginAsGuest = true;

            SetCurrentUserLabel();

            // Nothing is sent to the server here. The popup just closes, and the choice takes
            // effect when Enter Game is clicked.
            this.ShowHidePopup(false, PopUpTypes.Unspecified);
        }

        //  点击注册
        private void OnRegisterClicked()
        {
            if (!this.BindOrRegisterCheck())
            {
                return;
            }

            string userName = this._txtUserName.value.Trim();
            string password = this._txtPassword.value.Trim();

            // RegisterWaitingResponse carries no EnterGame bit, so a success closes the popup
            // instead of entering the game.
            this._state = LoginUIState.RegisterWaitingResponse;

            // Builds a new User with an empty Guid and the name reused as the nickname. It is kept
            // in _registerUser and sent with Login's third argument set to true.
            this._registerUser = User.Create(Guid.Empty, userName, password, userName);

            // LoginCallback handles the result. On success, _loginUser becomes
            // ClientApplication.Instance.CurrentUser and the popup closes.
            this._userOperations.Login(this._registerUser, SDKConfigHelper.GetConfig().SdkType, true, false, this.LoginCallback);
        }

        /// <summary>
        /// 检查用户输入.
        /// </summary>
        /// <returns>用户输入是否正确？</returns>
        private bool CheckUserNameAndPasswordInput()
        {
            string userName = this._txtUserName.value.Trim();
            string password = this._txtPassword.value.Trim();

            // 本端格式检查，如果格式不符，弹出出错讯息.
            var gErr = this._userOperations.CheckRegisterArgs(userName, password);

            // The error box is requested for every result, Ok included; ShowErrorMessageOnPopup
            // shows nothing when the code's text is empty.
            this.ShowErrorMessageOnPopup(gErr);

            // Only the code decides the outcome; the shown message does not.
            return gErr == GameErrorCode.Ok;
        }

        /// <summary>
        /// 对服务器列表内的某一项进行点击.
        /// </summary>
        /// <param name="index"></param>
        private void ServerSelected(int index)
        {
            // index is a zone id here, as handed to each item through SetNameAndTag.
            ServerListTemplate server = null;
            KeyValuePairClass<ServerListTemplate, KeyValuePairClass<ServerTagTypes, string>> serverTag = this._userOperations.GetServerByZoneId(index);
            if (serverTag != null)
            {
                server = serverTag.Key;
            }

            // An unknown zone, or one whose tag is not joinable, falls back to the recommended
            // server instead of leaving the selection empty.
            if (serverTag == null || !this._userOperations.IsServerJoinable(serverTag.Value.Key))
            {
                DebugLog.LogDebug("[DEBUG] Selected a closed server?");
                server = this._recommendedServer;
            }

            this.SelectServer(server);

            // The list closes after every pick, including a fallback pick.
            this.ShowHideServerList(false);
        }

        /// <summary>
        /// 关闭服务器列表.
        /// </summary>
        private void CloseServerList()
        {
            this.ShowHideServerList(false);
        }

        /// <summary>
        /// 显示/隐藏服务器列表
        /// </summary>
        /// <param name="show"></param>
        private void ShowHideServerList(bool show)
        {
            // Only toggles visibility; it neither rebuilds the list nor re-queries status.
            this._serverListPanel.gameObject.SetActive(show);
        }

        /// <summary>
        /// 打开服务器列表.
        /// </summary>
        private void OnChangeServerClicked()
        {
            // Opens the list as it was last drawn; the refresh button re-queries status.
            this.ShowHideServerList(true);
        }

        /// <summary>
        /// 缓存已选服务器，更新缓存，更新UI，更新后台连接.
        /// </summary>
        /// <param name="server"></param>
        private void SelectServer(ServerListTemplate server)
        {
            // _selectedServerId is the template Id. It is used for the cache lookup in
            // RefreshServerStatus and for SetRecentLoginServer, while the tag lookup uses
            // ServerId.
            this._selectedServerId = server.Id;

            KeyValuePairClass<ServerTagTypes, string> serverTag = this._userOperations.GetServerTag(server.ServerId);
            this.ChangeCurrentServerLabelText(server.ServerZoneId, server.ServerName, serverTag.Key, serverTag.Value);

            // NetworkManager switches its target on every selection, including the one made during
            // LoadServerInfo.
            NetworkManager.Instance.ChangeServer(server);
        }

        /// <summary>
        /// 更新UI面板中最近登录服务器的条目.
        /// </summary>
        /// <param name="serverZone"></param>
        /// <param name="serverName"></param>
        /// <param name="serverTag"></param>
        /// <param name="open"></param>
        /// <param name="customTag"></param>
        private void UpdateRecentServerInfo(int serverZone, string serverName, ServerTagTypes serverTag, bool open, string customTag)
        {
            // Custom text, when present, replaces the built-in tag wording. The tag is coloured
            // green when the server is open and red otherwise.
            string serverTagText = this.GetServerTagString(serverTag);
            if (!string.IsNullOrEmpty(customTag))
            {
                serverTagText = customTag;
            }

            // The zone number comes first and the name after it. Example: zone 12 named A gives
            // 12服A, coloured gold.
            var captionText = string.Format("{0}服{1}"._(), serverZone, serverName);
            string serverNameText = CommonUtility.GetColoredTextString(captionText, GoldenColor);
            string serverTagString = CommonUtility.GetColoredTextString(serverTagText, open ? "00FF00" : "FF0000");

            this._recentServerItem.SetNameAndTag(serverZone, serverNameText, serverTagString, open);
        }

        /// <summary>
        /// 更新左侧服务器列表，并返回最近可用服务器ID
        /// </summary>
        /// <returns>最近可用服务器Id.</returns>
        private int RefreshServerListAndGetMinZone()
        {
            // The first pass finds the highest zone id. Blocks are then scanned from zone 1, so
            // ids below 1 never get a button.
            List<KeyValuePairClass<ServerListTemplate, KeyValuePairClass<ServerTagTypes, string>>> servers = this._userOperations.GetAllServers();

            int maxZone = 0;
            foreach (KeyValuePairClass<ServerListTemplate, KeyValuePairClass<ServerTagTypes, string>> kv in servers)
            {
                if (kv.Key.ServerZoneId > maxZone)
                {
                    maxZone = kv.Key.ServerZoneId;
                }
            }

            // Stays 0 if no block has a non-closed server.
            int nearestOpenServer = 0;
            List<ServerListItem> items = new List<ServerListItem>();

            // Blocks of five: with maxZone 12 the starts are 1, 6 and 11. The last caption reads
            // 11-12, because Math.Min caps the end at maxZone.
            for (int i = 1; i <= maxZone; i += 5)
            {
                int validCount = 0;

                for (int j = 0; j < 5; j++)
                {
                    KeyValuePairClass<ServerListTemplate, KeyValuePairClass<ServerTagTypes, string>> tmpSvr = this._userOperations.GetServerByZoneId(i + j);
                    // valid means the zone exists and is not tagged Closed. It uses the tag
                    // bundled with the server entry.
                    bool valid = tmpSvr != null && !tmpSvr.Value.Key.HasFlag(ServerTagTypes.Closed);

                    validCount += valid ? 1 : 0;

                    // This records the block start, not the zone itself. If zone 8 is the first
                    // open one, nearestOpenServer becomes 6.
                    if (tmpSvr != null && nearestOpenServer == 0 && valid)
                    {
                        nearestOpenServer = i;
                    }
                }

                // A block with no non-closed server gets no button.
                if (validCount > 0)
                {
                    var sectionButton = (ServerListItem)Instantiate(ServerListPrefab);
                    sectionButton.SetCaptionAndValue(string.Format("{0}-{1}区"._(), i, Math.Min(maxZone, i + 4)), i);

                    // Assignment rather than += leaves listButton_Clicked as the only handler. It
                    // is called with the block start given to SetCaptionAndValue.
                    sectionButton.Clicked = this.listButton_Clicked;

                    items.Add(sectionButton);
                }
            }

            // Buttons are added to the grid in reverse, so the highest block is added first.
            for (int i = items.Count - 1; i >= 0; --i)
            {
                var listItem = items[i];
                _list.AddChild(listItem.transform);
                // The scale is set back to one after the button is added to the grid.
                listItem.transform.localScale = Vector3.one;
            }

            // Returns the start of the first block that has an open server, or 0 if there is none.
            return nearestOpenServer;
        }

        /// <summary>
        /// 获取服务器信息.
        /// </summary>
        private void LoadServerInfo()
        {
            this.ShowHideServerList(false);

            // The Value of the returned pair is not used here; the tag is looked up again by
            // ServerId.
            KeyValuePairClass<ServerListTemplate, KeyValuePairClass<ServerTagTypes, string>> server = this._userOperations.GetRecentOrRecommendServer();

            // _recommendedServer is the fallback target for ServerSelected and the entry
            // RefreshServerStatus redraws.
            this._recommendedServer = server.Key;
            var serverTag = this._userOperations.GetServerTag(this._recommendedServer.ServerId);

            this.UpdateRecentServerInfo(this._recommendedServer.ServerZoneId, this._recommendedServer.ServerName,
                serverTag.Key, this._userOperations.IsServerJoinable(serverTag.Key), serverTag.Value);
            // SelectServer also points NetworkManager at this server, so a connection target
            // exists before the user opens the list.
            this.SelectServer(this._recommendedServer);

            int nearestOpenServerIndex = this.RefreshServerListAndGetMinZone();
            // The recommended zone is rounded down to the start of its block of five. For
            // example, zone 12 gives 11. Math.Max then picks the later of that value and the first
            // open block's start, and listButton_Clicked shows the five zones from there (11 to 15
            // in this example).
            this.listButton_Clicked(Math.Max(nearestOpenServerIndex, (this._recommendedServer.ServerZoneId - 1) / 5 * 5 + 1));
        }

        /// <summary>
        /// 点击了服务器序列内项目.
        /// </summary>
        /// <param name="index"></param>
        private void listButton_Clicked(int index)
        {
            // Visible servers are packed into the first slots. For example, a block where zones 3
            // and 5 are closed shows three items in slots 0 to 2, with no gaps.
            int activeServerItemCount = 0;

            // Remembered so that RefreshServerStatus can redraw the same block.
            this._serverListSectionIndex = index;

            // Covers the five zones from index; with index 11 these are 11 to 15. The count cannot
            // pass 5 because the loop runs five times.
            for (int i = index; i < index + 5; ++i)
            {
                KeyValuePairClass<ServerListTemplate, KeyValuePairClass<ServerTagTypes, string>> serverTag = this._userOperations.GetServerByZoneId(i);
                if (serverTag == null)
                {
                    continue;
                }

                // Unlike RefreshServerListAndGetMinZone, this fetches the tag fresh by ServerId
                // rather than reading it from the pair.
                KeyValuePairClass<ServerTagTypes, string> serverTagIcon = this._userOperations.GetServerTag(serverTag.Key.ServerId);

                if (serverTagIcon.Key.HasFlag(ServerTagTypes.Closed))
                {
                    continue;
                }

                // Each slot is re-activated here because the trailing loop may have hidden it for
                // an earlier block.
                this._serverListItems[activeServerItemCount].gameObject.SetActive(true);
                string serverNameString = string.Format("{0}服 {1}"._(), serverTag.Key.ServerZoneId, serverTag.Key.ServerName);
                string serverTagString = this.GetServerTagString(serverTagIcon.Key);
                if (!string.IsNullOrEmpty(serverTagIcon.Value))
                {
                    serverTagString = serverTagIcon.Value;
                }
                // The zone id i goes to the item, which passes it back to ServerSelected when
                // clicked.
                this._serverListItems[activeServerItemCount].SetNameAndTag(
                    i, CommonUtility.GetColoredTextString(serverNameString, "FFFFFF"), CommonUtility.GetColoredTextString(serverTagString, this._userOperations.IsServerJoinable(serverTagIcon.Key) ? "00FF00" : "FF0000"),
                    this._userOperations.IsServerJoinable(serverTagIcon.Key));

                activeServerItemCount++;
            }

            // Unused slots are hidden so that items from a previously shown block do not linger.
            for (int i = activeServerItemCount; i < 5; ++i)
            {
                this._serverListItems[i].gameObject.SetActive(false);
            }
        }

        /// <summary>
        /// 修改已经选择的服务器名称.
        /// </summary>
        /// <param name="serverZone"></param>
        /// <param name="serverName"></param>
        /// <param name="serverTag"></param>
        /// <param name="customTagText"></param>
        private void ChangeCurrentServerLabelText(int serverZone, string serverName, ServerTagTypes serverTag, string customTagText)
        {
            // Same override rule as the list entries: non-empty custom text replaces the built-in
            // wording.
            string serverTagText = this.GetServerTagString(serverTag);
            if (!string.IsNullOrEmpty(customTagText))
            {
                serverTagText = customTagText;
            }

            // Unlike the list entries, the tag here is coloured green whatever the server's
            // joinability.
            this._lblCurrentServer.text = string.Format("{0}服 {1} {2}"._(),
                serverZone, serverName, CommonUtility.GetColoredTextString(serverTagText, "00FF00"));
        }

        /// <summary>
        /// The checks run in a fixed order and the first match wins, so a server tagged both New
        /// and Maintain shows the maintenance text. With no matching flag the result is empty, and
        /// callers use custom text when they have it.
        /// </summary>
        private string GetServerTagString(ServerTagTypes serverTag)
        {
            if (serverTag.HasFlag(ServerTagTypes.Maintain))
            {
                return "维护"._();
            }
            else if (serverTag.HasFlag(ServerTagTypes.Settlement))
            {
                return "结算中"._();
            }
            else if (serverTag.HasFlag(ServerTagTypes.Preparing))
            {
                return "尚未开启"._();
            }
            else if (serverTag.HasFlag(ServerTagTypes.New))
            {
                return "新服"._();
            }
            else if (serverTag.HasFlag(ServerTagTypes.Recommend))
            {
                return "推荐"._();
            }
            else if (serverTag.HasFlag(ServerTagTypes.Hot))
            {
                return "火爆"._();
            }

            return string.Empty;
        }

        private void LoadAndSetLastLoginUserName()
        {
            // No stored last user means first login. In that case _createGuest is also true for
            // the first Enter Game.
            this._isFirstLogin = !(this._userOperations.HasLastUser());
            this._createGuest = this._isFirstLogin;

            // Whichever user is loaded or created here is what OnEnterGameClicked logs in with.
            this._loginUser = this._userOperations.LoadLocalUserOrCreateNew();

            // Must run after _isFirstLogin and _loginUser are set, because all three updates read
            // them.
            this.UpdateLoginPanelControlsOnUserStatusChange();
        }

        /// <summary>
        /// 首次登陆后登陆账户的面板控制.
        /// </summary>
        private void UpdateLoginPanelControlsOnUserStatusChange()
        {
            // The panel, the button text and the user label are all refreshed together from the
            // current fields.
            this.ShowHideFirstLoginPanel(this._isFirstLogin);
            this.SetEnterGameButtonText(this._isFirstLogin);
            this.SetCurrentUserLabel();
        }

        private void SetEnterGameButtonText(bool isFirstLogin)
        {
            // First login shows the trial wording and every later state the normal wording, both
            // in black.
            string enterGameButtonText = isFirstLogin ? "进入试玩"._() : "进入游戏"._();
            this._lblEnterGameButton.text = CommonUtility.GetColoredTextString(enterGameButtonText, "000000");
        }

        private void ShowHideFirstLoginPanel(bool show)
        {
            // The first-login and normal panels are mutually exclusive.
            this._firstLoginPanel.gameObject.SetActive(show);
            this._normalLoginPanel.gameObject.SetActive(!show);
        }

        private void SetCurrentUserLabel()
        {
            // 如果用户是 guest ( 未绑定用户
            if (!this._loginUser.HasUserNameBound || this._loginAsGuest)
            {
                this.ChangeCurrentUserLabelText("试玩账号"._());
            }
            else
            {
                // A nickname containing '@' is cut before its first '@', so player@host shows
                // player. Without '@', the whole nickname is used.
                int indexOfSeperator = this._loginUser.NickName.IndexOf('@');
                string userNameString = (indexOfSeperator >= 0) ? this._loginUser.NickName.Substring(0, indexOfSeperator) : this._loginUser.NickName;
                this.ChangeCurrentUserLabelText(userNameString);
            }
        }

        private void ChangeCurrentUserLabelText(string userName)
        {
            // The user name is coloured green inside the label's fixed format.
            this._lblCurrentUser.text = string.Format("当前账号 {0}"._(), CommonUtility.GetColoredTextString(userName, "00FF00"));
        }

        protected override void OnEnableInternal()
        {
        }

        protected override void OnStartInternal(IUIParameter param)
        {
            // Starts the screen's music before the role panel is set up.
            SetMusicState();

            // CombineRoleGo starts hidden and only appears when the CombineRole event supplies a
            // role list.
            CombineRoleGo.SetActive(false);
            // Subscribed here and removed in OnDestroyInternal, so the handler does not outlive
            // the screen.
            Dalnolio.Daldedor.ClientLibrary.Core.Events.EventCenter.LogicEvents.CombineRole += ShowCombineRoleUI;
        }

        private void SetMusicState()
        {
            AudioSource gameMusic = this.gameObject.GetComponent<AudioSource>();
            // Volume is 1 when AudioManager reports music as open and 0 otherwise. The track is
            // started either way, so muted music still plays at volume 0.
            int bgMusicState = 1;
            if (AudioManager.Instance.GetMusicIsOpen())
            {
                bgMusicState = 1;
            }
            else
            {
                bgMusicState = 0;
            }

            gameMusic.volume = bgMusicState;
            gameMusic.Play();
        }

        protected override void OnDestroyInternal()
        {
            // Clearing the singleton makes Instance return null once the screen is destroyed.
            _instance = null;

            Dalnolio.Daldedor.ClientLibrary.Core.Events.EventCenter.LogicEvents.CombineRole -= ShowCombineRoleUI;
        }

        protected override void OnDisableInternal()
        {
        }
        #endregion

        /// <summary>
        /// Logs the SDK user out and then starts a new SDK login straight away.
        /// </summary>
        private void SwitchSDKUser()
        {
            SdkProvider.Instance.Logout();
            SdkProvider.Instance.Login();
        }

        /// <summary>
        /// Handler for the CombineRole event: it shows the panel and hands the role list to its
        /// CombineRole component.
        /// </summary>
        private void ShowCombineRoleUI(List<PlayerSimpleInfo> dataInfos)
        {
            CombineRoleGo.SetActive(true);
            CombineRole c = CombineRoleGo.GetComponent<CombineRole>();
            c.InitRoleInfo(dataInfos);
        }
    }
}
