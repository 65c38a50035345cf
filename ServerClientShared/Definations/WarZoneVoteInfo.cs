/*
 * Holds the red and the blue vote counts for one zone id.
 */
using System;

namespace Dalnolio.Daldedor.ServerClientShared.Definations
{
    [Serializable]
    public class WarZoneVoteInfo
    {
        private int _zoneId;

        /// <summary>
        /// Both counts are signed ints with no checks, so nothing here stops a count from going
        /// negative or from overflowing past int.MaxValue.
        /// </summary>
        private int _redArmyVoteCount;

        private int _blueArmyVoteCount;

        /// <summary>
        /// 竞技区域
        /// </summary>
        public int ZoneId
        {
            get { return _zoneId; }
            set { _zoneId = value; }
        }

        /// <summary>
        /// 红色阵营票数
        /// </summary>
        public int RedArmyVoteCount
        {
            get { return _redArmyVoteCount; }
            set { _redArmyVoteCount = value; }
        }

        /// <summary>
        /// 蓝色阵营票数
        /// </summary>
        public int BlueArmyVoteCount
        {
            get { return _blueArmyVoteCount; }
            set { _blueArmyVoteCount = value; }
        }
    }
}
