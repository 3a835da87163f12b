using System;
using System.Diagnostics;

namespace Brarimex.Utility
{
    public static class OneShotTimer
    {
        /// <summary>
        /// Runs the action once and gives the time it took.
        /// </summary>
        public static long ElapsedMilliseconds(Action action)
        {
            Stopwatch stopwatch = Stopwatch.StartNew();
            action();
            stopwatch.Stop();
            return stopwatch.ElapsedMilliseconds;
        }
    }
}
