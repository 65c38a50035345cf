/*
 * Relays the game logic's notifications to whoever listens. A single shared instance, reached
 * through Instance and handed by Boot to EventCenter and EventSenders, declares one event per kind
 * of change. Each On method raises its matching event with exactly the arguments it was given. The
 * class keeps no other state: the only shared data is the subscriber lists of its events, which
 * live as long as the instance. Events declared here can be invoked only inside this class, so
 * outside code goes through the On methods.
 */
using System;
using System.Collections.Generic;
using Dalnolio.Daldedor.ClientLibrary.Core.Definations;
using Dalnolio.Daldedor.ClientLibrary.Core.Entities;
using Dalnolio.Daldedor.ClientLibrary.Core.Events;
using Dalnolio.Daldedor.ClientLibrary.Core.Events.EventArgs;
using Dalnolio.Daldedor.ClientLibrary.Core.Extensions;
using Dalnolio.Daldedor.ClientLibrary.Core.Operations;
using Dalnolio.Daldedor.ServerClientShared.Definations;

namespace Assets.Scripts.Events
{
    /// <summary>
    /// One process-wide hub for what the game logic reports: the logic raises through the On
    /// methods, screens subscribe to the events. Like UIEventHolder, a destroyed screen must
    /// unsubscribe.
    /// </summary>
    public sealed class LogicEventHolder : SingletonBase<LogicEventHolder>, ILogicEventHolder, ILogicEvents
    {
        /// <summary>
        /// Private, so no code outside the class can make a second hub; everyone shares Instance,
        /// which is what lets a screen subscribe on the same object the logic raises on.
        /// </summary>
        LogicEventHolder() { }

        #region on
        /// <summary>
        /// Raising with nobody listening is a silent no-op; handlers run in subscription order on
        /// the caller's thread.
        /// </summary>
        public void OnPlayerExpChanged()
        {
            // The event field is null until the first handler is added and again after the last
            // one is removed; calling it while null would throw NullReferenceException, which is
            // why the check comes first.
            if (PlayerExpChanged != null)
                PlayerExpChanged();
        }

        /// <summary>
        /// Carries no value: the event says only that the level changed, not what it became.
        /// </summary>
        public void OnPlayerLevelChanged()
        {
            if (PlayerLevelChanged != null)
                PlayerLevelChanged();
        }

        public void OnPlayerSkillRedTipChanged()
        {
            if (PlayerSkillRedTipChanged != null)
                PlayerSkillRedTipChanged();
        }

        public void OnPlayerHonorChanged()
        {
            if (PlayerHonorChanged != null)
                PlayerHonorChanged();
        }

        /// <summary>
        /// Several changes raised in a row reach each handler once per raise; nothing here merges
        /// or delays them.
        /// </summary>
        public void OnItemInventoryChanged()
        {
            if (ItemInventoryChanged != null)
                ItemInventoryChanged();
        }

        public void OnRealMoneyChanged()
        {
            if (RealMoneyChanged != null)
                RealMoneyChanged();
        }

        public void OnGameMoneyChanged()
        {
            if (GameMoneyChanged != null)
                GameMoneyChanged();
        }

        public void OnPlayerVipLevelChanged()
        {
            if (PlayerVipLevelChanged != null)
                PlayerVipLevelChanged();
        }

        /// <summary>
        /// The box id is passed on unchanged; a null or empty id is passed on too, as nothing here
        /// checks it.
        /// </summary>
        public void OnVipBoxBuyFinished(string vipBoxId)
        {
            if (VipBoxBuyFinished != null)
                VipBoxBuyFinished(vipBoxId);
        }

        public void OnPlayerAttributeChanged()
        {
            if (PlayerAttributeChanged != null)
                PlayerAttributeChanged();
        }

        /// <summary>
        /// Handlers receive the one part that changed, not the whole set of equipment.
        /// </summary>
        public void OnPlayerEquipmentChanged(PlayerEquipmentPart part)
        {
            if (PlayerEquipmentChanged != null)
                PlayerEquipmentChanged(part);
        }

        public void OnPlayerFightPointChanged()
        {
            if (PlayerFightPointChanged != null)
                PlayerFightPointChanged();
        }

        /// <summary>
        /// The equipment and the flag reach the handlers as given; nothing here reads or checks
        /// them.
        /// </summary>
        public void OnPlayerEquipmentInventroyChanged(PlayerEquipment equipment, bool add)
        {
            if (PlayerEquipmentInventroyChanged != null)
                PlayerEquipmentInventroyChanged(equipment, add);
        }

        /// <summary>
        /// Paired with OnLostStrongerPlayerEquipment; both take a part but raise separate events,
        /// so a listener that keeps a marker per part must subscribe to both.
        /// </summary>
        public void OnGotStrongerPlayerEquipment(PlayerEquipmentPart part)
        {
            if (GotStrongerPlayerEquipment != null)
                GotStrongerPlayerEquipment(part);
        }

        public void OnLostStrongerPlayerEquipment(PlayerEquipmentPart part)
        {
            if (LostStrongerPlayerEquipment != null)
                LostStrongerPlayerEquipment(part);
        }

        public void OnDaldedorInventroyChanged()
        {
            if (DaldedorInventroyChanged != null)
                DaldedorInventroyChanged();
        }

        public void OnFightDaldedorsChanged()
        {
            if (FightDaldedorsChanged != null)
                FightDaldedorsChanged();
        }

        public void OnMaxStageChanged()
        {
            if (MaxStageChanged != null)
                MaxStageChanged();
        }

        public void OnAwardStageChanged()
        {
            if (AwardStageChanged != null)
                AwardStageChanged();
        }

        public void OnChangePlayerCurrentStage()
        {
            if (ChangePlayerCurrentStage != null)
                ChangePlayerCurrentStage();
        }

        public void OnPlayerTreeRipe()
        {
            if (PlayerTreeRipe != null)
                PlayerTreeRipe();
        }

        public void OnMailStateChanged()
        {
            if (MailStateChanged != null)
                MailStateChanged();
        }

        /// <summary>
        /// OnPlayerFightRecord and OnUpdateFightWindowRecord take the same argument type but raise
        /// different events, so a subscriber to one hears nothing raised through the other.
        /// </summary>
        public void OnPlayerFightRecord(FightShowInfoArgs args)
        {
            if (PlayerFightRecord != null)
                PlayerFightRecord(args);
        }

        public void OnUpdateFightWindowRecord(FightShowInfoArgs args)
        {
            if (UpdateFightWindowRecord != null)
                UpdateFightWindowRecord(args);
        }

        /// <summary>
        /// This method and the next two share FightChangeEnemyEventArgs, yet each raises its own
        /// event with its own subscriber list.
        /// </summary>
        public void OnChangePlayerFightEnemy(FightChangeEnemyEventArgs args)
        {
            if (ChangePlayerFightEnemy != null)
                ChangePlayerFightEnemy(args);
        }

        public void OnSetFightWindowPageInfo(FightChangeEnemyEventArgs args)
        {
            if (SetFightWindowPageInfo != null)
                SetFightWindowPageInfo(args);
        }

        public void OnSetNextPlayerFightInfo(FightChangeEnemyEventArgs args)
        {
            if (SetNextPlayerFightInfo != null)
                SetNextPlayerFightInfo(args);
        }

        /// <summary>
        /// The count is passed on unchecked, so zero or a negative value reaches the handlers as it
        /// is.
        /// </summary>
        public void OnShowFightQueueInfo(int count)
        {
            if (ShowFightQueueInfo != null)
                ShowFightQueueInfo(count);
        }

        public void OnShowChangeMapTip()
        {
            if (ShowChangeMapTip != null)
                ShowChangeMapTip();
        }

        public void OnNewStatusChange(StatusChangeArgs args)
        {
            if (NewStatusChange != null)
                NewStatusChange(args);
        }

        /// <summary>
        /// Only raises the event; no payment starts here unless a handler starts one.
        /// </summary>
        public void OnRechargeRequested(PayParams payParams)
        {
            if (RechargeRequested != null)
                RechargeRequested(payParams);
        }

        public void OnEnterServer(int serverId)
        {
            if (EnterServer != null)
                EnterServer(serverId);
        }

        /// <summary>
        /// The values are passed in the order the event type declares them: id, name, then the
        /// guest flag.
        /// </summary>
        public void OnAccountLogined(Guid userId, string userName, bool isGuest)
        {
            if (AccountLogined != null)
                AccountLogined(userId, userName, isGuest);
        }

        /// <summary>
        /// The handlers receive the very list object the caller passed, since List is a reference
        /// type, so a change one handler makes to it is seen by the handlers after it and by the
        /// caller.
        /// </summary>
        public void OnCombineRole(List<PlayerSimpleInfo> players)
        {
            if (CombineRole != null)
                CombineRole(players);
        }
        #endregion

        /// <summary>
        /// Field-like events: += adds a handler to a multicast delegate and -= removes its last
        /// occurrence, so adding one handler twice makes it run twice per raise.
        /// </summary>
        public event Action PlayerExpChanged;

        public event Action PlayerLevelChanged;

        public event Action PlayerSkillRedTipChanged;

        public event Action ItemInventoryChanged;

        public event Action PlayerVipLevelChanged;

        public event Action<string> RechargeFinished;

        public event Action<string> VipBoxBuyFinished;

        public event Action NeedMoreRealMoney;

        public event Action GameMoneyChanged;

        public event Action RealMoneyChanged;

        public event Action PlayerAttributeChanged;

        public event Action<PlayerEquipmentPart> PlayerEquipmentChanged;

        public event Action GameInitializing;

        public event Action PlayerHonorChanged;

        public event Action DaldedorSkillChanged;

        /// <summary>
        /// Carries a GuidEventArgs rather than no value, unlike most of the other change events
        /// here.
        /// </summary>
        public event Action<GuidEventArgs> DaldedorLevelChanged;

        public event Action<GuidEventArgs> DaldedorFightPointChanged;

        public event Action<FightShowInfoArgs> PlayerFightRecord;

        public event Action<FightShowInfoArgs> UpdateFightWindowRecord;

        public event Action<FightChangeEnemyEventArgs> ChangePlayerFightEnemy;

        public event Action<FightChangeEnemyEventArgs> SetFightWindowPageInfo;

        public event Action<FightChangeEnemyEventArgs> SetNextPlayerFightInfo;

        public event Action<int> ShowFightQueueInfo;

        public event Action ShowChangeMapTip;

        public event Action ChangePlayerCurrentStage;

        public event Action ApplyFriendChanged;

        public event Action FriendListChanged;

        public event Action MailStateChanged;

        public event Action<StatusChangeArgs> NewStatusChange;

        public event Action PlayerTreeRipe;

        public event Action<GuidEventArgs> DaldedorEffortChanged;

        /// <summary>
        /// Its handlers receive a delegate, which they may invoke themselves.
        /// </summary>
        public event Action<Action> ServerResultError;

        public event Action<PayParams> RechargeRequested;

        public event Action<string> RechargeSucceed;

        public event Action MyGuildNotExistAnymore;

        public event Action<int> EnterServer;

        public event Action<Guid, string> AccountBinded;

        public event Action<Guid, string, bool> AccountLogined;

        public event Action<int, string, int> RealMoneyConsumed;

        public event Action<string, int> RealMoneyItemConsumed;

        public event Action<string> BossDefeated;

        /// <summary>
        /// Handlers receive a name and a dictionary of values keyed by string.
        /// </summary>
        public event Action<string, System.Collections.Generic.Dictionary<string, object>> TalkingDataEvent;

        public event Action<PlayerEquipment, bool> PlayerEquipmentInventroyChanged;

        public event Action<PlayerEquipmentPart> GotStrongerPlayerEquipment;

        public event Action<PlayerEquipmentPart> LostStrongerPlayerEquipment;

        public event Action PlayerFightPointChanged;

        public event Action<PlayerEquipment> PlayerEquipmentBattlePointChanged;

        public event Action DaldedorInventroyChanged;

        public event Action FightDaldedorsChanged;

        public event Action MaxStageChanged;

        public event Action AwardStageChanged;

        public event Action<bool> GotSdkChargeResult;

        public event Action<System.Collections.Generic.List<PlayerSimpleInfo>> CombineRole;

        public event Action<RobAttackIslandArgs> RobAttackIsland;
    }
}
