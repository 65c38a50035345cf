/*
 * Carries the player whose details are shown and flags for whether it is the viewer, whether they
 * are online, their blacklist state, and whether to show attack info.
 */
using System;
using Dalnolio.Daldedor.ServerClientShared.Entities;

namespace Dalnolio.Daldedor.ClientLibrary.Core.Definations.UIParameters
{
    public class ViewPlayerDetailParameter : IUIParameter
    {
        /// <summary>
        /// Typed as the shared interface, so any IBasePlayerEntity implementation can be passed.
        /// </summary>
        private IBasePlayerEntity player;
        public IBasePlayerEntity Player
        {
            get { return player; }
            set { player = value; }
        }

        /// <summary>
        /// Defaults to false, so the player is treated as someone else unless a caller sets it.
        /// </summary>
        private bool isSelf;
        public bool IsSelf
        {
            get { return isSelf; }
            set { isSelf = value; }
        }

        private bool isOnline;
        public bool IsOnline
        {
            get { return isOnline; }
            set { isOnline = value; }
        }

        //所要用的下面两个参数，属于玩家详情，按钮为加黑名单或者解除黑名单
        private bool inBlackList;
        /// <summary>
        /// Each value swaps which blacklist button appears.
        /// </summary>
        public bool IsInBlackList
        {
            get { return inBlackList; }
            set { inBlackList = value; }
        }

        private Action<Guid> mButtonAction;
        public Action<Guid> ButtonAction
        {
            get { return mButtonAction; }
        }

        /// <summary>
        /// Defaults to false unless a caller enables it.
        /// </summary>
        private bool bViewAttackInfo;
        public bool IsViewAttackInfo
        {
            get { return bViewAttackInfo; }
            set { bViewAttackInfo = value; }
        }
    }
}
