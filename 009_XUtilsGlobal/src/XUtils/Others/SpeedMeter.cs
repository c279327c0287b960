using System.Collections.Generic;
using System.Diagnostics;
using System.Linq;

namespace XUtils.Others
{
    // Rate of events per second: Count() on each event, every CountMax events a new Speed (and the average of the last AverageValues)
    public class SpeedMeter
    {
        public int CountMax { get; set; } = 100;
        public int AverageValues { get; set; } = 10;
        public double Speed { get; private set; }
        public double SpeedAverage { get; private set; }

        readonly Stopwatch stopwatch = new Stopwatch();
        readonly Queue<double> speeds = new Queue<double>();
        int count = 0;

        // true when a new Speed is ready
        public bool Count()
        {
            if (!stopwatch.IsRunning) { stopwatch.Start(); }
            // The call that reaches CountMax is counted: with 100 events in 2 s, Speed = 100 / 2 =
            // 50.
            if (++count < CountMax) { return false; }

            double seconds = stopwatch.Elapsed.TotalSeconds;
            stopwatch.Restart();
            Speed = seconds > 0 ? count / seconds : 0;
            count = 0;

            speeds.Enqueue(Speed);
            // AverageValues must be at least 1: with 0 the queue ends up empty and Average throws.
            while (speeds.Count > AverageValues) { speeds.Dequeue(); }
            SpeedAverage = speeds.Average();
            return true;
        }
    }
}
