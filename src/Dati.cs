/*
 * Keeps the program's shared state in static fields grouped by nested structs, so any code reads
 * and writes the same values by type name without creating instances. Punta writes raw readings
 * from the serial port into dataRaw and reads SSett.baudrate when it opens the port. Program sets
 * Language at startup, and Open uses Language to pick its captions. The remaining groups hold test
 * metadata, probe details, acquisition and file settings, and loose calibration values.
 */
using System;

namespace PriviMex
{
    public static class Dati
    {
        /// <summary>
        /// Punta.RS485_Read fills Qc, Fs, U2, Tilt and Tempe from each received frame, and
        /// Punta.RS485_Close zeroes Qc, Fs, U2 and Tilt.
        /// </summary>
        public struct dataRaw
        {
            public static int Depth;
            public static double Speed;
            public static double Qc;
            public static double Fs;
            public static double U2;
            public static double Tilt;
            public static double Tempe;
        }

        public struct DataElab
        {
            public static int Depth = 0;
            public static double Qc = 0;
            public static double Fs = 0;
            public static double U2 = 0;
            public static double Rf = 0;
            public static double Tempe = 0;
            public static double Tilt = 0;
            public static double Speed = 0;
            public static double Qt = 0;
            public static long TimeStamp = 0;
            /// <summary>
            /// DateTime.Now is taken once, when the type's static fields are initialised, not when
            /// a test starts.
            /// </summary>
            public static DateTime StartTimeStamp = DateTime.Now;
            public static long TimeStampLoad = 0;
        }

        public struct DataElabRT
        {
            public static double Qc;
            public static double Fs;
            public static double U2;
            public static double Rf;
            public static double Qt;
            public static double Tilt;
            public static double Tempe;
        }

        public struct FileInfo
        {
            public static string Site = "";
            public static string Date = "";
            public static string Name = "";
            public static string CompanyClient = "";
            public static string PreholeMode = "";
            public static int PreholeDepth = 0;
            public static int Hydro = 0;
            public static string ProbeCode = "";
            public static int GroundLevel = 0;
            public static string Lat = "";
            public static string Lon = "";
            public static string Location = "";
            public static string Operator = "";
            public static string Comments = "";
        }

        public struct Probe
        {
            public static string Name = "";
            public static string Type = "";
            public static int Qc = 0;
            public static int Fs = 0;
            public static int U2 = 0;
            public static int Tilt = 0;
            public static int Tempe = 0;
            public static int TempOn = 0;
            public static int Day = 0;
            public static int Month = 0;
            public static int Year = 0;
        }

        public struct SSett
        {
            public static int Depth = 100;
            public static string Pol = "Left";
            public static string Type = "S";
            public static int nsamplew = 0;
            public static int sro = 0;
            public static int sd = 0;
            public static int gain = 0;
            /// <summary>
            /// Punta reads this once, in its constructor, so a change only applies to ports created
            /// afterwards.
            /// </summary>
            public static int baudrate = 9600;
            public static double ms2 = 0.011851298217773438;
            public static double mms = 0.00323031;
            /// <summary>
            /// The const is fixed at compile time, while mms starts at the same value and can be
            /// reassigned at runtime.
            /// </summary>
            public const double mmss = 0.00323031;
            public const double mmsp = 0.00146803;
            public static int Geophone = 0;
        }

        public struct FileSett
        {
            /// <summary>
            /// Field separator and decimal mark, kept as strings.
            /// </summary>
            public static string divchar = ",";
            public static string floating = ".";
        }

        public static int Cambioasta = 0;
        /// <summary>
        /// Eight slots, all zero until code assigns them.
        /// </summary>
        public static double[] ZeroV = new double[8];
        public static double[] FactPitchRoll = new double[2];
        public static int DepthOffset = 0;
        public static bool NonStRods = false;
        /// <summary>
        /// Index of the language block: Program.Main sets it from Lng.cfg, and Open.LangLoad
        /// multiplies it by three to find its captions.
        /// </summary>
        public static int Language = 0;
    }
}
