/*
 * Loads a saved test from a delimited text file into the shared Dati fields and five charts.
 * SetLoadTest must run first: it stores the file name and charts, calls Init on each chart and
 * clears the two other charts. LoadT then reads the header lines in a fixed order, stripping a
 * fixed-length prefix from each. Next it reads four zero values and then streams every data row
 * into the charts. It draws the charts only if the whole file parsed; otherwise it shows an error
 * dialog and returns false.
 */
using System;
using Charts;
using System.IO;

namespace PriviMex
{
    public class LoadTest
    {
        //Chart variables
        ChartCptu CC1, CC2, CC3, CC4, CC5;
        /// <summary>
        /// Holds the parsed columns of the current row; only indexes 0 to 8 are written. Because it
        /// is a field, a row with ten or fewer fields keeps the previous row's values, and those
        /// values are charted again.
        /// </summary>
        double[] sc = new double[11];
        string[] s;

        private delegate void DrawDataCallback();
        private delegate void LoadDataCallback();
        private delegate void ShowWaitCallback(Boolean S);
        private delegate void ShowTabControlCallback();
        //---------------------------------------------------------------------------------
        // TestName
        string TestName;
        string SiteName;
        string filename;
        //---------------------------------------------------------------------------------
        /// <summary>
        /// SetLoadTest
        /// </summary>
        /// <param name="vfilename"></param>
        /// <param name="vCC1"></param>
        /// <param name="vCC2"></param>
        /// <param name="vCC3"></param>
        /// <param name="vCC4"></param>
        /// <param name="vCC5"></param>
        /// <param name="Diss"></param>
        /// <param name="Temp"></param>
        public void SetLoadTest(string vfilename, ChartCptu vCC1, ChartCptu vCC2, ChartCptu vCC3, ChartCptu vCC4, ChartCptu vCC5, Charts.DT Diss, Charts.DT Temp)
        {
            // LoadT uses these five charts and the file name without checks, so this method must
            // be called before LoadT.
            filename = vfilename;
            //Chart
            CC1 = vCC1;
            CC2 = vCC2;
            CC3 = vCC3;
            CC4 = vCC4;
            CC5 = vCC5;
            CC1.Init();
            CC2.Init();
            CC3.Init();
            CC4.Init();
            CC5.Init();
            // Temperature and Dissipation
            Diss.ClearAll();
            Temp.ClearAll();
        }
        /// <summary>
        /// Load test from file
        /// </summary>
        /// <returns></returns>
        public bool LoadT()
        {
            // Passed with pore pressure to the third chart. It stays 0 until a row is deeper than
            // Hydro. Example: depth 150 with Hydro 100 gives (150 - 100) * 0.098 = 4.9. The value
            // is not reset when a later row is shallower.
            double hyds = 0;
            String ges = "";
            StreamReader sr = null;
            try
            {
                // The name must end in ".CSV" (case-sensitive) and contain a backslash, or Substring
                // gets -1 and throws. Example: "\A\Site1\T5.CSV" gives site "Site1" and test "T5".
                TestName = filename.Substring(0, filename.LastIndexOf(".CSV"));
                SiteName = TestName.Substring(0, TestName.LastIndexOf('\\'));
                SiteName = SiteName.Remove(0, SiteName.LastIndexOf('\\') + 1);
                TestName = TestName.Remove(0, TestName.LastIndexOf('\\') +1);
                sr = new StreamReader(filename);
                //
                Dati.FileInfo.Site = SiteName;
                // The separator is chosen by whether the rest of this line contains a semicolon,
                // and only after that choice is its first character dropped.
                Dati.FileInfo.Location = sr.ReadLine().Remove(0, 9);
                //Selezione separatore locazione
                if (Dati.FileInfo.Location.IndexOf(";") == -1)
                {
                    // A comma separator goes with a point decimal and a semicolon separator with a
                    // comma decimal. The data rows below replace commas with points either way.
                    Dati.FileSett.divchar = ",";
                    Dati.FileSett.floating = ".";
                }
                else
                {
                    Dati.FileSett.divchar = ";";
                    Dati.FileSett.floating = ",";
                }
                Dati.FileInfo.Location = Dati.FileInfo.Location.Remove(0, 1);
                // Each header line must appear in exactly this order. A line shorter than its
                // prefix, or a non-integer where Convert.ToInt32 is used, throws and ends in the
                // catch block.
                Dati.FileInfo.Date = sr.ReadLine().Remove(0, 6);
                Dati.FileInfo.Name = TestName;
                Dati.FileInfo.PreholeMode = sr.ReadLine().Remove(0, 14);
                Dati.FileInfo.PreholeDepth = Convert.ToInt32(sr.ReadLine().Remove(0, 15));
                Dati.FileInfo.Hydro = Convert.ToInt32(sr.ReadLine().Remove(0, 18));
                Dati.FileInfo.ProbeCode = sr.ReadLine().Remove(0, 12);
                Dati.FileInfo.GroundLevel = Convert.ToInt32(sr.ReadLine().Remove(0, 14));
                Dati.FileInfo.Lat = sr.ReadLine().Remove(0, 6);
                Dati.FileInfo.Lon = sr.ReadLine().Remove(0, 6);
                Dati.FileInfo.Comments = sr.ReadLine().Remove(0, 10);
                Dati.FileInfo.Operator = sr.ReadLine().Remove(0, 10);
                Dati.FileInfo.CompanyClient = sr.ReadLine().Remove(0, 15);
                Dati.SSett.baudrate = Convert.ToInt32(sr.ReadLine().Remove(0, 8));
                // The line after baudrate is either a GeoON line, with a 7-character prefix, or
                // already the TempOn line, with an 8-character prefix. Only in the GeoON case is
                // another line read for TempOn.
                ges = sr.ReadLine();
                if (ges.Contains("GeoON"))
                {
                    Dati.SSett.Geophone = Convert.ToInt32(ges.Remove(0, 7));
                    Dati.Probe.TempOn = Convert.ToInt32(sr.ReadLine().Remove(0, 8));
                }
                else
                {
                    Dati.SSett.Geophone = 0;
                    Dati.Probe.TempOn = Convert.ToInt32(ges.Remove(0, 8));
                }
                Dati.Probe.Name = Dati.FileInfo.ProbeCode;
                Dati.Probe.Qc = Convert.ToInt32(sr.ReadLine().Remove(0, 7));
                Dati.Probe.Fs = Convert.ToInt32(sr.ReadLine().Remove(0, 7));
                Dati.Probe.U2 = Convert.ToInt32(sr.ReadLine().Remove(0, 7));
                Dati.Probe.Tilt = Convert.ToInt32(sr.ReadLine().Remove(0, 9));
                Dati.Probe.Tempe = Convert.ToInt32(sr.ReadLine().Remove(0, 9));
                // Each zero line is split on the chosen separator and its second field is parsed.
                // A line without a separator throws IndexOutOfRangeException.
                Dati.ZeroV[0] = Convert.ToInt32(sr.ReadLine().Split(Dati.FileSett.divchar.ToCharArray())[1]);
                Dati.ZeroV[1] = Convert.ToInt32(sr.ReadLine().Split(Dati.FileSett.divchar.ToCharArray())[1]);
                Dati.ZeroV[2] = Convert.ToInt32(sr.ReadLine().Split(Dati.FileSett.divchar.ToCharArray())[1]);
                Dati.ZeroV[3] = Convert.ToInt32(sr.ReadLine().Split(Dati.FileSett.divchar.ToCharArray())[1]);

                CC1.SetPrehole(Dati.FileInfo.PreholeDepth);
                CC2.SetPrehole(Dati.FileInfo.PreholeDepth);
                CC3.SetPrehole(Dati.FileInfo.PreholeDepth);
                CC4.SetPrehole(Dati.FileInfo.PreholeDepth);
                CC5.SetPrehole(Dati.FileInfo.PreholeDepth);

                //Intestazione dati
                sr.ReadLine();

                // The column header line was skipped just above, so every line read here is
                // treated as a data row until the end of the stream.
                while( !(sr.EndOfStream))
                {
                    s = sr.ReadLine().Split(Dati.FileSett.divchar.ToCharArray());
                    // A row needs at least ten fields because field 9 holds the integer timestamp.
                    if (s.Length > 9)
                    {
                        //depth
                        sc[0] = Math.Round(Convert.ToDouble(s[0].Replace(",", ".")), 2);
                        //qc
                        sc[1] = Math.Round(Convert.ToDouble(s[1].Replace(",", ".")), 2);
                        //fs
                        sc[2] = Math.Round(Convert.ToDouble(s[2].Replace(",", ".")), 2);
                        //u
                        sc[3] = Math.Round(Convert.ToDouble(s[3].Replace(",", ".")), 2);
                        //Tilt1                       
                        sc[4] = Math.Round(Convert.ToDouble(s[4].Replace(",", ".")), 2);
                        //Tilt2
                        sc[5] = Math.Round(Convert.ToDouble(s[5].Replace(",", ".")), 2);
                        //Tilt
                        sc[6] = Math.Round(Convert.ToDouble(s[6].Replace(",", ".")), 2);
                        //Temp1
                        sc[7] = Math.Round(Convert.ToDouble(s[7].Replace(",", ".")), 2);
                        //Temp2
                        sc[8] = Math.Round(Convert.ToDouble(s[8].Replace(",", ".")), 2);
                        //TimeStamp
                        Dati.DataElab.TimeStampLoad = Convert.ToInt32(s[9]);
                    }
                    
                    //Calcolo hydro
                    if (sc[0] > Dati.FileInfo.Hydro)
                        hyds = ((sc[0] - Dati.FileInfo.Hydro) * 0.098);

                    // Equality is tested separately because the greater-than branch above does not
                    // cover it; it stores this fixed value instead.
                    if (sc[0] == Dati.FileInfo.Hydro)
                       hyds = -100000;

                    // Chart mapping: qc to CC1, fs to CC2, u with hyds to CC3, Tilt1 to CC4 and
                    // the combined tilt (sc[6]) to CC5.
                    CC1.MemValChart(sc[1], 0);
                    CC2.MemValChart(sc[2], 0);
                    CC3.MemValChart(sc[3], hyds);
         
                    CC4.MemValChart(sc[4], 0);
                    CC5.MemValChart(sc[6], 0);
                    
                }
                sr.Close();
            }
            catch(Exception)
            {
                // Any read or parse failure lands here. The file is closed, the charts are not
                // drawn and the caller gets false.
                if (sr != null) { sr.Close(); }
                // The message has one OK button and the warning icon. ShowDialog blocks until the
                // user closes it, and only then is false returned.
                MsgPP msg = new MsgPP();
                msg.setMsg("File Error", "Corrupted file", 1, true);
                msg.ShowDialog();
                return false;
            }

            //Update on graph test depth
            Dati.DataElab.Depth = Convert.ToInt32(sc[0]);
            // Depth is the last row's depth converted by Convert.ToInt32, which rounds half to
            // even, so 12.5 gives 12. DepthOffset copies that value. With no data rows, sc[0]
            // keeps whatever an earlier load left in it.
            Dati.DepthOffset = Dati.DataElab.Depth;


            //Draw Chart - UpdateControl
            CC1.DrawChart();
            CC2.DrawChart();
            CC3.DrawChart();
            CC4.DrawChart();
            CC5.DrawChart();
            // Returns true only after the whole file parsed and all five charts were drawn.
            return true;
        }
    }
}
