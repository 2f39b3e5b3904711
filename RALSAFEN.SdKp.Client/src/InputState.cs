/*
 * Reports whether typing is in progress: Freshen stamps the current time, and GetWorkingState
 * checks how recent it is.
 */
using System;

namespace RALSAFEN.SdKp.Client
{
    public class InputState
    {
        public DateTime LastTime;
        public TimeSpan Interval = TimeSpan.FromSeconds(1.0);

        /// <summary>
        /// 是否处于输入状态
        /// </summary>
        public bool GetWorkingState()
        {
            // True while at most Interval (one second by default) has passed; before any Freshen,
            // LastTime is DateTime.MinValue and the result is false.
            return DateTime.Now - LastTime <= Interval;
        }

        /// <summary>
        /// 刷新最后输入时间
        /// </summary>
        public void Freshen()
        {
            LastTime = DateTime.Now;
        }
    }
}
