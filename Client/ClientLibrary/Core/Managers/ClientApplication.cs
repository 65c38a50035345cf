namespace Dalnolio.Daldedor.ClientLibrary.Core.Managers
{
    using System;
    using System.Linq;

    using Dalnolio.Daldedor.ClientLibrary.Core.Definations;
    using Dalnolio.Daldedor.ClientLibrary.Core.Entities;
    using Dalnolio.Daldedor.ClientLibrary.Core.Events;
    using Dalnolio.Daldedor.ClientLibrary.Core.Extensions;
    using Dalnolio.Daldedor.ServerClientShared.Core;
    using Dalnolio.Daldedor.ServerClientShared.Definations;
    using Dalnolio.Daldedor.ServerClientShared.Net.Response;
    using Dalnolio.Daldedor.ServerClientShared.Templates;

    /// <summary>
    /// The game as a whole: who is logged in and playing, where the game is (which top screen
    /// shows), and the platform it runs on.
    /// </summary>
    public class ClientApplication : SingletonMonoBehaviourBase<ClientApplication>
    {
        /// <summary>
        /// How often the player's status (new mail, friend requests...) is asked for while playing.
        /// </summary>
        private static readonly TimeSpan StatusUpdatePeriod = TimeSpan.FromSeconds(60);

        private Guid _statusUpdateEventId;

        /// <summary>
        /// The top screen shown for the state; it goes when another takes its place.
        /// </summary>
        private string _stateScreenId;

        private ClientApplication()
        {
        }

        protected override void OnAwake()
        {
        }

        public User CurrentUser { get; set; }

        public Player CurrentPlayer { get; internal set; }

        /// <summary>
        /// Set at start by whoever knows the platform.
        /// </summary>
        public IPlatformFunctions PlatformFunctions { get; set; }

        /// <summary>
        /// Entering the game with a logged-in account lists its roles.
        /// </summary>
        internal void Init()
        {
            EventCenter.UiEvents.EnterGame += () => GameManager.Instance.PlayerLogic.GetPlayerList();
        }

        /// <summary>
        /// Shows the top screen of state in place of the last one (the role screen lists its roles
        /// itself); while playing, the player's status is asked for now and then.
        /// </summary>
        public void SetApplicationState(ApplicationState state)
        {
            var timer = GameManager.Instance.ServerTimerLogic;
            timer.CancelEvent(_statusUpdateEventId);
            _statusUpdateEventId = Guid.Empty;
            switch (state)
            {
                case ApplicationState.Login:
                    ShowStateScreen("UI_Login");
                    break;
                case ApplicationState.CreatePlayer:
                    // The screen that names a new role (UI_CreatePlayer) is not here: the role is
                    // made at once from the first player template, with a random name.
                    CreatePlayerWithRandomName(10);
                    break;
                case ApplicationState.MainMenu:
                    ShowStateScreen("UI_MainMenu");
                    _statusUpdateEventId = timer.RegisterServerTimerEvent(timer.GetCaculatedServerTime() + StatusUpdatePeriod,
                        StatusUpdatePeriod, GameManager.Instance.PlayerLogic.UpdatePlayerStatus);
                    break;
            }
        }

        /// <summary>
        /// A name already taken is drawn again, up to tries times in all.
        /// </summary>
        private void CreatePlayerWithRandomName(int tries)
        {
            var template = TemplateManager.Instance.FindTemplateFromCache<PlayerTemplate>().First();
            var playerLogic = GameManager.Instance.PlayerLogic;
            playerLogic.CreatePlayer(playerLogic.GetRandomPlayerName(template.Gender == GenderTypes.Male), template.Id, err =>
            {
                if (err == GameErrorCode.PlayerNameHasExist && tries > 1)
                    CreatePlayerWithRandomName(tries - 1);
            });
        }

        private void ShowStateScreen(string id)
        {
            if (_stateScreenId != null)
                UIManager.Instance.HideUI(_stateScreenId);
            _stateScreenId = id;
            StartCoroutine(UIManager.Instance.CoShowUI(id));
        }

        /// <summary>
        /// A game server's greeting: its settings become the shared rules' settings, its flags
        /// say who may connect, and its clock becomes the server time.
        /// </summary>
        internal void HelloCallback(HelloResponse response)
        {
            OperatorBase.CoreSetting = response.CoreSetting;
            var network = NetworkManager.Instance;
            network.CoreSettingProviderServerId = response.ServerId;
            network.IsCurrentServerAllowConnect = response.IsAllowConnect;
            network.IsCurrentServerAllowNewUserConnect = response.IsAllowNewUserConnect;
            GameManager.Instance.ServerTimerLogic.SetServerTime(response.ServerTime);
        }
    }
}
