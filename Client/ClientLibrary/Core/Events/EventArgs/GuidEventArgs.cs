/*
 * Event data carrying one Guid, fixed at construction.
 */
namespace Dalnolio.Daldedor.ClientLibrary.Core.Events.EventArgs
{
    using System;

    public class GuidEventArgs : EventArgs
    {
        public GuidEventArgs(Guid id)
        {
            this.Id = id;
        }

        public Guid Id { get; private set; }
    }
}
