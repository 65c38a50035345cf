/*
 * Event data naming one player equipment part, set in the constructor and read-only afterwards.
 */
namespace Dalnolio.Daldedor.ClientLibrary.Core.Events.EventArgs
{
    using System;

    using Dalnolio.Daldedor.ServerClientShared.Definations;

    public class EquipPartEventArgs : EventArgs
    {
        public EquipPartEventArgs(PlayerEquipmentPart part)
        {
            this.Part = part;
        }

        public PlayerEquipmentPart Part { get; private set; }
    }
}
