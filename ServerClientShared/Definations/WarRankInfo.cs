using System;

namespace Dalnolio.Daldedor.ServerClientShared.Definations
{
    /// <summary>
    /// One row of the player ranking. Not serializable, so it goes only through mappings that do
    /// not need the attribute.
    /// </summary>
    public class WarRankInfo
    {
        /// <summary>
        /// 玩家ID
        /// </summary>
        private Guid _playerId;

        /// <summary>
        /// 玩家名称
        /// </summary>
        private string _playerName;

        /// <summary>
        /// 头像id
        /// </summary>
        private string _avatarIconId;

        /// <summary>
        /// 上传头像时间
        /// </summary>
        private DateTime _uploadAvatarTime;

        /// <summary>
        /// 等级
        /// </summary>
        private byte _level;

        /// <summary>
        /// 点数
        /// </summary>
        private int _warPoint;

        /// <summary>
        /// 排名
        /// </summary>
        private int _rank;

        /// <summary>
        /// 阵营
        /// </summary>
        private ForceType _forceType;

        /// <summary>
        /// 玩家ID
        /// </summary>
        public Guid PlayerId
        {
            get { return _playerId; }
            set { _playerId = value; }
        }

        /// <summary>
        /// 玩家名字
        /// </summary>
        public string PlayerName
        {
            get { return _playerName; }
            set { _playerName = value; }
        }

        /// <summary>
        /// 头像id
        /// </summary>
        public string AvatarIconId
        {
            get { return _avatarIconId; }
            set { _avatarIconId = value; }
        }

        /// <summary>
        /// 上传头像时间
        /// </summary>
        public DateTime UploadAvatarTime
        {
            get { return _uploadAvatarTime; }
            set { _uploadAvatarTime = value; }
        }

        /// <summary>
        /// 玩家等级
        /// </summary>
        public byte Level
        {
            get { return _level; }
            set { _level = value; }
        }

        /// <summary>
        /// 点数
        /// </summary>
        public int WarPoint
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
