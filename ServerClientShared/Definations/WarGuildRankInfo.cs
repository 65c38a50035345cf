/*
 * Holds one guild row of a war ranking: id, name, war points, rank and force.
 */
using System;

namespace Dalnolio.Daldedor.ServerClientShared.Definations
{
    public class WarGuildRankInfo
    {
        private Guid _guildId;

        private string _guildName;

        /// <summary>
        /// Long, like WarGuildPointInfo.WarPoint, so a total can be copied between the two without
        /// narrowing.
        /// </summary>
        private long _warPoint;

        /// <summary>
        /// A plain int that nothing here ties to the WarPoint ordering, so whoever fills the row
        /// must keep the rank and the points consistent.
        /// </summary>
        private int _rank;

        private ForceType _forceType;

        /// <summary>
        /// 公会ID
        /// </summary>
        public Guid GuildId
        {
            get { return _guildId; }
            set { _guildId = value; }
        }

        /// <summary>
        /// 公会名称
        /// </summary>
        public string GuildName
        {
            get { return _guildName; }
            set { _guildName = value; }
        }

        /// <summary>
        /// 点数
        /// </summary>
        public long WarPoint
        {
            get { return _warPoint; }
            set { _warPoint = value; }
        }

        /// <summary>
        /// 排名
        /// </summary>
        public int Rank
        {
            get { return _rank; }
            set { _rank = value; }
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
