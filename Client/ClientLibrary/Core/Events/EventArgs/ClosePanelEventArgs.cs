/*
 * Event data naming the asset id of a panel being closed, together with its UI parameter, both
 * fixed at construction.
 */
namespace Dalnolio.Daldedor.ClientLibrary.Core.Events.EventArgs
{
    using System;

    using Dalnolio.Daldedor.ClientLibrary.Core.Definations;

    public class ClosePanelEventArgs : EventArgs
    {
        public ClosePanelEventArgs(string assetId, IUIParameter param)
        {
            this.AssetId = assetId;
            this.Param = param;
        }

        public string AssetId { get; private set; }

        public IUIParameter Param { get; private set; }
    }
}
