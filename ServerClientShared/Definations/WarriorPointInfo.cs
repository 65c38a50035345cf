/*
 * Holds a player's total war points, rank points and force, the per-player counterpart of
 * WarGuildPointInfo but with int points in place of long.
 */
using System;

namespace Dalnolio.Daldedor.ServerClientShared.Definations
{
    [Serializable]
    public class WarriorPointInfo
    {
        private Guid _playerId;

        private int _warPoint;

        /// <summary>
        /// Kept apart from WarPoint; no relation between the two, such as one never exceeding the
        /// other, is enforced here, and each is stored as given.
        /// </summary>
        private int _rankWarPoint;

        private ForceType _forceType;

        /// <summary>
        /// 玩家Id
        /// </summary>
        public Guid PlayerId
        {
            get { return _playerId; }
            set { _playerId = value; }
        }

        /// <summary>
        /// 玩家总点数
        /// </summary>
        public int WarPoint
        {
            get { return _warPoint; }
            set { _warPoint = value; }
        }

        /// <summary>
        /// 玩家排名占点数
        /// </summary>
        public int RankWarPoint
        {
            get { return _rankWarPoint; }
            set { _rankWarPoint = value; }
        }

        /// <summary>
        /// 阵营
        /// </summary>
        public ForceType ForceType
        {
            get { return _forceType; }
            set { _forceType = value; }
        }
    }
}
