/*
 * Declares the screen notification events as a mix of EventHandler delegates, which pass a sender
 * with their arguments, and Action delegates, which pass only their values, so each handler must
 * match its event's delegate shape.
 */
using System;
using Dalnolio.Daldedor.ClientLibrary.Core.Events.EventArgs;

namespace Dalnolio.Daldedor.ClientLibrary.Core.Events {
    /// <summary>
    /// The screen events other parts subscribe to; the UI event holder raises them.
    /// </summary>
    public interface IGuiEvents {
        event EventHandler UIManagerReady;

        event EventHandler UITutorilStep2Finished;

        event EventHandler<UITutorialEventArgs> UITutorialStepFinished;

        /// <summary>
        /// UIShowed and UIHidden share UIEventArgs, so one handler method can subscribe to both.
        /// </summary>
        event EventHandler<UIEventArgs> UIShowed;

        event EventHandler<UIEventArgs> UIHidden;

        /// <summary>
        /// The player chose to enter the game with the account that is logged in.
        /// </summary>
        event Action EnterGame;

        event EventHandler<PlayerEquipEventArgs> SelectPlayerEquipFinished;

        event EventHandler<DaldedorEventArgs> SelectDaldedorFinished;

        event EventHandler<EquipPartEventArgs> UpdatePlayerEquipFinished;

        event EventHandler<GuidEventArgs> EquipJewelInfoUpdate;

        /// <summary>
        /// As an Action, this passes only its argument object, with no sender.
        /// </summary>
        event Action<ShowUIChangeMaskBGArgs> ShowUIChangeMaskBackGround;

        event Action<GuidEventArgs> EvolvedSuccess;

        event EventHandler HideFriendTipInMainMenu;

        event Action<bool> ShowHideMailTipInMainMenu;

        event Action<bool> ShowHideBackpackTipInMainMenu;

        event Action<bool> ShowHindDepotFullTipInMainMenu;

        event Action<bool> ShowHindDepitNewItemTipInMainMenu;

        event Action ShowBattlegroupsTipInMainMenu;

        event Action<string> ActivityDataResponse;

        /// <summary>
        /// Handlers receive the bool first and the byte second, with no sender.
        /// </summary>
        event Action<bool, byte> IslandRefresh;

        event Action TreasureRefresh;

        event Action MasterRefresh;

        event Action PowerRefresh;

        event Action<UpLoadFileArgs> ChangePlayerIcon;
    }
}
