namespace Dalnolio.Daldedor.ClientLibrary.Core.Events.EventArgs
{
    using System;

    /// <summary>
    /// Carries the tutorial step number.
    /// </summary>
    public class UITutorialEventArgs : EventArgs
    {
        public UITutorialEventArgs(uint num)
        {
            this.Step = num;
        }

        public uint Step { get; private set; }
    }
}
