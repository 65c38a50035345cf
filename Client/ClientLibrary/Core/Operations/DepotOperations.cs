using System;
using System.Collections.Generic;
using System.Linq;
using static Dalnolio.Daldedor.ClientLibrary.Core.Events.EventSenders;
using static Dalnolio.Daldedor.ServerClientShared.Core.OperatorBase;
using ClientDaldedor = Dalnolio.Daldedor.ClientLibrary.Core.Entities.Daldedor;

namespace Dalnolio.Daldedor.ClientLibrary.Core.Operations
{
    /// <summary>
    /// The daldedor bag (depot): what the main menu tips about it, and which daldedors other screens
    /// may take from it.
    /// </summary>
    public class DepotOperations : OperationsBase
    {
        /// <summary>
        /// Shows or hides the main menu's "bag full" tip.
        /// </summary>
        public void ShowHideMainMenuDepotFullTip(bool isShow)
        {
            UIEventHolder.OnShowHideDepotFullTipInMainMenu(isShow);
        }

        /// <summary>
        /// The wonder trade opens at CoreSetting.WonderTradeLevelLimited.
        /// </summary>
        public bool CanAccessTradeUI()
        {
            return Client.CurrentPlayer.Level >= CoreSetting.WonderTradeLevelLimited;
        }

        /// <summary>
        /// Whether the bag holds enough daldedors a wonder trade may consume: not in the team, not
        /// stationed on an island and not locked against the trade.
        /// </summary>
        public bool AutoFilter()
        {
            var player = Client.CurrentPlayer;
            var free = player.DaldedorInventory.Daldedors.Values.Count(x =>
                !player.FightDaldedors.Contains(x.Id) && x.GlobalIslandId == Guid.Empty && !x.ForbiddenWonder);
            return free >= CoreSetting.WonderTradeConsumeDaldedorCount;
        }

        /// <summary>
        /// The bag's daldedors to pick island guards from: those free to go first, then those
        /// already on an island, each strongest first.
        /// </summary>
        public List<ClientDaldedor> GetDepotDataForIslandDaldedors()
        {
            return Client.CurrentPlayer.DaldedorInventory.Daldedors.Values
                .OrderBy(x => x.GlobalIslandId != Guid.Empty)
                .ThenByDescending(x => x.DaldedorFightPoint)
                .ToList();
        }

        /// <summary>
        /// The player level that opens team slot (0 based).
        /// </summary>
        public uint TeamSlotLimitedLevel(byte slot)
        {
            return Game.PlayerLogic.SharedPlayerOperator.GetSlotCountLevelLimited(slot);
        }
    }
}
