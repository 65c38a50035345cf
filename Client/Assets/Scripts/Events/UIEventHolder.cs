/*
 * Acts as a central relay for UI notifications: code that wants to announce something calls one of
 * the On* methods, and each one raises its matching event only if at least one handler is
 * attached. A call with no subscribers does nothing. The class holds no state beyond the event
 * delegates, so subscribers attach to the events and raisers call the On* methods in any order.
 * Events have three shapes: EventHandler-style ones pass this as sender with an args object,
 * Action<T> ones pass only the payload, and bare Action ones pass nothing.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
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
    /// Sealed, and its one constructor is private, so any instance has to come by way of the
    /// SingletonBase&lt;UIEventHolder&gt; base rather than from outside code calling new. Because
    /// it implements IUIEventHolder and IGuiEvents, callers can reach the same events through
    /// either interface.
    /// </summary>
    public sealed class UIEventHolder : SingletonBase<UIEventHolder>, IUIEventHolder, IGuiEvents
    {
        /// <summary>
        /// The private constructor keeps code outside this class from creating its own instances
        /// with new.
        /// </summary>
        UIEventHolder() { }

        #region on
        public void OnUiManagerReady()
        {
            // The null check is needed because invoking an event with no handlers attached would
            // throw a NullReferenceException. Every On* method below follows the same
            // guard-then-invoke pattern.
            if (UIManagerReady != null)
                UIManagerReady(this, System.EventArgs.Empty);
        }

        /// <summary>
        /// There is no data to carry, so handlers receive this as sender and the shared
        /// System.EventArgs.Empty instance.
        /// </summary>
        public void OnUITutorilStep2Finished()
        {
            if (UITutorilStep2Finished != null)
                UITutorilStep2Finished(this, System.EventArgs.Empty);
        }

        /// <summary>
        /// The step number is wrapped in a new UITutorialEventArgs on each call, so each raise
        /// hands handlers a fresh args object.
        /// </summary>
        public void OnUITutorialStepFinished(uint step)
        {
            if (UITutorialStepFinished != null)
                UITutorialStepFinished(this, new UITutorialEventArgs(step));
        }

        /// <summary>
        /// UIShowed and UIHidden both carry the same UIEventArgs wrapper around the given ui. Only
        /// which event is raised tells a handler whether the UI was shown or hidden.
        /// </summary>
        public void OnUIShowed(IUI ui)
        {
            if (UIShowed != null)
                UIShowed(this, new UIEventArgs(ui));
        }


        public void OnUIHidden(IUI ui)
        {
            if (UIHidden != null)
                UIHidden(this, new UIEventArgs(ui));
        }

        /// <summary>
        /// EnterGame is a bare Action, so its handlers receive neither a sender nor any data.
        /// </summary>
        public void OnEnterGame()
        {
            if (EnterGame != null)
                EnterGame();
        }

        /// <summary>
        /// The list reference is passed straight to the handlers without being copied, so the
        /// caller and every handler share the same list object.
        /// </summary>
        public void OnCombineRole(List<PlayerSimpleInfo> players)
        {
            if (CombineRole != null)
                CombineRole(players);
        }

        public event EventHandler<UIEventArgs> UIShowed;

        /// <summary>
        /// Although FeedFinished uses the same GuidEventArgs type as EquipJewelInfoUpdate, it is an
        /// Action and passes no sender.
        /// </summary>
        public void OnFeedFinished(Guid id)
        {
            if (FeedFinished != null)
                FeedFinished(new GuidEventArgs(id));
        }

        public void OnSelectPlayerEquipFinished(PlayerEquipment playerEquipment)
        {
            if (SelectPlayerEquipFinished != null)
                SelectPlayerEquipFinished(this, new PlayerEquipEventArgs(playerEquipment));
        }

        /// <summary>
        /// The daldedor and the OperationType are packed together into one DaldedorEventArgs, so
        /// handlers can tell from ot what kind of operation the selection was for.
        /// </summary>
        public void OnSelectDaldedorFinished(Dalnolio.Daldedor.ClientLibrary.Core.Entities.Daldedor daldedor, OperationType ot)
        {
            if (SelectDaldedorFinished != null)
                SelectDaldedorFinished(this, new DaldedorEventArgs(daldedor, ot));
        }

        /// <summary>
        /// The caller builds the args object, and this method forwards that same instance unchanged
        /// to every handler.
        /// </summary>
        public void OnSelectEvolutionDaldedorFinished(SelectDaldedorToEvolutionEventArgs args)
        {
            if (SelectEvolutionDaldedorFinished != null)
            {
                SelectEvolutionDaldedorFinished(args);
            }
        }

        public event EventHandler<UIEventArgs> UIHidden;

        public event Action<SelectDaldedorToEvolutionEventArgs> SelectEvolutionDaldedorFinished;

        public void OnEquipJewelInfoUpdate(Guid guid)
        {
            if (EquipJewelInfoUpdate != null)
                EquipJewelInfoUpdate(this, new GuidEventArgs(guid));
        }

        public void OnUpdatePlayerEquipFinished(PlayerEquipmentPart part)
        {
            if (UpdatePlayerEquipFinished != null)
                UpdatePlayerEquipFinished(this, new EquipPartEventArgs(part));
        }

        public void OnEvolvedSuccess(Guid id)
        {
            if (EvolvedSuccess != null)
            {
                EvolvedSuccess(new GuidEventArgs(id));
            }
        }

        public void OnDaldedorLockStateChanged(Guid id)
        {
            if (DaldedorLockStateChanged != null)
            {
                DaldedorLockStateChanged(new GuidEventArgs(id));
            }
        }

        public void OnHideFriendTipInMainMenu()
        {
            if (HideFriendTipInMainMenu != null)
                HideFriendTipInMainMenu(this,System.EventArgs.Empty);
        }

        /// <summary>
        /// The flag is forwarded unchanged, and handlers decide what true and false mean. The other
        /// show/hide methods below behave the same way.
        /// </summary>
        public void OnShowHideMailTipInMainMenu(bool isShow)
        {
            if (ShowHideMailTipInMainMenu != null)
                ShowHideMailTipInMainMenu(isShow);
        }

        public void OnShowHideBackpackTipInMainMenu(bool isShow)
        {
            if (ShowHideBackpackTipInMainMenu != null)
                ShowHideBackpackTipInMainMenu(isShow);
        }

        /// <summary>
        /// The method name and the event name are spelled differently here. Subscribers must attach
        /// to ShowHindDepotFullTipInMainMenu exactly as that event is declared.
        /// </summary>
        public void OnShowHideDepotFullTipInMainMenu(bool isShow)
        {
            if (ShowHindDepotFullTipInMainMenu != null)
                ShowHindDepotFullTipInMainMenu(isShow);
        }

        /// <summary>
        /// In the same way, this method raises ShowHindDepitNewItemTipInMainMenu, whose spelling
        /// differs from the method's own name.
        /// </summary>
        public void OnShowHideDepotNewItemTipInMainMenu(bool isShow)
        {
            if (ShowHindDepitNewItemTipInMainMenu != null)
                ShowHindDepitNewItemTipInMainMenu(isShow);
        }

        public void OnShowHideTradeSpriteTutorialInMainMenu(bool isShow)
        {
            if (ShowHideTradeSpriteTutorialInMainMenu != null)
                ShowHideTradeSpriteTutorialInMainMenu(isShow);
        }

        public void OnShowHideDestinyTowerTip(bool isShow)
        {
            if (ShowHideDestinyTowerTip != null)
                ShowHideDestinyTowerTip(isShow);
        }

        public void OnShowHideTowerFightButtonRedTip(bool isShow)
        {
            if (ShowHideTowerFightButtonRedTip != null)
                ShowHideTowerFightButtonRedTip(isShow);
        }

        public void OnAddNewDaldedorFinished()
        {
            if (AddNewDaldedorFinished != null)
            {
                AddNewDaldedorFinished();
            }
        }

        /// <summary>
        /// The string is forwarded as is. No parsing or validation happens here, so each handler
        /// must deal with whatever text arrives.
        /// </summary>
        public void OnActivityDataResponse(string json)
        {
            if (ActivityDataResponse != null)
            {
                ActivityDataResponse(json);
            }
        }

        /// <summary>
        /// Both values are passed through untouched. Any check on the range of sn or on the meaning
        /// of bigIsland is left to the handlers.
        /// </summary>
        public void OnIslandRefresh(bool bigIsland, byte sn)
        {
            if (IslandRefresh != null)
            {
                IslandRefresh(bigIsland, sn);
            }
        }

        public void OnUnlockIslandMap()
        {
            if (UnlockIslandMap != null)
            {
                UnlockIslandMap();
            }
        }

        public void OnTreasureRefresh()
        {
            if (TreasureRefresh != null)
            {
                TreasureRefresh();
            }
        }

        public void OnMasterRefresh()
        {
            if (MasterRefresh != null)
            {
                MasterRefresh();
            }
        }

        public void OnPowerRefresh()
        {
            if (PowerRefresh != null)
            {
                PowerRefresh();
            }
        }

        public void OnShowBattlegroupsTipInMainMenu()
        {
            if (ShowBattlegroupsTipInMainMenu != null)
            {
                ShowBattlegroupsTipInMainMenu();
            }
        }

        public void OnChangePlayerIcon(UpLoadFileArgs file)
        {
            if (ChangePlayerIcon != null)
            {
                ChangePlayerIcon(file);
            }
        }

        /// <summary>
        /// As with the other args-object events, the caller's ClosePanelEventArgs instance is
        /// handed directly to the handlers.
        /// </summary>
        public void OnCloseAllPanelAndOpenOne(ClosePanelEventArgs args)
        {
            if (CloseAllPanelAndOpenOne != null)
            {
                CloseAllPanelAndOpenOne(args);
            }
        }

        public void OnPauseGameCloseFightUI()
        {
            if (PauseGameCloseFightUI != null)
            {
                PauseGameCloseFightUI();
            }
        }

        public void OnUpdateDepotAllItem()
        {
            if (UpdateDepotAllItem != null)
            {
                UpdateDepotAllItem();
            }
        }

        public void OnShowUIChangeMaskBackGround(ShowUIChangeMaskBGArgs args)
        {
            if (ShowUIChangeMaskBackGround != null)
            {
                ShowUIChangeMaskBackGround(args);
            }
        }

        #endregion

        /// <summary>
        /// From here on, the event delegate types set what subscribers receive. Handlers for
        /// EventHandler events get (object sender, args), while Action events pass only their
        /// listed parameters, so a handler's signature must match the declared type exactly.
        /// </summary>
        public event EventHandler UIManagerReady;

        public event EventHandler UITutorilStep2Finished;

        public event EventHandler<UITutorialEventArgs> UITutorialStepFinished;

        /// <summary>
        /// The handlers for this event receive the same List instance that was passed to
        /// OnCombineRole.
        /// </summary>
        public event Action<List<PlayerSimpleInfo>> CombineRole;

        public event Action EnterGame;

        public event Action<GuidEventArgs> FeedFinished;

        public event EventHandler<PlayerEquipEventArgs> SelectPlayerEquipFinished;

        public event EventHandler<DaldedorEventArgs> SelectDaldedorFinished;

        public event EventHandler<EquipPartEventArgs> UpdatePlayerEquipFinished;

        public event EventHandler<GuidEventArgs> EquipJewelInfoUpdate;

        /// <summary>
        /// Both this event and CloseAllPanelAndOpenOne are raised only from
        /// OnCloseAllPanelAndOpenOne, which forwards its args object unchanged.
        /// </summary>
        public event Action<ClosePanelEventArgs> CloseAllPanelAndOpenOne;

        public event Action PauseGameCloseFightUI;

        public event Action UpdateDepotAllItem;

        public event Action<ShowUIChangeMaskBGArgs> ShowUIChangeMaskBackGround;

        public event Action<GuidEventArgs> EvolvedSuccess;

        public event Action<GuidEventArgs> DaldedorLockStateChanged;

        public event EventHandler HideFriendTipInMainMenu;

        public event Action<bool> ShowHideMailTipInMainMenu;

        public event Action<bool> ShowHideBackpackTipInMainMenu;

        public event Action<bool> ShowHindDepotFullTipInMainMenu;

        public event Action<bool> ShowHindDepitNewItemTipInMainMenu;

        public event Action<bool> ShowHideTradeSpriteTutorialInMainMenu;

        public event Action ShowBattlegroupsTipInMainMenu;

        public event Action<bool> ShowHideDestinyTowerTip;

        public event Action<bool> ShowHideTowerFightButtonRedTip;

        public event Action AddNewDaldedorFinished;

        public event Action<string> ActivityDataResponse;

        public event Action<bool, byte> IslandRefresh;

        public event Action UnlockIslandMap;

        public event Action TreasureRefresh;

        public event Action MasterRefresh;

        /// <summary>
        /// This event takes the same UpLoadFileArgs type that OnChangePlayerIcon receives. The type
        /// is written here with its full namespace.
        /// </summary>
        public event Action<Dalnolio.Daldedor.ClientLibrary.Core.Events.EventArgs.UpLoadFileArgs> ChangePlayerIcon;

        /// <summary>
        /// PowerRefresh carries no data and is raised by OnPowerRefresh.
        /// </summary>
        public event Action PowerRefresh;
    }
}
