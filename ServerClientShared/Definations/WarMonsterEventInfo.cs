using System;

namespace Dalnolio.Daldedor.ServerClientShared.Definations
{
    /// <summary>
    /// 世界Boss事件信息
    /// </summary>
    [Serializable]
    public class WarMonsterEventInfo
    {
        /// <summary>
        /// 触发者ID
        /// </summary>
        private Guid _trigger;

        /// <summary>
        /// 触发者姓名
        /// </summary>
        private string _triggerName;

        /// <summary>
        /// 触发时间
        /// </summary>
        private DateTime _triggerTime;

        /// <summary>
        /// 事件类型
        /// </summary>
        private WarMonsterEventType _eventType;

        /// <summary>
        /// 事件数据，为xml，由服务器获取使用
        /// </summary>
        private string _data;

        /// <summary>
        /// 触发者ID
        /// </summary>
        public Guid Trigger
        {
            get { return _trigger; }
            set { _trigger = value; }
        }

        /// <summary>
        /// 触发者名称
        /// </summary>
        public string TriggerName
        {
            get { return _triggerName; }
            set { _triggerName = value; }
        }

        /// <summary>
        /// 触发时间
        /// </summary>
        public DateTime TriggerTime
        {
            get { return _triggerTime; }
            set { _triggerTime = value; }
        }

        /// <summary>
        /// 事件类型
        /// </summary>
        public WarMonsterEventType EventType
        {
            get { return _eventType; }
            set { _eventType = value; }
        }

        /// <summary>
        /// 事件数据，为xml，由服务器获取使用
        /// </summary>
        public string Data
        {
            get { return _data; }
            set { _data = value; }
        }
    }
}
