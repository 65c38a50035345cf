using System;
using Dalnolio.Daldedor.ClientLibrary.Core.Events;
using Dalnolio.Daldedor.ClientLibrary.Core.Events.EventArgs;
using Dalnolio.Daldedor.ServerClientShared.Net.Response;
using static Dalnolio.Daldedor.ServerClientShared.Core.OperatorBase;

namespace Dalnolio.Daldedor.ClientLibrary.Core.Operations
{
    /// <summary>
    /// What the main menu tells of the friends: requests waiting and the friend tree's berries.
    /// </summary>
    public class FriendOperations : OperationsBase
    {
        private DateTime _treeRipeTime = DateTime.MaxValue;

        private Guid _treeRipeEventId;

        internal override void Init()
        {
            base.Init();
            EventCenter.LogicEvents.NewStatusChange += NewStatusChange;
        }

        /// <summary>
        /// Friend requests not answered yet, as the server last told.
        /// </summary>
        public int NewApplyFriendCount { get; private set; }

        /// <summary>
        /// True once the server time reaches the ripe time the server told at select.
        /// </summary>
        public bool TreeIsRipe
        {
            get { return Game.ServerTimerLogic.GetCaculatedServerTime() >= _treeRipeTime; }
        }

        /// <summary>
        /// Friends open at CoreSetting.ActiveFriendSystemLevel.
        /// </summary>
        public bool CanAccessFriendUI()
        {
            return Client.CurrentPlayer.Level >= CoreSetting.ActiveFriendSystemLevel;
        }

        internal void SelectPlayerCallback(SelectPlayerResponse response)
        {
            NewApplyFriendCount = response.ApplyFriendCount;
            _treeRipeTime = Game.ServerTimerLogic.GetCaculatedServerTime() + response.RemainTreeRipeTime;
            // PlayerTreeRipe once the tree is ripe (at the next frame when it already is).
            Game.ServerTimerLogic.CancelEvent(_treeRipeEventId);
            _treeRipeEventId = Game.ServerTimerLogic.RegisterServerTimerEvent(_treeRipeTime, TimeSpan.Zero, EventSenders.LogicEventHolder.OnPlayerTreeRipe);
        }

        void NewStatusChange(StatusChangeArgs args)
        {
            NewApplyFriendCount = (int)args.NewFriendRequestCount;
        }
    }
}
