/*
 * End-to-end tests of the login screen driven through GameDriver, which starts the client against
 * a server whose State the tests read and change under a lock. Paths to UI objects are built from
 * GameDriver.Root and the constants below, and the tests click, type and read labels by those
 * paths. One test walks from registration through server choice into the game, then restarts the
 * client to choose between two roles; the others call UserOperations and UserLogic directly for
 * name and password checks and for the server offered on the login screen.
 */
using System.Linq;
using Dalnolio.Daldedor.ClientLibrary.Core.Managers;
using Dalnolio.Daldedor.ClientLibrary.Core.Operations;
using Dalnolio.Daldedor.ClientLibrary.Definations.Templates;
using Dalnolio.Daldedor.ServerClientShared.Definations;
using UnityEngine;
using Xunit;

namespace Dalnolio.Daldedor.Tests.Client
{
    /// <summary>
    /// The login screen from the game's start: accounts, the server to enter, and entering the game.
    /// </summary>
    [Collection("OperatorBase")]
    public class LoginJobTests
    {
        /// <summary>
        /// Each path extends the one before it, so a change in the login hierarchy is made in one
        /// place.
        /// </summary>
        private const string Login = GameDriver.Root + "UI_Login/";
        private const string Popup = Login + "LoginRegister/LoginWindow/Container/";
        private const string Fields = Popup + "LoginRegisterWindow/";
        private const string Box = GameDriver.Root + "MessageBox/";
        private const string Menu = GameDriver.Root + "UI_MainMenu/";

        [Fact]
        public void ANewAccountEntersWithANewRoleAndLaterChoosesAmongItsRoles()
        {
            var game = GameDriver.Start();
            Assert.Equal("Ver 2.0.400.1", game.Label(Login + "lblVersion"));
            // Before any account exists the fast-login panel already shows server 3 as the current
            // one.
            Assert.Equal("3服 Server 3 推荐", game.Label(Login + "FastLogin/lblCurrentServer"));

            // The register button raises a message box that is confirmed before the fields are
            // filled.
            game.Click(Login + "FastLogin/FirstLogin/btnFirstLoginRegister");
            game.Click(Box + "BtnConfirm");
            // A three-letter name is refused with the error code's name in the box, and no account
            // is created for it, as the server state shows further down.
            Fill(game, "abc", "secret1", "secret1");
            game.Click(Popup + "RegisterWindowButtons/btnRegister");
            Assert.Equal("UserNameTooShort", game.Label(Box + "Content"));
            game.Click(Box + "BtnConfirm");
            // A fresh name so the registration does not clash with accounts already in the shared
            // server state.
            var name = GameDriver.NewUserName();
            Fill(game, name, "secret1", "secret1");
            game.Click(Popup + "RegisterWindowButtons/btnRegister");
            Assert.Equal("当前账号 " + name, game.Label(Login + "FastLogin/NormalLogin/lblCurrentUser"));
            // A successful register leaves no message box open.
            Assert.False(game.Exists(Box + "Content"));

            // Logs in again through the change-user form with the new account's name and password
            // before the server is chosen.
            game.Click(Login + "FastLogin/NormalLogin/btnChangeUser");
            game.Type(Fields + "UserNameInputZone/txtUserName", name);
            game.Type(Fields + "PasswordInputZone/txtPassword", "secret1");
            game.Click(Popup + "LoginWindowButtons/btnLogin");
            // Another server chosen after the login: the account enters it still logged in.
            game.Click(Login + "FastLogin/btnChangeServer");
            // SingleServerItem1 is server 2, as the label after it shows.
            game.Click(Login + "ServerList/WindowZone/RightPanel/SingleServerItem1");
            Assert.Equal("2服 Server 2 推荐", game.Label(Login + "FastLogin/lblCurrentServer"));
            game.Click(Login + "FastLogin/btnEnterGame");

            // On the server only the valid registration became an account, and entering the game
            // made one role, whose name the menu shows.
            var state = game.Server.State;
            var account = state.Accounts.Single(x => x.UserName == name);
            Assert.DoesNotContain(state.Accounts, x => x.UserName == "abc");
            var first = account.Players.Single().Entity.Name;
            Assert.Equal(first, game.Label(Menu + "NameUILabel"));
            Assert.Equal("等级: 1", game.Label(Menu + "LevelUILabel"));
            Assert.False(game.Exists(GameDriver.Root + "UI_Login"));

            // A second role on the account, as a merge of servers leaves it.
            var second = "Role" + name.Substring(4);
            GameManager.Instance.PlayerLogic.CreatePlayer(second, "player002", null);
            // Settle lets the create request be handled before the client restarts.
            game.Host.Settle();

            // Started with true, the new client still shows the same account.
            game = GameDriver.Start(true);
            Assert.Equal("当前账号 " + name, game.Label(Login + "FastLogin/NormalLogin/lblCurrentUser"));
            game.Click(Login + "FastLogin/btnEnterGame");
            // With two roles, entering lists both with level and name, first role as Item0;
            // choosing Item1 enters as the second.
            Assert.Equal("Lv.1 " + first, game.Label(Login + "CombineRoleGo/UwciExt/Item0/Name"));
            Assert.Equal("Lv.1 " + second, game.Label(Login + "CombineRoleGo/UwciExt/Item1/Name"));
            game.Click(Login + "CombineRoleGo/UwciExt/Item1");
            game.Click(Login + "CombineRoleGo/BtnSelect");
            Assert.Equal(second, game.Label(Menu + "NameUILabel"));
        }

        /// <summary>
        /// Fills the three register fields; password2 is the confirmation.
        /// </summary>
        private static void Fill(GameDriver game, string userName, string password, string password2)
        {
            game.Type(Fields + "UserNameInputZone/txtUserName", userName);
            game.Type(Fields + "PasswordInputZone/txtPassword", password);
            game.Type(Fields + "PasswordVerifyZone/txtPassword2", password2);
        }

        /// <summary>
        /// An empty name is too short and 21 characters too long, a space makes the name
        /// unavailable, and a five-character password is invalid.
        /// </summary>
        [Theory]
        [InlineData("", "secret1", GameErrorCode.UserNameTooShort)]
        [InlineData("abcdefghijklmnopqrstu", "secret1", GameErrorCode.UserNameTooLong)]
        [InlineData("ab cd", "secret1", GameErrorCode.UserNameNotAvailable)]
        [InlineData("alice", "12345", GameErrorCode.ArgumentInvalid)]
        [InlineData("alice", "secret1", GameErrorCode.Ok)]
        public void RegisterArgumentsAreRefusedWithTheirReason(string userName, string password, GameErrorCode expected)
        {
            // UserOperations is a MonoBehaviour, so it lives on a new GameObject that finally
            // destroys even when the assertion fails.
            var user = new GameObject("UserOperations").AddComponent<UserOperations>();
            try
            {
                Assert.Equal(expected, user.CheckRegisterArgs(userName, password));
            }
            finally
            {
                Object.Destroy(user.gameObject);
            }
        }

        /// <summary>
        /// With no recent server, server 3 is offered, or server 2 while 3 is under maintenance; a
        /// recent server 1 is offered even then, and an unknown recent id falls back to server 3.
        /// </summary>
        [Theory]
        [InlineData(null, 0, "server3")]
        [InlineData(null, 3, "server2")]
        [InlineData("server1", 3, "server1")]
        [InlineData("server9", 0, "server3")]
        public void TheLastServerEnteredIsOfferedElseTheNewestThatCanBeJoined(string recent, int underMaintenance, string expected)
        {
            var game = GameDriver.Start();
            var user = GameManager.Instance.UserLogic;
            var status = game.Server.State.ServerStatus;
            try
            {
                // ServerStatus is shared with the server, so it is changed under the state's lock;
                // its key is the server number.
                lock (game.Server.State)
                    if (underMaintenance != 0) status[underMaintenance] = (int)ServerTagTypes.Maintain;
                var queried = false;
                // The status query runs as a coroutine; RunUntil steps the game until its callback
                // sets the flag.
                user.StartCoroutine(user.CoQueryServerStatus(() => queried = true));
                Assert.True(game.RunUntil(() => queried));
                if (recent != null)
                    user.SetRecentLoginServer(recent);

                Assert.Equal(expected, user.GetRecentOrRecommendServer().Key.Id);
            }
            finally
            {
                // Clearing the status in finally restores it for the next test in the collection,
                // whether or not the assertion passed.
                lock (game.Server.State)
                    status.Clear();
            }
        }
    }
}
