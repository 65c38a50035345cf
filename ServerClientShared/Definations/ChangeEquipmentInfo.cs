/*
 * Describes an equipment change in one slot, giving the ids of the removed and the newly fitted
 * items.
 */
using System;

namespace Dalnolio.Daldedor.ServerClientShared.Definations
{
    public class ChangeEquipmentInfo
    {
        public DaldedorEquipmentSlot Slot { get; set; }

        public Guid OldEquipmentId { get; set; }

        public Guid NewEquipmentId { get; set; }
    }
}
