namespace Dalnolio.Daldedor.ClientLibrary.Core.Managers
{
    using System;

    using Dalnolio.Daldedor.ClientLibrary.Core.Definations;
    using Dalnolio.Daldedor.ClientLibrary.Core.Entities;
    using Dalnolio.Daldedor.ClientLibrary.Core.Events;
    using Dalnolio.Daldedor.ClientLibrary.Core.Extensions;
    using Dalnolio.Daldedor.ServerClientShared.Core;
    using Dalnolio.Daldedor.ServerClientShared.Net.Response;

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
        /// Shows the top screen of state (the role screen lists its roles itself); while playing,
        /// the player's status is asked for now and then.
        /// </summary>
        public void SetApplicationState(ApplicationState state)
        {
            var timer = GameManager.Instance.ServerTimerLogic;
            timer.CancelEvent(_statusUpdateEventId);
            _statusUpdateEventId = Guid.Empty;
            switch (state)
            {
                case ApplicationState.Login:
                    StartCoroutine(UIManager.Instance.CoShowUI("UI_Login"));
                    break;
                case ApplicationState.CreatePlayer:
                    StartCoroutine(UIManager.Instance.CoShowUI("UI_CreatePlayer"));
                    break;
                case ApplicationState.MainMenu:
                    StartCoroutine(UIManager.Instance.CoShowUI("UI_MainMenu"));
                    _statusUpdateEventId = timer.RegisterServerTimerEvent(timer.GetCaculatedServerTime() + StatusUpdatePeriod,
                        StatusUpdatePeriod, GameManager.Instance.PlayerLogic.UpdatePlayerStatus);
                    break;
            }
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
