using System.Windows.Forms;
using System.Runtime.InteropServices;

namespace WindowsMobile
{
    #region HighResolutionTimer
    /// <summary>
    /// Provides 100n nanosecond calculations of tick
    /// counter events.
    /// </summary>
    public class HighResolutionTimer
    {
        long start;
        long stop;
        long frequency;

        /// <summary>
        /// The QueryPerformanceCounter function retrieves the current value of the
        /// high-resolution performance counter that is maintained by the operating
        /// system or hardware.
        /// </summary>
        /// <param name="performanceCount"></param>
        /// <returns>the function returns true</returns>		
        [DllImport("KERNEL32.dll", CharSet = CharSet.Auto)]
        private static extern bool QueryPerformanceCounter([In, Out]ref long performanceCount);
        
        /// <summary>
        /// The QueryPerformanceFrequency function retrieves the frequency of the
        /// high-resolution performance counter that is maintained by the operating
        /// system or hardware.
        /// </summary>
        /// <param name="frequency">if the installed hardware supports a
        /// high-resolution performance counter, the value returned in 
        /// performance count</param>
        /// <returns>the function returns true</returns>
        [DllImport("KERNEL32.dll", CharSet = CharSet.Auto)]
        private static extern bool QueryPerformanceFrequency([In, Out] ref long frequency);

        /// <summary>
        /// Reads the counter frequency once; every tick difference is divided by it to get seconds,
        /// so it must be set before ElapsedTime is used.
        /// </summary>
        public HighResolutionTimer()
        {
            QueryPerformanceFrequency(ref frequency);
        }

        #region Properties
        public long StartTime
        {
            get { return start; }
        }

        public long StopTime
        {
            get { return stop; }
        }

        public long Frequency
        {
            get { return frequency; }
        }

        /// <summary>
        /// returns current reading of the high-resolution performance counter
        /// </summary>
        public long Now
        {
            // Gives a fresh counter reading on every get, without touching the stored start or
            // stop.
            get { long performanceCount = 0; QueryPerformanceCounter(ref performanceCount); return performanceCount; }
        }

        /// <summary>
        /// returns elapsed number of seconds between start and stop times
        /// </summary>
        public float ElapsedTime
        {
            // Ticks are turned into seconds by dividing by the frequency. With 30,000,000 ticks at
            // a frequency of 10,000,000 per second, the result is 3.0 seconds. If Stop was never
            // called, stop stays 0 and the result is negative.
            get { float elapsedTime = (float)(stop - start) / (float)this.frequency; return elapsedTime; }
        }
        #endregion

        /// <summary>
        /// method to record the start time of the high-resolution timer
        /// </summary>
        public void Start()
        {
            // Overwrites the previous start, so calling Start again restarts the measurement.
            QueryPerformanceCounter(ref start);
        }

        /// <summary>
        /// method to record the stop time of the high-resolution timer
        /// </summary>
        public void Stop()
        {
            QueryPerformanceCounter(ref stop);
        }
    }
    #endregion
}
