/*
 * Unix timestamps in seconds or milliseconds, and one-shot delayed callbacks on
 * System.Timers.Timer that ClearTimeOut can cancel before they fire.
 */
using System;
using System.Timers;
using UnityEngine;

namespace SDK.Scripts.Utils
{
	public class Timer
    {
		public delegate void ElaspsedEventHandle();

        public Timer()
		{
           
		}

		/// <returns>The time stamp.</returns>
		public static long GetTimeStamp(bool isMS =false)
        {
			// Measured in UTC from the Unix epoch, independent of the local time zone.
			TimeSpan ts = DateTime.UtcNow - new DateTime(1970, 1, 1, 0, 0, 0, 0);

			long time_stamp;
            if(isMS)
            {
				// Truncated, as Unix time is, so 1.6 s gives 1.
				time_stamp = (long)ts.TotalMilliseconds;
            }
            else
            {
				time_stamp = (long)ts.TotalSeconds;
			}
			return time_stamp;
		}

		/// <summary>
		/// 制定时延的延时调用
		/// </summary>
		/// <param name="cb"></param>
		/// <param name="time">单位 ms</param>
		/// <returns></returns>
		public static System.Timers.Timer SetTimeOut(ElaspsedEventHandle cb, int time)
        {
			System.Timers.Timer timer = new System.Timers.Timer();
			// Fires once; the handler below then closes the timer.
			timer.AutoReset = false;
			timer.Enabled = true;
			timer.Interval = time;
			// Runs on a thread-pool thread, not Unity's main thread, and so does cb.
			timer.Elapsed += (object sender, ElapsedEventArgs e) =>
			{
				if(cb != null)
                {
					cb();
					// Dropping cb stops it running twice if Elapsed is raised again.
					cb = null;
                }
				timer.Close();
			};
			return timer;
		}

		// 关闭定时器
		public static void ClearTimeOut(System.Timers.Timer timer)
        {
	        if(timer != null)
            {
				timer.Stop();
				timer.Close();
            }

		}

    }
}
