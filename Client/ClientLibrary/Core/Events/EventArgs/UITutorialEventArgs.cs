/*
 * Event data carrying a tutorial step number as an unsigned integer, fixed at construction.
 */
namespace Dalnolio.Daldedor.ClientLibrary.Core.Events.EventArgs
{
    using System;

    public class UITutorialEventArgs : EventArgs
    {
        public UITutorialEventArgs(uint step)
        {
            this.Step = step;
        }

        public uint Step { get; private set; }
    }
}
