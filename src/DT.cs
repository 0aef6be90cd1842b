/*
 * Exposes SetLocalTime from coredll.dll, which takes a SYSTEMTIME by reference to set the device
 * clock.
 */
using System;
using System.Runtime.InteropServices;

namespace PriviMex
{
    /// <summary>
    /// Classe di utilizzo delle funzioni date/time
    /// </summary>
    public static class DT
    {
        /// <summary>
        /// Eight 16-bit fields in this fixed order match the native SYSTEMTIME layout, so do not
        /// reorder or resize them.
        /// </summary>
        public struct SYSTEMTIME
        {
            public Int16 wYear;
            public Int16 wMonth;
            public Int16 wDayOfWeek;
            public Int16 wDay;
            public Int16 wHour;
            public Int16 wMinute;
            public Int16 wSecond;
            public Int16 wMilliseconds;
        };
        [DllImport("coredll.dll", SetLastError = true)]
        public static extern bool SetLocalTime(ref SYSTEMTIME st);
    }
}
