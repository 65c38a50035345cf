/*
 * Checks ServerTimerOperations' scheduling by fixing its server time and advancing engine frames
 * in quarter-second steps. An event first due 2 seconds ahead with a 1-second period has not run
 * by 1.5 s, runs once by 2.5 s and three times by 4.5 s, and never runs after CancelEvent.
 */
using System;
using Dalnolio.Daldedor.ClientLibrary.Core.Operations;
using UnityEngine;
using Xunit;

namespace Dalnolio.Daldedor.Tests.Client
{
    [Collection("OperatorBase")]
    public class ServerTimerOperationsTests
    {
        [Fact]
        public void EventRunsAtItsFirstTimeThenEveryPeriodUntilCancelled()
        {
            var timer = new GameObject("ServerTimer").AddComponent<ServerTimerOperations>();
            timer.Init();
            var start = new DateTime(2015, 6, 1, 12, 0, 0);
            timer.SetServerTime(start);
            var runs = 0;
            var id = timer.RegisterServerTimerEvent(start.AddSeconds(2), TimeSpan.FromSeconds(1), () => runs++);

            RunSeconds(1.5f);
            Assert.Equal(0, runs);
            RunSeconds(1f);
            Assert.Equal(1, runs);
            RunSeconds(2f);
            Assert.Equal(3, runs);

            timer.CancelEvent(id);
            RunSeconds(2f);
            Assert.Equal(3, runs);
            UnityEngine.Object.Destroy(timer.gameObject);
        }

        private static void RunSeconds(float seconds)
        {
            // Runs seconds / 0.25 frames of 0.25 s each; e.g. 1.5 s gives six frames and 1 s gives
            // four.
            for (var i = 0; i < seconds / 0.25f; i++)
                EngineLoop.RunFrame(0.25f);
        }
    }
}
