using Assets.Scripts.Events;
using Dalnolio.Daldedor.ClientLibrary.Core.Entities;
using Dalnolio.Daldedor.ServerClientShared.Entities.Entity;
using Dalnolio.Daldedor.ServerClientShared.Net.Response;
using static Dalnolio.Daldedor.ServerClientShared.Core.OperatorBase;

namespace Dalnolio.Daldedor.ClientLibrary.Core.Operations
{
    /// <summary>
    /// The destiny tower's red tips in the main menu.
    /// </summary>
    public class DestinyTowerOperations : OperationsBase
    {
        private DestinyTower _destinyTower;

        internal override void Init()
        {
            base.Init();
            UIEventHolder.Instance.ShowHideTowerFightButtonRedTip += isShow => ShowFightButtonRedTip = isShow;
        }

        /// <summary>
        /// Whether the tower's fight button wants the player's eye; set through the UI event
        /// ShowHideTowerFightButtonRedTip.
        /// </summary>
        public bool ShowFightButtonRedTip { get; private set; }

        /// <summary>
        /// True when the player may sweep the tower and has not today: the tower is open to his
        /// level, he has climbed to CoreSetting.SweepDestinyTowerLayerLimit, and no sweep is used.
        /// </summary>
        public bool GetSweepTowerRedTipState()
        {
            return _destinyTower != null
                && Client.CurrentPlayer.Level >= CoreSetting.OpenDestinyTowerLevel
                && _destinyTower.Layer > 0
                && _destinyTower.Layer >= CoreSetting.SweepDestinyTowerLayerLimit
                && _destinyTower.SweepCount == 0;
        }

        internal void SelectPlayerCallback(SelectPlayerResponse response)
        {
            var entity = DestinyTowerEntity.CreateForNet();
            entity.Layer = response.DestinyTowerLayer;
            entity.SweepCount = response.DestinyTowerSweepCount;
            _destinyTower = DestinyTower.FromServer(entity);
        }
    }
}
