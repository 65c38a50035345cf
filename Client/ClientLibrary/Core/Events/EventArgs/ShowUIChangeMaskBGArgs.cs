/*
 * Event data telling a panel which mask background to show, chosen from the BackGroundType values
 * Normal or CountryWar.
 */
namespace Dalnolio.Daldedor.ClientLibrary.Core.Events.EventArgs
{
    using System;

    /// <summary>
    /// 控制某些界面Mask背景颜色
    /// </summary>
    public class ShowUIChangeMaskBGArgs : EventArgs
    {
        /// <summary>
        /// Explicit values keep the numeric codes fixed even if members are reordered.
        /// </summary>
        public enum BackGroundType
        {
            Normal = 0,
            CountryWar = 1
        }
      
        public ShowUIChangeMaskBGArgs(BackGroundType type)
        {
            this.AlphaBgType = type;
        }

        public BackGroundType AlphaBgType { get; private set; }
    }
}
