/*
 * Drives TimeTask by calling TimeTick by hand, so each countdown or wait is only checked when a
 * tick runs. A countdown set with TimeToZero, or a wait set with Wait or TimeToWait, must run
 * beside the stopwatch started by TimeStart and leave it running after the timeout. The timings
 * rely on Thread.Sleep being longer than each timeout.
 */
using System;
using System.Threading;
using FrameworkClasses.Utils;
using Xunit;

namespace Tests.FrameworkClasses
{
    public class TimeTaskTests
    {
        [Fact]
        public void CountdownRunsBesideStopwatch()
        {
            TimeTask time = new TimeTask();
            int steps = 0;
            object tagOut = null;

            time.TimeStart();
            // The first callback gets each tick and the second gets the tag once the 50 ms have
            // run out.
            time.TimeToZero(TimeSpan.FromMilliseconds(50), left => steps++, tag => tagOut = tag, "done");
            Assert.True(time.IsMeasureRun);

            // This tick comes well before 50 ms, so the step callback runs once and the end
            // callback has not yet run.
            time.TimeTick();
            Assert.Equal(1, steps);
            Assert.Null(tagOut);

            // After 80 ms, more than the 50 ms timeout, the next tick fires the end callback with
            // "done", while the stopwatch keeps measuring.
            Thread.Sleep(80);
            time.TimeTick();
            Assert.Equal("done", tagOut);
            Assert.True(time.IsMeasureRun);
            Assert.True(time.TimeElapsed >= TimeSpan.FromMilliseconds(80));

            // After TimeStop, TimeElapsed is expected to stay fixed at TimeTotal; the 20 ms sleep
            // would show any drift.
            time.TimeStop();
            Assert.False(time.IsTimeRun);
            TimeSpan total = time.TimeTotal;
            Thread.Sleep(20);
            Assert.Equal(total, time.TimeElapsed);
        }

        [Fact]
        public void WaitKeepsTheStopwatchAndEndsWithItsTimeOut()
        {
            TimeTask time = new TimeTask();
            object tagOut = null;

            time.TimeStart();
            // The returned Task is only checked after a tick that follows the 10 ms timeout.
            System.Threading.Tasks.Task wait = time.Wait(TimeSpan.FromMilliseconds(10));
            Assert.True(time.IsMeasureRun);
            Thread.Sleep(30);
            time.TimeTick();
            Assert.True(wait.IsCompleted);

            // A null step callback is allowed; only the end callback with its tag is checked.
            time.TimeToWait(TimeSpan.FromMilliseconds(10), null, tag => tagOut = tag, "waited");
            Thread.Sleep(30);
            time.TimeTick();
            Assert.Equal("waited", tagOut);
            Assert.True(time.IsMeasureRun);
        }
    }
}
