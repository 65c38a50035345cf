/*
 * Records one war event: its type, the triggering force and name, when it happened, and a data
 * string. Each property reads and writes a single field with no checks, so the object is only as
 * consistent as whoever fills it.
 */
using System;

namespace Dalnolio.Daldedor.ServerClientShared.Definations
{
    [Serializable]
    public class WarEventInfo
    {
        /// <summary>
        /// 事件类型
        /// </summary>
        private WarEventType _eventType;

        /// <summary>
        /// 触发阵营
        /// </summary>
        private ForceType _triggerForceType;

        /// <summary>
        /// 触发对象名字
        /// </summary>
        private string _triggerName;

        /// <summary>
        /// 触发时间
        /// </summary>
        private DateTime _triggerTime;

        /// <summary>
        /// 事件数据，为xml，由服务器获取使用
        /// </summary>
        private string _data;

        /// <summary>
        /// 事件类型
        /// </summary>
        public WarEventType EventType
        {
            get { return _eventType; }
            set { _eventType = value; }
        }

        /// <summary>
        /// 触发阵营
        /// </summary>
        public ForceType TriggerForceType
        {
            get { return _triggerForceType; }
            set { _triggerForceType = value; }
        }

        /// <summary>
        /// 触发对象名字
        /// </summary>
        public string TriggerName
        {
            // May be null; nothing here gives it a default.
            get { return _triggerName; }
            set { _triggerName = value; }
        }

        /// <summary>
        /// 触发时间
        /// </summary>
        public DateTime TriggerTime
        {
            // Stored exactly as given, with no conversion between local time and UTC, so every
            // writer and reader must use the same kind of time.
            get { return _triggerTime; }
            set { _triggerTime = value; }
        }

        /// <summary>
        /// 事件数据，为xml，由服务器获取使用
        /// </summary>
        public string Data
        {
            // Nothing here parses or validates the string, so malformed content passes through
            // unnoticed.
            get { return _data; }
            set { _data = value; }
        }
    }
}
