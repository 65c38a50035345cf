/*
 * Collects per-player change flags and counters: new mail and friend request counts, kick-off
 * state, experience, money and VIP level deltas, item counts by string key, and island-related id
 * lists. It is a plain data bag; the private constructor forces creation through CreateForNet,
 * which gives every collection an empty instance.
 */
using System;
using System.Collections.Generic;


namespace Dalnolio.Daldedor.ServerClientShared.Entities.Entity
{
    public class StatusEntity : IStatusEntity
    {
        #region record flags

        private StatusEntity()
        {
            ItemWithCount = new Dictionary<string, int>();
            NotExchangedOrders = new List<string>();
            ChangeGlobalIslands = new List<Guid>();
            GetBackIslandDaldedorIds = new List<Guid>();
        }

        public bool GenerateRoomChange { get; set; }

        public bool NewDaldedorFromGenerateRoom { get; set; }

        public uint NewIndividualMailCount { get; set; }

        public uint NewFriendRequestCount { get; set; }

        public bool IsKickOff { get; set; }

        public List<string> NotExchangedOrders { get; set; }

        public Dictionary<string, int> ItemWithCount { get; set; }

        public uint PlayerAddExp { get; set; }

        /// <summary>
        /// Signed deltas, so each can decrease: real money as int, game money below as long, VIP
        /// level as short.
        /// </summary>
        public int ChangePlayerRealMoney { get; set; }

        public long ChangePlayerGameMoney { get; set; }

        public short VipLevelChange { get; set; }

        #endregion


        public List<Guid> ChangeGlobalIslands { get; set; }

        public bool GlobalIslandRed { get; set; }

        public List<Guid> GetBackIslandDaldedorIds { get; set; }

        #region 创建实例

        public static StatusEntity CreateForNet()
        {
            return new StatusEntity();
        }

        #endregion
    }
}
