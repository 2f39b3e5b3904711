/*
 * Declares user32 imports for walking top-level and child windows and for finding out which
 * process owns a window handle.
 */
using System;
using System.Runtime.InteropServices;

namespace MS.Automation.Core
{
    public sealed class User32
    {
        private const int TVGN_CHILD = 4;
        private const int TVM_GETNEXTITEM = 4362;

        [DllImport("user32.dll ", CharSet = CharSet.Unicode)]
        private static extern int SendMessage(IntPtr hWnd, int msg, IntPtr wParam, IntPtr lparam);

        /// <summary>
        /// Calls the match delegate once for each top-level window, and stops early if the delegate
        /// returns false.
        /// </summary>
        [DllImport("user32")]
        public static extern int EnumWindows(EnumWindowsMatch match, int lParam);

        public delegate bool EnumWindowsMatch(IntPtr hWnd, int lParam);

        [DllImport("user32")]
        public static extern int EnumChildWindows(IntPtr hWndParent, EnumChildWindowsMatch match, int lParam);

        public delegate bool EnumChildWindowsMatch(IntPtr hWnd, int lParam);

        /// <summary>
        /// Writes the owning process id into lpdwProcessId; the return value is the id of the
        /// thread that created the window.
        /// </summary>
        [DllImport("user32")]
        public static extern int GetWindowThreadProcessId(IntPtr hwnd, ref int lpdwProcessId);
    }
}
