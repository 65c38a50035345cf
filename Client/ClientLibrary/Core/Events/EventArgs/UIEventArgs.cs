/*
 * Event data carrying a reference to one IUI instance, fixed at construction.
 */
namespace Dalnolio.Daldedor.ClientLibrary.Core.Events.EventArgs
{
    using System;

    using Dalnolio.Daldedor.ClientLibrary.Core.Definations;

    public class UIEventArgs : EventArgs
    {
        public UIEventArgs(IUI ui)
        {
            this.UI = ui;
        }

        public IUI UI { get; private set; }
    }
}
