/*
 * Holds a friend request's id, its time, and whether it is still flagged new.
 */
using System;

namespace Dalnolio.Daldedor.ServerClientShared.Definations
{
    [Serializable]
    public class ApplyFriendInfo
    {
        public Guid Id { get; set; }
        public DateTime ApplyTime { get; set; }
        public bool IsNew { get; set; }
    }
}
