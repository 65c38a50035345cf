/*
 * Declares the callbacks a UI layer implements to hear about interface events. These include UI
 * manager readiness, UI panels shown or hidden, tutorial steps, selection results for equipment
 * and daldedors, and red-tip or badge visibility toggles in the main menu. Each method carries
 * only the identifier, entity or args object the event needs.
 */
using System;
using Dalnolio.Daldedor.ClientLibrary.Core.Definations;
using Dalnolio.Daldedor.ClientLibrary.Core.Entities;
using Dalnolio.Daldedor.ClientLibrary.Core.Events.EventArgs;
using Dalnolio.Daldedor.ServerClientShared.Definations;

namespace Dalnolio.Daldedor.ClientLibrary.Core.Events {
    public interface IUIEventHolder {
        void OnUiManagerReady();

        /// <summary>
        /// A dedicated hook for step 2, separate from the numbered OnUITutorialStepFinished below.
        /// </summary>
        void OnUITutorilStep2Finished();

        void OnUITutorialStepFinished(uint step);

        /// <summary>
        /// Receives the IUI instance itself, so the same method serves every kind of UI.
        /// </summary>
        void OnUIShowed(IUI ui);

        void OnUIHidden(IUI ui);

        void OnFeedFinished(Guid id);

        void OnSelectPlayerEquipFinished(PlayerEquipment playerEquipment);

        //最后一个参数是为了知道在何种情况下调用的是何种method(添加宝可梦或更换宝可梦)
        void OnSelectDaldedorFinished(Entities.Daldedor daldedor, OperationType ot);

        void OnSelectEvolutionDaldedorFinished(SelectDaldedorToEvolutionEventArgs args);

        void OnEquipJewelInfoUpdate(Guid guid);

        void OnUpdatePlayerEquipFinished(PlayerEquipmentPart part);

        void OnEnterGame();

        void OnEvolvedSuccess(Guid id);

        void OnDaldedorLockStateChanged(Guid id);

        void OnHideFriendTipInMainMenu();

        /// <summary>
        /// Each ShowHide method takes one flag, so a single method both shows and hides its tip.
        /// </summary>
        void OnShowHideMailTipInMainMenu(bool isShow);

        void OnShowHideBackpackTipInMainMenu(bool isShow);

        void OnShowHideDepotFullTipInMainMenu(bool isShow);

        void OnShowHideDepotNewItemTipInMainMenu(bool isShow);

        void OnShowHideTradeSpriteTutorialInMainMenu(bool isShow);

        void OnShowHideDestinyTowerTip(bool isShow);

        void OnShowHideTowerFightButtonRedTip(bool isShow);

        void OnAddNewDaldedorFinished();

        /// <summary>
        /// The activity data arrives as a raw JSON string, and parsing is left to the implementer.
        /// </summary>
        void OnActivityDataResponse(string json);

        /// <summary>
        /// The bool and byte pair identifies which island refreshed.
        /// </summary>
        void OnIslandRefresh(bool bigIsland,byte sn);

        void OnTreasureRefresh();

        void OnMasterRefresh();

        void OnPowerRefresh();

        void OnShowBattlegroupsTipInMainMenu();

        void OnChangePlayerIcon(UpLoadFileArgs file);

        void OnCloseAllPanelAndOpenOne(ClosePanelEventArgs args);

        void OnPauseGameCloseFightUI();

        void OnUpdateDepotAllItem();

        void OnShowUIChangeMaskBackGround(ShowUIChangeMaskBGArgs args);
    }
}
