/*
 * Event data carrying a Texture2D and a cache flag. The flag goes through a private write-only
 * setter, so handlers can read only Picture.
 */
namespace Dalnolio.Daldedor.ClientLibrary.Core.Events.EventArgs
{
    using System;

    using UnityEngine;

    public class UpLoadFileArgs : EventArgs
    {
        private bool _isCache;

        public UpLoadFileArgs(Texture2D pic, bool cache)
        {
            this.Picture = pic;
            this.IsChche = cache;
        }

        public Texture2D Picture { get; private set; }

        private bool IsChche
        {
            set
            {
                this._isCache = value;
            }
        }
    }
}
