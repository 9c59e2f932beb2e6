/*
 * Supplies two clocks: wall-clock Unix seconds taken from the system time, and a millisecond
 * interval measured with Environment.TickCount. MarkTickStart records and returns a start value,
 * which ElapsedMilliseconds later compares against the current tick count.
 */
using System;
using System.Runtime.InteropServices;

namespace PerformanceTiming
{
    class HighResolutionTimer
    {
        public decimal GetUnixTimeSeconds()
        {
            TimeSpan span = (DateTime.UtcNow - new DateTime(1970, 1, 1));
            // Returns 0 rather than a negative number when the clock is set before 1970.
            if (span.TotalSeconds < 0)
            {
                return 0;
            }
            else
            {
                return (decimal)span.TotalSeconds;
            }
        }

        // For Windows
        [DllImport("Kernel32.dll", EntryPoint = "QueryPerformanceCounter")]
        private static extern bool QueryPerformanceCounter(out long lpPerformanceCount);

        [DllImport("Kernel32.dll", EntryPoint = "QueryPerformanceFrequency")]
        private static extern bool QueryPerformanceFrequency(out long lpFrequency);

        void Init()
        {
        }

        int mCurrTicks;

        public int MarkTickStart()
        {
            mCurrTicks = Environment.TickCount;
            return mCurrTicks;
        }

        /// <summary>
        /// Integer subtraction in the default unchecked context handles one wrap of TickCount,
        /// which rolls over about every 24.9 days; for example, a start of int.MaxValue and an end
        /// of int.MinValue gives 1.
        /// </summary>
        public decimal ElapsedMilliseconds(int startTicks)
        {
            int endTicks = Environment.TickCount;
            return endTicks - startTicks;
        }
    }
}
