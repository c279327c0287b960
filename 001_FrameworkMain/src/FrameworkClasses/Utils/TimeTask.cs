/*
 * Measures elapsed time like a stopwatch and runs countdown or wait periods that expire only when
 * TimeTick is polled. TimeStart, TimeStop and TimeElapsed share dateTimeStart and timeTotal under
 * the Measure flag, while TimeToZero, TimeToWait and Wait set the ToZero or Wait flag together
 * with timeToWait and dateTimeStartWait. Each TimeTick refreshes the measured total and reports
 * progress through the step callback. Once the period is exceeded, it clears the flag, completes
 * any task returned by Wait and fires the time-out callback once. A measurement keeps running
 * while a period is armed.
 */
using System;
using System.Threading.Tasks;
//
using static XUtils.Delegates.DelegatesUniversal;
//
namespace FrameworkClasses.Utils
{
    public class TimeTask
    {
        /// <summary>
        /// Last measured duration: it is refreshed from dateTimeStart whenever Measure is set and
        /// the time is read or ticked, and it stays frozen once TimeStop clears Measure.
        /// </summary>
        protected TimeSpan timeTotal;

        protected DateTime dateTimeStart = DateTime.Now;

        /// <summary>
        /// Start moment of the armed period, used by both ToZero and Wait modes.
        /// </summary>
        protected DateTime dateTimeStartWait;

        protected TimeSpan timeToWait;

        /// <summary>
        /// One-shot callback: TimeOut clears it before invoking it, so it fires at most once per
        /// arming.
        /// </summary>
        protected DelegateUniversalObjectToVoid delegateTimeOut = null;

        /// <summary>
        /// Receives the remaining time in ToZero mode but the elapsed time in Wait mode.
        /// </summary>
        protected DelegateUniversalGenerToVoid<TimeSpan> delegateTimeStep = null;

        protected object delegateTimeOutTag = null;

        /// <summary>
        /// The flags combine bitwise, and Measure runs independently of the period flags.
        /// </summary>
        [Flags]
        public enum EnumTimeState
        {
            None = 0,
            Measure = 0x1,
            ToZero = 0x02,
            Wait = 0x04,
        }

        private EnumTimeState timeState = EnumTimeState.None;

        public TimeTask()
        {
        }
        public DateTime DateTimeStart => dateTimeStart;
        public TimeSpan TimeTotal => timeTotal;
        //
        public bool IsMeasureRun => (timeState & EnumTimeState.Measure) == EnumTimeState.Measure;
        /// <summary>
        /// True while measuring or while a period is armed; after a period expires it turns false
        /// only if measuring has also stopped.
        /// </summary>
        public bool IsTimeRun => timeState != EnumTimeState.None;
        //
        public void TimeClear()
        {
            timeTotal = TimeSpan.FromSeconds(0);
            dateTimeStart = DateTime.Now;
        }
        public void TimeStart()
        {
            TimeClear();
            timeState |= EnumTimeState.Measure;
        }
        public void TimeStop()
        {
            // Reads TimeElapsed while Measure is still set, so the final duration is captured
            // before the flag is cleared.
            timeTotal = TimeElapsed;
            if((timeState & EnumTimeState.Measure) == EnumTimeState.Measure)
            {
                // Subtracting a flag clears it only because the check above guarantees the bit is
                // set; without that check it would alter other bits.
                timeState -= EnumTimeState.Measure;
            }
        }
        public TimeSpan TimeElapsed
        {
            get
            {
                // Uses the same lock as TimeTick and Time, so reads and ticks see consistent
                // state.
                lock (this)
                {
                    if ((timeState & EnumTimeState.Measure) != 0)
                    {
                        timeTotal = DateTime.Now - dateTimeStart;
                    }
                    return timeTotal;
                }
            }
        }
        /// <summary>
        /// Nothing in the class schedules this; the caller must call it repeatedly, and a period
        /// expires only on the first tick after its length is exceeded.
        /// </summary>
        public void TimeTick()
        {
            lock (this)
            {
                if ((timeState & EnumTimeState.Measure) != 0)
                {
                    timeTotal = DateTime.Now - dateTimeStart;
                }
                //
                if ((timeState & EnumTimeState.ToZero) == EnumTimeState.ToZero)
                {
                    TimeSpan timeTick = DateTime.Now- dateTimeStartWait;
                    // The comparison is strict: a 10 s countdown ticked at 3 s reports 7 s left
                    // and expires on a tick after 10 s.
                    if (timeTick > timeToWait)
                    {
                        timeState -= EnumTimeState.ToZero;
                        TimeOut();
                    }
                    else
                    {
                        if (delegateTimeStep != null)
                        {
                            delegateTimeStep(timeToWait - timeTick);
                        }
                    }
                }
                if ((timeState & EnumTimeState.Wait) == EnumTimeState.Wait)
                {
                    TimeSpan timeTick = DateTime.Now - dateTimeStartWait;
                    if (timeTick > timeToWait)
                    {
                        timeState -= EnumTimeState.Wait;
                        if (taskToWait != null)
                        {
                            // TrySetResult tolerates an already completed source, so the task
                            // returned by Wait is released without throwing.
                            taskToWait.TrySetResult(1);
                        }
                        TimeOut();
                    }
                    else
                    {
                        if (delegateTimeStep != null)
                        {
                            // Passes elapsed time, not remaining time: a 5 s wait ticked at 2 s
                            // reports 2 s.
                            delegateTimeStep(timeTick);
                        }
                    }
                }
            }
        }
        // the time-out callback once
        private void TimeOut()
        {
            if (delegateTimeOut != null)
            {
                // The field is cleared before the call, so a callback that rearms through Time on
                // the same thread keeps its new delegate, because the lock is reentrant.
                var delegateTemp = delegateTimeOut;
                delegateTimeOut = null;
                delegateTemp(delegateTimeOutTag);
            }
        }
        //
        public void TimeToZero(TimeSpan timeToAction, 
                                DelegateUniversalGenerToVoid<TimeSpan> 
                                timeStep = null,
                                DelegateUniversalObjectToVoid timeOut = null, 
                                object tag = null)
        {
            Time(EnumTimeState.ToZero, timeToAction, timeStep, timeOut, tag);
        }
        public void TimeToWait(TimeSpan timeToAction,
                                DelegateUniversalGenerToVoid<TimeSpan> 
                                timeStep = null,
                                DelegateUniversalObjectToVoid timeOut = null,
                                object tag = null)
        {
            Time(EnumTimeState.Wait, timeToAction, timeStep, timeOut, tag);
        }
        /// <summary>
        /// Keeps Measure and replaces the other flags with Wait, but it leaves the step and
        /// time-out callbacks as set by an earlier Time call.
        /// </summary>
        public Task Wait(TimeSpan timeToWait)
        {
            timeState = (timeState & EnumTimeState.Measure) | EnumTimeState.Wait;
            this.timeToWait = timeToWait;
            dateTimeStartWait = DateTime.Now;
            taskToWait = new TaskCompletionSource<int>();
            return taskToWait.Task;
        }
        private TaskCompletionSource<int> taskToWait = null;

        protected void Time(
                    EnumTimeState timeStateIn,
                    TimeSpan timeToAction,
                    DelegateUniversalGenerToVoid<TimeSpan> timeStep = null,
                    DelegateUniversalObjectToVoid timeOut = null,
                    object tag = null)
        {
            lock (this)
            {
                // Keeps only the Measure bit and replaces any armed period, so starting a
                // countdown during a wait switches modes rather than running both.
                this.timeState = (this.timeState & EnumTimeState.Measure) | timeStateIn;
                this.timeToWait = timeToAction;
                this.delegateTimeOut = timeOut;
                this.delegateTimeStep = timeStep;
                this.delegateTimeOutTag = tag;
                dateTimeStartWait = DateTime.Now;
            }
        }
    }
}
