using System;

namespace EInvoice.Util
{
    /// <summary>
    /// Thread-safe snowflake ids: 41 bits of milliseconds since 2020-01-01, 10 bits of worker and 12
    /// bits of sequence within one millisecond.
    /// </summary>
    public static class SnowflakeKeyGen
    {
        private static readonly DateTime Epoch = new DateTime(2020, 1, 1, 0, 0, 0, DateTimeKind.Utc);
        private static readonly long WorkerId = System.Diagnostics.Process.GetCurrentProcess().Id & 0x3FF;
        private static readonly object _lock = new object();
        private static long lastTime = -1;
        private static long sequence = 0;

        public static long Id()
        {
            lock (_lock)
            {
                long time = (long)(DateTime.UtcNow - Epoch).TotalMilliseconds;
                if (time < lastTime)
                {
                    time = lastTime;
                }
                if (time == lastTime)
                {
                    sequence = (sequence + 1) & 0xFFF;
                    if (sequence == 0)
                    {
                        // The sequence ran out within this millisecond, so the next one is used.
                        time = lastTime + 1;
                    }
                }
                else
                {
                    sequence = 0;
                }
                lastTime = time;
                return (time << 22) | (WorkerId << 12) | sequence;
            }
        }
    }
}
