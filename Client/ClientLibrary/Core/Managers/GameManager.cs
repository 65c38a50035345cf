/*
 * Holds the client's game logic objects and starts the rest of the client. Init adds each
 * operations class as a component on this object through CreateLogic, which initialises it at
 * once, and then starts the camera, audio and client application. Every XLogic property stays null
 * until Init has run. The TemplateManager and UIManager properties only forward to those
 * singletons. The remaining helpers turn error codes into player text, keep a per-device id in
 * PlayerPrefs and clear the locally cached update and login state.
 */
namespace Dalnolio.Daldedor.ClientLibrary.Core.Managers
{
    using System;

    using UnityEngine;

    using Dalnolio.Daldedor.ClientLibrary.Core.Extensions;
    using Dalnolio.Daldedor.ClientLibrary.Core.Generated;
    using Dalnolio.Daldedor.ClientLibrary.Core.Operations;
    using Dalnolio.Daldedor.ServerClientShared.Definations;

    /// <summary>
    /// Holds the game logic: each XLogic is a component on this object, made and initialised by
    /// Init once the templates are loaded.
    /// </summary>
    public class GameManager : SingletonMonoBehaviourBase<GameManager>
    {
        private GameManager()
        {
        }

        protected override void OnAwake()
        {
        }

        public ServerTimerOperations ServerTimerLogic { get; private set; }

        public UserOperations UserLogic { get; private set; }

        public PlayerOperations PlayerLogic { get; private set; }

        public PlayerSkillOperations PlayerSkillLogic { get; private set; }

        public FightOperations FightLogic { get; private set; }

        public BackpackOperations BackpackLogic { get; private set; }

        public DaldedorOperations DaldedorLogic { get; private set; }

        public SeawarOperations SeaWarLogic { get; private set; }

        public CountryWarOperations CountryWarLogic { get; private set; }

        public RankListOperations RankListLogic { get; private set; }

        public RedEnvelopeOperations RedEnvelopeLogic { get; private set; }

        public DepotOperations DepotLogic { get; private set; }

        public FriendOperations FriendLogic { get; private set; }

        public ArenaOperations ArenaLogic { get; private set; }

        public GuildOperations GuildLogic { get; private set; }

        public ActivityOperations ActivityLogic { get; private set; }

        public RechargeOperations RechargeLogic { get; private set; }

        public MagnificentMatchOperations MagnificentMatchLogic { get; private set; }

        public PlayerEquipmentOperations PlayerEquipmentLogic { get; private set; }

        public AutoDressOperations AutoDressLogic { get; private set; }

        public DestinyTowerOperations DestinyTowerLogic { get; private set; }

        public GachaOperations GachaLogic { get; private set; }

        public ShopOperations ShopLogic { get; private set; }

        public TemplateManager TemplateManager
        {
            get { return TemplateManager.Instance; }
        }

        public UIManager UIManager
        {
            get { return UIManager.Instance; }
        }

        /// <summary>
        /// Makes the logic, then starts the camera and audio managers and the client. Needs the
        /// templates loaded and EventCenter set.
        /// </summary>
        public void Init()
        {
            // Each logic is added and initialised before the next is made, and its property is set
            // only after CreateLogic returns. So during a logic's Init, reading GameManager
            // properties shows the earlier logics set and the later ones still null.
            ServerTimerLogic = CreateLogic<ServerTimerOperations>();
            UserLogic = CreateLogic<UserOperations>();
            PlayerLogic = CreateLogic<PlayerOperations>();
            PlayerSkillLogic = CreateLogic<PlayerSkillOperations>();
            FightLogic = CreateLogic<FightOperations>();
            BackpackLogic = CreateLogic<BackpackOperations>();
            DaldedorLogic = CreateLogic<DaldedorOperations>();
            SeaWarLogic = CreateLogic<SeawarOperations>();
            CountryWarLogic = CreateLogic<CountryWarOperations>();
            RankListLogic = CreateLogic<RankListOperations>();
            RedEnvelopeLogic = CreateLogic<RedEnvelopeOperations>();
            DepotLogic = CreateLogic<DepotOperations>();
            FriendLogic = CreateLogic<FriendOperations>();
            ArenaLogic = CreateLogic<ArenaOperations>();
            GuildLogic = CreateLogic<GuildOperations>();
            ActivityLogic = CreateLogic<ActivityOperations>();
            RechargeLogic = CreateLogic<RechargeOperations>();
            MagnificentMatchLogic = CreateLogic<MagnificentMatchOperations>();
            PlayerEquipmentLogic = CreateLogic<PlayerEquipmentOperations>();
            AutoDressLogic = CreateLogic<AutoDressOperations>();
            DestinyTowerLogic = CreateLogic<DestinyTowerOperations>();
            GachaLogic = CreateLogic<GachaOperations>();
            ShopLogic = CreateLogic<ShopOperations>();

            // These start only after every logic property is set, so their Init can reach any of
            // them.
            CameraManager.Instance.Init();
            AudioManager.Instance.Init();
            ClientApplication.Instance.Init();
        }

        private T CreateLogic<T>() where T : OperationsBase
        {
            // The logic lives as a component on this game object and is destroyed along with it.
            var logic = gameObject.AddComponent<T>();
            // Init is called right after the component is added, before the caller ever sees the
            // object.
            logic.Init();
            return logic;
        }

        /// <summary>
        /// The player's text for errorCode, with args put into it; none for Ok.
        /// </summary>
        public string GetGameErrorCodeString(GameErrorCode errorCode, params object[] args)
        {
            // Ok returns an empty string without looking up any message text.
            if (errorCode == GameErrorCode.Ok)
                return string.Empty;
            var text = ErrorMessages.GetErrorString(errorCode);
            // string.Format runs only when arguments are given, so a message with braces and no
            // args is returned unchanged. For example, "Need {0} gold" with args {50} becomes
            // "Need 50 gold".
            return args == null || args.Length == 0 ? text : string.Format(text, args);
        }

        /// <summary>
        /// This device's id: made once and kept in PlayerPrefs.
        /// </summary>
        public string GetDeviceId()
        {
            // GetString returns an empty string for a missing key, so the first call on a device
            // falls through and creates the id.
            var deviceId = PlayerPrefs.GetString("DeviceId");
            if (string.IsNullOrEmpty(deviceId))
            {
                // The "N" format gives 32 hex digits with no hyphens.
                deviceId = Guid.NewGuid().ToString("N");
                PlayerPrefs.SetString("DeviceId", deviceId);
                // Saving at once writes the new id to disk right away, so it survives a crash and
                // stays the same on later starts.
                PlayerPrefs.Save();
            }
            return deviceId;
        }

        /// <summary>
        /// 清除本地缓存: the updated resource record, and unless kept the saved account and the
        /// recent server, so the next start checks everything anew.
        /// </summary>
        public static void ClearUpdateCache(bool keepUserLogin, bool keepRecentServer)
        {
            // Emptying the record makes the next start treat no resource as already updated, so
            // every resource is checked again.
            PlayerPrefs.SetString("UpdatedResourceKeys", string.Empty);
            PlayerPrefs.Save();
            // The saved account and the recent server are cleared only when the caller does not
            // ask to keep them.
            if (!keepUserLogin)
                UserOperations.ClearLocalUserLogin();
            if (!keepRecentServer)
                UserOperations.ClearRecentLoginServer();
        }
    }
}
