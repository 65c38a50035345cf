/*
 * Holds one war opponent's display data: player id, avatar icon id with its upload time, level,
 * name and war points. All six properties are plain pass-throughs over private fields, with no
 * checks or defaults beyond the types' own.
 */
using System;

namespace Dalnolio.Daldedor.ServerClientShared.Definations
{
    public class WarEnemyInfo
    {
        private Guid _playerId;

        private string _avatarIconId;

        /// <summary>
        /// Never initialized here, so it reads as DateTime.MinValue until set; callers comparing
        /// upload times must treat that value as unset.
        /// </summary>
        private DateTime _uploadAvatarTime;

        /// <summary>
        /// A byte, so the level is limited to 0 through 255.
        /// </summary>
        private byte _level;

        private string _name;

        /// <summary>
        /// Signed int, so a negative point total is stored as given.
        /// </summary>
        private int _warPoint;

        /// <summary>
        /// 玩家ID
        /// </summary>
        public Guid PlayerId
        {
            get { return _playerId; }
            set { _playerId = value; }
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
        /// 等级
        /// </summary>
        public byte Level
        {
            get { return _level; }
            set { _level = value; }
        }

        /// <summary>
        /// 名字
        /// </summary>
        public string Name
        {
            get { return _name; }
            set { _name = value; }
        }

        /// <summary>
        /// 点数
        /// </summary>
        public int WarPoint
        {
            get { return _warPoint; }
            set { _warPoint = value; }
        }
    }
}
