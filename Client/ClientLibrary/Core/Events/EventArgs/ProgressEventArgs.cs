/*
 * Event data carrying one float progress value, set once; the code places no range on it.
 */
namespace Dalnolio.Daldedor.ClientLibrary.Core.Events.EventArgs
{
    using System;

    public class ProgressEventArgs : EventArgs
    {
        public ProgressEventArgs(float progress)
        {
            this.Progress = progress;
        }

        public float Progress { get; private set; }
    }
}
