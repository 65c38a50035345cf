/*
 * Event data carrying a total file size as a uint, so values above 4,294,967,295 cannot be
 * represented.
 */
namespace Dalnolio.Daldedor.ClientLibrary.Core.Events.EventArgs
{
    using System;

    public class UpdateInfoEventArgs : EventArgs
    {
        public UpdateInfoEventArgs(uint totalFileSize)
        {
            this.TotalFileSize = totalFileSize;
        }

        public uint TotalFileSize { get; private set; }
    }
}
