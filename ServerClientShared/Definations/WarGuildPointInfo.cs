/*
 * Holds one guild's total war points, its rank points and its force, keyed by guild id.
 */
using System;

namespace Dalnolio.Daldedor.ServerClientShared.Definations
{
    [Serializable]
    public class WarGuildPointInfo
    {
        /// <summary>
        /// The backing field is named _id but is exposed as GuildId.
        /// </summary>
        private Guid _id;

        /// <summary>
        /// Both point fields are long, wider than the int points WarriorPointInfo uses for players,
        /// and no link between the two totals is enforced here.
        /// </summary>
        private long _warPoint;

        private long _rankWarPoint;

        private ForceType _forceType;

        /// <summary>
        /// 公会id
        /// </summary>
        public Guid GuildId
        {
            get { return _id; }
            set { _id = value; }
        }

        /// <summary>
        /// 公会总点数
        /// </summary>
        public long WarPoint
        {
            get { return _warPoint; }
            set { _warPoint = value; }
        }

        /// <summary>
        /// 公会排名占点数
        /// </summary>
        public long RankWarPoint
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
