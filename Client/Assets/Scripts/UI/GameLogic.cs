/*
 * Static properties that each read one operations object off GameManager.Instance on every access
 * and keep no state of their own. Because nothing is cached, a caller always gets what GameManager
 * holds at that moment, and GameManager.Instance must exist before any property is read. The
 * screens reach the logic only through these getters, as UIFight does for FightLogic and
 * ServerTimerLogic. GetGameErrorCodeString likewise forwards to GameManager, passing the code and
 * its format arguments through unchanged.
 */
using Dalnolio.Daldedor.ClientLibrary.Core.Managers;
using Dalnolio.Daldedor.ClientLibrary.Core.Operations;
using Dalnolio.Daldedor.ServerClientShared.Definations;

namespace Assets.Scripts.UI
{
    /// <summary>
    /// Short access for the screens to the game logic that GameManager holds; imported with
    /// "using static", so a screen writes CountryWarLogic.X for
    /// GameManager.Instance.CountryWarLogic.X.
    /// </summary>
    public static class GameLogic
    {
        public static UserOperations UserLogic
        {
            get { return GameManager.Instance.UserLogic; }
        }

        public static PlayerOperations PlayerLogic
        {
            get { return GameManager.Instance.PlayerLogic; }
        }

        public static PlayerSkillOperations PlayerSkillLogic
        {
            // UIPlayerSkill reads the player template, skill templates and the CanLearn/CanLevelUp
            // checks and their server coroutines through this property.
            get { return GameManager.Instance.PlayerSkillLogic; }
        }

        /// <summary>
        /// UIFight makes every stage, boss, sweep, quick-fight and sell-equipment call through this
        /// property, and gets the fight record from it on load.
        /// </summary>
        public static FightOperations FightLogic
        {
            get { return GameManager.Instance.FightLogic; }
        }

        public static CountryWarOperations CountryWarLogic
        {
            get { return GameManager.Instance.CountryWarLogic; }
        }

        public static SeawarOperations SeaWarLogic
        {
            get { return GameManager.Instance.SeaWarLogic; }
        }

        /// <summary>
        /// UIFight registers a repeating one-second timer here and cancels it by its Guid in
        /// OnDestroyInternal.
        /// </summary>
        public static ServerTimerOperations ServerTimerLogic
        {
            get { return GameManager.Instance.ServerTimerLogic; }
        }

        public static BackpackOperations BackpackLogic
        {
            get { return GameManager.Instance.BackpackLogic; }
        }

        public static DaldedorOperations DaldedorLogic
        {
            get { return GameManager.Instance.DaldedorLogic; }
        }

        public static RankListOperations RankListLogic
        {
            get { return GameManager.Instance.RankListLogic; }
        }

        public static RedEnvelopeOperations RedEnvelopeLogic
        {
            get { return GameManager.Instance.RedEnvelopeLogic; }
        }

        public static DepotOperations DepotLogic
        {
            get { return GameManager.Instance.DepotLogic; }
        }

        public static FriendOperations FriendLogic
        {
            get { return GameManager.Instance.FriendLogic; }
        }

        public static ArenaOperations ArenaLogic
        {
            get { return GameManager.Instance.ArenaLogic; }
        }

        public static GuildOperations GuildLogic
        {
            get { return GameManager.Instance.GuildLogic; }
        }

        public static ActivityOperations ActivityLogic
        {
            get { return GameManager.Instance.ActivityLogic; }
        }

        public static RechargeOperations RechargeLogic
        {
            get { return GameManager.Instance.RechargeLogic; }
        }

        public static MagnificentMatchOperations MagnificentMatchLogic
        {
            get { return GameManager.Instance.MagnificentMatchLogic; }
        }

        public static PlayerEquipmentOperations PlayerEquipmentLogic
        {
            get { return GameManager.Instance.PlayerEquipmentLogic; }
        }

        public static AutoDressOperations AutoDressLogic
        {
            get { return GameManager.Instance.AutoDressLogic; }
        }

        public static DestinyTowerOperations DestinyTowerLogic
        {
            get { return GameManager.Instance.DestinyTowerLogic; }
        }

        public static GachaOperations GachaLogic
        {
            get { return GameManager.Instance.GachaLogic; }
        }

        /// <summary>
        /// The getter has no null check of its own; a missing GameManager instance fails here on
        /// first access.
        /// </summary>
        public static ShopOperations ShopLogic
        {
            get { return GameManager.Instance.ShopLogic; }
        }

        /// <summary>
        /// The text shown for an error code, with its format arguments filled in.
        /// </summary>
        public static string GetGameErrorCodeString(GameErrorCode code, params object[] args)
        {
            // The params array passes straight through; a call with no arguments hands over an
            // empty array.
            return GameManager.Instance.GetGameErrorCodeString(code, args);
        }
    }
}
