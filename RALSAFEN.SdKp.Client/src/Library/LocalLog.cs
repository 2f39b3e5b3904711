using System;
using System.IO;

namespace RALSAFEN.SdKp.Client.Library
{
    /// <summary>
    /// Appends one time-stamped line a call to log.txt beside the program.
    /// </summary>
    public static class LocalLog
    {
        private static readonly object _lock = new object();

        /// <summary>
        /// Level 1 is used when no level is given.
        /// </summary>
        public static void Write(string message)
        {
            Write(message, 1);
        }

        public static void Write(string message, int level)
        {
            lock (_lock)
            {
                try
                {
                    // Any failure to write is swallowed, so logging never throws to the caller.
                    // The lock keeps lines from threads in this process from interleaving.
                    File.AppendAllText(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "log.txt"),
                        $"{DateTime.Now:yyyy-MM-dd HH:mm:ss.fff} [{level}] {message}{Environment.NewLine}");
                }
                catch { }
            }
        }
    }
}
