using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;

namespace Dalnolio.Daldedor.ClientLibrary.Core.Operations
{
    /// <summary>
    /// The server's clock, worked out from the time the server last told and the game time passed
    /// since, and events that run at given server times.
    /// </summary>
    public class ServerTimerOperations : OperationsBase
    {
        private class TimerEvent
        {
            public DateTime NextTime;
            public TimeSpan Period;
            public Action Action;
        }

        private readonly Dictionary<Guid, TimerEvent> _events = new Dictionary<Guid, TimerEvent>();

        private DateTime _serverTime;

        private float _gameTimeAtServerTime;

        internal override void Init()
        {
            base.Init();
            // Until a server tells its time, the device's clock stands for it.
            SetServerTime(DateTime.Now);
        }

        /// <summary>
        /// The server's time as of now.
        /// </summary>
        internal void SetServerTime(DateTime serverTime)
        {
            _serverTime = serverTime;
            _gameTimeAtServerTime = Time.time;
        }

        public DateTime GetCaculatedServerTime()
        {
            return _serverTime.AddSeconds(Time.time - _gameTimeAtServerTime);
        }

        /// <summary>
        /// Runs action once the server time reaches firstTime, then every period after it. Times
        /// already past run once at the next frame and the event goes on from the next time still
        /// ahead; a period of zero or less runs it once only.
        /// </summary>
        public Guid RegisterServerTimerEvent(DateTime firstTime, TimeSpan period, Action action)
        {
            var id = Guid.NewGuid();
            _events.Add(id, new TimerEvent { NextTime = firstTime, Period = period, Action = action });
            return id;
        }

        /// <summary>
        /// An id not registered (or Guid.Empty) is ignored.
        /// </summary>
        public void CancelEvent(Guid id)
        {
            _events.Remove(id);
        }

        void Update()
        {
            var now = GetCaculatedServerTime();
            // An action may register or cancel events, so the due ones are taken first.
            foreach (var pair in _events.Where(x => x.Value.NextTime <= now).ToList())
            {
                var timerEvent = pair.Value;
                if (!_events.ContainsKey(pair.Key))
                    continue;
                if (timerEvent.Period <= TimeSpan.Zero)
                {
                    _events.Remove(pair.Key);
                }
                else
                {
                    var missedPeriods = (now - timerEvent.NextTime).Ticks / timerEvent.Period.Ticks + 1;
                    timerEvent.NextTime = timerEvent.NextTime.AddTicks(missedPeriods * timerEvent.Period.Ticks);
                }
                timerEvent.Action();
            }
        }
    }
}
