/*
 * Declares the callbacks through which client logic reports game changes, one method for each kind
 * of change, with any details passed as arguments. Code elsewhere reaches a holder through
 * Player.RaiseChanged, as the equipment bag does for its changes.
 */
using System;
using System.Collections.Generic;
using Dalnolio.Daldedor.ClientLibrary.Core.Definations;
using Dalnolio.Daldedor.ClientLibrary.Core.Entities;
using Dalnolio.Daldedor.ClientLibrary.Core.Events.EventArgs;
using Dalnolio.Daldedor.ClientLibrary.Core.Operations;
using Dalnolio.Daldedor.ServerClientShared.Definations;

namespace Dalnolio.Daldedor.ClientLibrary.Core.Events {
    /// <summary>
    /// The holder side of ILogicEvents: each On method raises the event of the same name there.
    /// </summary>
    public interface ILogicEventHolder {
        void OnPlayerExpChanged();

        void OnPlayerLevelChanged();

        void OnPlayerSkillRedTipChanged();

        void OnPlayerHonorChanged();

        void OnItemInventoryChanged();

        void OnRealMoneyChanged();

        void OnGameMoneyChanged();

        void OnPlayerVipLevelChanged();

        void OnVipBoxBuyFinished(string vipBoxId);

        void OnPlayerAttributeChanged();

        void OnPlayerEquipmentChanged(PlayerEquipmentPart part);

        void OnPlayerFightPointChanged();

        /// <summary>
        /// add is true when the piece was put into the bag and false when it was taken out.
        /// PlayerEquipmentInventory calls this only after its dictionary has already changed.
        /// </summary>
        void OnPlayerEquipmentInventroyChanged(PlayerEquipment equipment, bool add);

        /// <summary>
        /// This pair carries only the part, not the piece. The bag's changes lead to them through
        /// Player.RaiseStrongerChanged.
        /// </summary>
        void OnGotStrongerPlayerEquipment(PlayerEquipmentPart part);

        void OnLostStrongerPlayerEquipment(PlayerEquipmentPart part);

        void OnDaldedorInventroyChanged();

        void OnFightDaldedorsChanged();

        void OnMaxStageChanged();

        void OnAwardStageChanged();

        void OnChangePlayerCurrentStage();

        void OnPlayerTreeRipe();

        void OnMailStateChanged();

        /// <summary>
        /// Fight display callbacks receive their details as event-argument objects, while the
        /// simpler notices carry an id, a count or nothing at all.
        /// </summary>
        void OnPlayerFightRecord(FightShowInfoArgs args);

        void OnUpdateFightWindowRecord(FightShowInfoArgs args);

        void OnChangePlayerFightEnemy(FightChangeEnemyEventArgs args);

        void OnSetFightWindowPageInfo(FightChangeEnemyEventArgs args);

        void OnSetNextPlayerFightInfo(FightChangeEnemyEventArgs args);

        void OnShowFightQueueInfo(int count);

        void OnShowChangeMapTip();

        void OnNewStatusChange(StatusChangeArgs args);

        void OnRechargeRequested(PayParams payParams);

        void OnEnterServer(int serverId);

        void OnAccountLogined(Guid userId, string userName, bool isGuest);

        void OnCombineRole(List<PlayerSimpleInfo> players);
    }
}
