/*
 * Event data wrapping one PlayerEquipment instance, set in the constructor and read-only to
 * handlers.
 */
namespace Dalnolio.Daldedor.ClientLibrary.Core.Events.EventArgs
{
    using System;

    using Dalnolio.Daldedor.ClientLibrary.Core.Entities;

    public class PlayerEquipEventArgs : EventArgs
    {
        public PlayerEquipEventArgs(PlayerEquipment playerEquipment)
        {
            this.Equipment = playerEquipment;
        }

        public PlayerEquipment Equipment { get; private set; }
    }
}
