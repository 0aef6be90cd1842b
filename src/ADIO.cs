/*
 * Declares native entry points in DIO.dll. OpenPort returns a handle that the other calls take, to
 * close the port, to raise or lower a numbered pin, and for IntON and IntOFF.
 */
using System;
using System.Runtime.InteropServices;

namespace PriviMex
{
    /// <summary>
    /// Classe di utilizzo della libreria DIO
    /// </summary>
    public static class ADIO
    {
        /// <summary>
        /// With SetLastError=true, callers can read the native error code through
        /// Marshal.GetLastWin32Error after a call fails.
        /// </summary>
        [DllImport("DIO.dll", SetLastError=true)]
        public static extern IntPtr OpenPort(String PortName);
        [DllImport("DIO.dll", SetLastError=true)]
        public static extern void ClosePort(IntPtr Handle);
        [DllImport("DIO.dll", SetLastError=true)]
        public static extern int UpPIN(int PinNumber,IntPtr Handle);
        [DllImport("DIO.dll", SetLastError=true)]
        public static extern int DownPIN(int PinNumber,IntPtr Handle);
        [DllImport("DIO.dll", SetLastError=true)]
        public static extern int IntON(IntPtr Handle, int PinNumber, int Wait);
        [DllImport("DIO.dll", SetLastError=true)]
        public static extern int IntOFF(IntPtr Handle);
    }
}
