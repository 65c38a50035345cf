/*
 * Keeps the client's bag of Daldedor objects keyed by Guid, limited by a cell count, and turns
 * each add or delete into UI tip and logic change events. FromServer builds the bag from the
 * shared server entity, copying the capacity and expand id and converting each entry through
 * Daldedor.FromServer. After that, AddDaldedor and DeleteDaldedor change the dictionary and then
 * update the depot tips. IsFull lets a caller check ahead whether a batch of new entries would
 * fit.
 */
using System;
using System.Collections.Generic;
using static Dalnolio.Daldedor.ClientLibrary.Core.Events.EventSenders;
using Dalnolio.Daldedor.ClientLibrary.Core.Managers;
using Dalnolio.Daldedor.ServerClientShared.Definations;
using Dalnolio.Daldedor.ServerClientShared.Entities;
using Dalnolio.Daldedor.ServerClientShared.Entities.Entity;
using Dalnolio.Daldedor.ServerClientShared.Entities.EventArgs;
using Dalnolio.Daldedor.ServerClientShared.Templates;

namespace Dalnolio.Daldedor.ClientLibrary.Core.Entities
{
    public class DaldedorInventory : IDaldedorInventoryEntity<Daldedor>
    {
        /// <summary>
        /// Private, so FromServer is the only way to get an instance; the dictionary is created
        /// here so FromServer can fill it straight away.
        /// </summary>
        private DaldedorInventory()
        {
            Daldedors = new Dictionary<Guid, Daldedor>();
        }

        public bool IsClientEntity
        {
            get { return true; }
        }


        public Dictionary<Guid, Daldedor> Daldedors { get; set; }

        public GameErrorCode AddDaldedor(Guid id, Daldedor daldedor)
        {
            // Rejects the add when the bag already holds DaldedorBagCellCount or more; nothing is
            // added or raised then.
            if (Daldedors.Count < DaldedorBagCellCount == false)
            {
                return GameErrorCode.DaldedorBagIsFull;
            }

            // Dictionary.Add throws on an id already present; the capacity check has passed by
            // then, and no event is raised for that call.
            Daldedors.Add(id, daldedor);

            // Checked again after the insert so the add that takes the last cell shows the full
            // tip. With 10 cells and 9 held, the add passes, the count becomes 10, the full tip is
            // shown and the new-item tip is hidden.
            if (Daldedors.Count < DaldedorBagCellCount == false)
            {
                UIEventHolder.OnShowHideDepotFullTipInMainMenu(true);
                UIEventHolder.OnShowHideDepotNewItemTipInMainMenu(false);
            }
            else
            {
                UIEventHolder.OnShowHideDepotNewItemTipInMainMenu(true);
            }
            // These two events fire on every successful add, whether or not the bag became full.
            UIEventHolder.OnAddNewDaldedorFinished();
            LogicEventHolder.OnDaldedorInventroyChanged();
            return GameErrorCode.Ok;
        }

        public bool DeleteDaldedor(Guid daldedorId)
        {
            // Remove returns false for an unknown id, and the method then returns without touching
            // any tip or raising any event.
            var result = Daldedors.Remove(daldedorId);
            if (result == false)
            {
                return false;
            }

            // The full tip is hidden after any successful removal, whatever the remaining count.
            UIEventHolder.OnShowHideDepotFullTipInMainMenu(false);
            LogicEventHolder.OnDaldedorInventroyChanged();
            // The new-item tip is shown if any remaining entry IsNew; if none is new, the tip is
            // left as it was, not hidden.
            foreach (var p in Daldedors)
            {
                if (p.Value.IsNew)
                {
                    UIEventHolder.OnShowHideDepotNewItemTipInMainMenu(true);
                    break;
                }
            }
            return result;
        }

        public ushort DaldedorBagCellCount { get; set; }
        public string DaldedorBagExpandId { get; set; }

        /// <summary>
        /// True when adding newDaldedorCount would exceed capacity, e.g. 8 held plus 3 new with 10
        /// cells.
        /// </summary>
        public bool IsFull(int newDaldedorCount)
        {
            // The test is strictly greater, so filling the bag exactly is not full: 8 held plus 2
            // new with 10 cells gives false.
            return this.Daldedors.Count + newDaldedorCount > this.DaldedorBagCellCount;
        }

        public static DaldedorInventory FromServer(DaldedorInventoryEntity serverEntity)
        {
            var ret = new DaldedorInventory();
            ret.DaldedorBagCellCount = serverEntity.DaldedorBagCellCount;
            ret.DaldedorBagExpandId = serverEntity.DaldedorBagExpandId;
            // Filled directly, not through AddDaldedor, so no capacity check runs and no events
            // fire while loading.
            foreach (var p in serverEntity.Daldedors.Values)
            {
                ret.Daldedors.Add(p.Id, Daldedor.FromServer(p));
            }
            return ret;
        }
    }
}
