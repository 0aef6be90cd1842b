/*
 * Drives the program end to end inside a bench, one test per job. Forms are opened directly or
 * through the program's Main, their handlers are called by name, and dialogs that open along the
 * way are answered by reactions registered on Dialogs. Results are read from what the program
 * leaves behind: files under the card and configuration folders, the registry, the bench's host
 * log and named fields of forms and charts. Acquire sets the shared static test data before the
 * main form is made, and Rows and Number parse the saved files with their ';' fields and comma
 * decimals.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using Charts;
using Microsoft.Win32;
using PriviMex;
using Xunit;

namespace TGAS12.Tests
{
    /// <summary>
    /// One test a job of JOBS.md, through the program's own forms and handlers.
    /// </summary>
    public class JobTests
    {
        /// <summary>
        /// Shown at once, so its load handlers run before a test calls into it.
        /// </summary>
        static DCU MainForm()
        {
            DCU main = new DCU(new Init());
            main.Show();
            return main;
        }

        /// <summary>Zero reading: taken once the probe's frames come in.</summary>
        static Action ZeroTaken(Zero z)
        {
            // null, so nothing is clicked until a Qc reading exists.
            if (Dati.dataRaw.Qc == 0) { return null; }
            return () =>
            {
                Panel.Call(z, "btnOk_Click");
                // If one click does not end the dialog with OK, a second one is made.
                if (z.DialogResult != DialogResult.OK) { Panel.Call(z, "btnOk_Click"); }
            };
        }

        /// <summary>
        /// A test of the device's probe as New_Test leaves it, started with Start and the zero.
        /// </summary>
        internal static DCU Acquire(Dialogs d, string site, string probe = "CP0417", int baud = 9600, int geophone = 0)
        {
            // Dati is static and shared by all tests, so every field the acquisition reads is set
            // here instead of being left from an earlier test.
            Dati.FileInfo.Site = site; Dati.FileInfo.Name = "T1"; Dati.FileInfo.ProbeCode = probe;
            Dati.FileInfo.Hydro = 10; Dati.FileInfo.PreholeDepth = 0;
            Dati.Probe.Name = probe; Dati.Probe.Qc = 200000; Dati.Probe.Fs = 20000; Dati.Probe.U2 = 10000;
            Dati.Probe.Tilt = probe.Contains("N") ? 1000 : 200200; Dati.Probe.Tempe = 900200; Dati.Probe.TempOn = 1;
            Dati.SSett.baudrate = baud; Dati.SSett.Geophone = geophone;
            Dati.FileSett.divchar = ";"; Dati.FileSett.floating = ",";
            // Depth, offset and the eight zero values are reset, so the new test starts at 0 cm.
            Dati.DataElab.Depth = 0; Dati.DepthOffset = 0; Array.Clear(Dati.ZeroV, 0, 8);
            // Registered before Start, which the zero dialog follows.
            d.On<Zero>(ZeroTaken);
            DCU main = MainForm();
            Panel.Call(main, "btnStart_Click");
            return main;
        }

        /// <summary>Stop: three clicks, then the end zero.</summary>
        static void StopTest(DCU main)
        {
            for (int i = 0; i < 3; i++) { Panel.Call(main, "btnClose_Click"); }
        }

        internal static string[][] Rows(string csv)
        {
            // Skips the header rows up to and including the first line starting with Depth;, the
            // column titles, then splits each data row; Saved gives three rows, the first being 1,
            // 1,5, 40 and so on.
            return Panel.Lines(csv).SkipWhile(l => !l.StartsWith("Depth;")).Skip(1).Select(l => l.Split(';')).ToArray();
        }

        internal static double Number(string s)
        {
            // Accepts comma or point decimals: 1,12 gives 1.12.
            return double.Parse(s.Replace(',', '.'), System.Globalization.CultureInfo.InvariantCulture);
        }

        [Fact]
        public void StartReadsTheConfigurationAndOpensTheMainForm()
        {
            using (Bench b = new Bench())
            using (Dialogs d = new Dialogs())
            {
                // With both files gone, Main has to write the defaults asserted below.
                File.Delete(Panel.Config + "Lng.cfg");
                File.Delete(Panel.Config + "Settings.cfg");
                bool opened = false;
                // Closing the main form as soon as it appears lets Main return.
                d.On<DCU>(f => () => { opened = true; f.Close(); });
                Panel.Call(typeof(DCU).Assembly.GetType("PriviMex.Program"), "Main");
                Assert.True(opened);
                Assert.Equal("0", File.ReadAllText(Panel.Config + "Lng.cfg").Trim());
                Assert.Equal("50,500,800,10,10,200,400,10,10,40,False,False,False,False,0", File.ReadAllText(Panel.Config + "Settings.cfg").Trim());
                // Waits up to 5 for the backlight command in the host log, with the whole log as
                // the failure message.
                Assert.True(Panel.Pump(() => b.HostLog.Contains("ndcucfg.exe -c backlight on"), 5), b.HostLog);
            }
        }

        [Fact]
        public void SettingsOkWritesTheFileAndBrightnessCancelLeavesThem()
        {
            using (Bench b = new Bench())
            {
                // The PWM4 DC value is saved here and restored in finally, 70 when it had none, so
                // the brightness outlives the test.
                RegistryKey pwm = Registry.LocalMachine.CreateSubKey("Drivers\\BuiltIn\\NetDCUA9\\PWM4");
                object dc = pwm.GetValue("DC");
                try
                {
                    pwm.SetValue("DC", 99);
                    pwm.Close();
                    b.Settings("50,500,800,10,10,200,400,10,10,40,False,False,False,False,0");
                    // Cancel first, then the same changes with OK
                    foreach (string button in new[] { "btnCanc_Click", "btnOk_Click" })
                    {
                        using (Sett s = new Sett())
                        {
                            s.Show();
                            Assert.Equal(10, Panel.Get<TrackBar>(s, "tbBR").Value);
                            // These land in the first, thirteenth and last fields of the saved
                            // line as 30, True and 2, as the final assertion shows.
                            Panel.Get<NumericUpDown>(s, "numQcAlert").Value = 30;
                            Panel.Get<CheckBox>(s, "cbStandby").Checked = true;
                            Panel.Get<RadioButton>(s, "rb2").Checked = true;
                            // Brightness is applied live: value 4 has already written the single
                            // byte 40 to the PWM4: file before any button is pressed.
                            Panel.Get<TrackBar>(s, "tbBR").Value = 4;
                            Assert.Equal(new byte[] { 40 }, File.ReadAllBytes(Path.Combine(b.Dir, "PWM4:")));
                            Panel.Call(s, button);
                        }
                        // After Cancel neither the settings file nor the registry brightness has
                        // changed.
                        if (button == "btnCanc_Click")
                        {
                            Assert.Equal("50,500,800,10,10,200,400,10,10,40,False,False,False,False,0", File.ReadAllText(Panel.Config + "Settings.cfg").Trim());
                            Assert.Equal(99, Registry.LocalMachine.OpenSubKey("Drivers\\BuiltIn\\NetDCUA9\\PWM4").GetValue("DC"));
                        }
                    }
                    // Only after OK are the new fields saved, DC set to 40 and the registry saved.
                    Assert.Equal("30,500,800,10,10,200,400,10,10,40,False,False,True,False,2", File.ReadAllText(Panel.Config + "Settings.cfg").Trim());
                    Assert.Equal(40, Registry.LocalMachine.OpenSubKey("Drivers\\BuiltIn\\NetDCUA9\\PWM4").GetValue("DC"));
                    Assert.True(Panel.Pump(() => b.HostLog.Contains("ndcucfg.exe -c reg save"), 5), b.HostLog);
                }
                finally
                {
                    pwm = Registry.LocalMachine.CreateSubKey("Drivers\\BuiltIn\\NetDCUA9\\PWM4");
                    pwm.SetValue("DC", dc ?? 70);
                    pwm.Close();
                }
            }
        }

        [Fact]
        public void LanguagePickedIsReadAtTheNextStart()
        {
            using (Bench b = new Bench())
            using (Dialogs d = new Dialogs())
            {
                // pb2 stores language 2 in Lng.cfg at once.
                using (Lang l = new Lang()) { l.Show(); Panel.Call(l, "pb2_Click"); }
                Assert.Equal("2", File.ReadAllText(Panel.Config + "Lng.cfg").Trim());
                string title = null;
                d.On<DCU>(f => () => { title = f.Text; f.Close(); });
                Panel.Call(typeof(DCU).Assembly.GetType("PriviMex.Program"), "Main");
                Assert.Equal(2, Dati.Language);
                // The main title must equal entry 62, counted from 0, of the LangMain resource
                // split into lines without carriage returns.
                Assert.Equal(TGAS12.Properties.Resources.LangMain.Replace("\r", "").Split('\n')[62], title);
            }
        }

        [Fact]
        public void NewTestReadsTheProbeAndWritesTheHeader()
        {
            using (Bench b = new Bench("--name CP0417 --caldate 2026-01-02"))
            using (Dialogs d = new Dialogs())
            {
                // step counts the reactions to New_Test: the first fills in site, name and probe,
                // later ones only wait for the probe.
                string site = b.NewSite(false), date = null;
                int step = 0;
                d.On<New_Test>(n =>
                {
                    // First appearance: a new site is created and selected, the test named T1, and
                    // the cone and probe steps run.
                    if (step++ == 0)
                    {
                        return () =>
                        {
                            Panel.Get<TextBox>(n, "tbSiteNew").Text = site;
                            Panel.Call(n, "btnNewSite_Click");
                            Panel.Get<ListView>(n, "sites").Items.Cast<ListViewItem>().Single(i => i.Text == site).Selected = true;
                            Panel.Call(n, "btnTestN_Click");
                            Panel.Get<TextBox>(n, "tbName").Text = "T1";
                            Panel.Call(n, "btnCone_Click");
                            Panel.Call(n, "btnSelProbe_Click");
                        };
                    }
                    date = Panel.Get<Label>(n, "tbDate").Text;
                    // No click while the probe code still reads ---; then OK starts the test.
                    return Panel.Get<Label>(n, "tbCode").Text == "---" ? null : (Action)(() => Panel.Call(n, "btnOk_Click"));
                }).On<Zero>(ZeroTaken);
                DCU main = MainForm();
                Panel.Call(main, "btnNew_Click");
                // The header is read before the stop, as written at the start.
                string[] head = Panel.Lines(Panel.Card + site + "\\T1.CSV");
                StopTest(main);
                main.Dispose();

                // The date label shows the bench's --caldate in the short date format.
                Assert.Equal(new DateTime(2026, 1, 2).ToShortDateString(), date);
                Assert.Equal(new[] { "Probe Code:;CP0417", "SeisON:;9600", "GeoON:;0", "TempON:;1", "P. Qc:;200000", "P. Temp:;900200" },
                    head.Where(l => l.StartsWith("Probe") || l.Contains("ON:") || l.StartsWith("P. Qc") || l.StartsWith("P. Temp")));
                // Index 20 is the Qc zero row and 24 the column titles, the same layout as Saved.
                Assert.StartsWith("Z. Qc:;20000;", head[20]);
                Assert.Equal("Depth;Qc;Fs;U2;Rf;Temp;Tilt;Speed;Qt;Time", head[24]);
            }
        }

        [Fact]
        public void AcquisitionWritesOneRowPerCentimetreAndShowsTheValues()
        {
            using (Bench b = new Bench("--push 2"))
            using (Dialogs d = new Dialogs())
            {
                // The first field, 1, is the Qc alert limit that numQcAlert changes in the
                // settings test, so the 2 MPa soil turns the live Qc red; the fifth, 12, is the
                // scale CC1 is expected to show.
                b.Settings("1,500,800,10,12,200,400,10,10,40,False,False,False,False,0");
                string csv = Panel.Card + b.NewSite() + "\\T1.CSV";
                DCU main = Acquire(d, Path.GetFileName(Path.GetDirectoryName(csv)));
                // Acquisition runs until 25 cm, waiting at most 20.
                Assert.True(Panel.Pump(() => Dati.DataElab.Depth >= 25, 20));
                Label qc = Panel.Get<Label>(main, "tbLiveQc");
                ChartCptu cc1 = Panel.Get<ChartCptu>(main, "CC1"), cc3 = Panel.Get<ChartCptu>(main, "CC3");
                Color speedBand = Panel.Get<TextBox>(main, "LtbValSpeed").BackColor;
                // Live values are taken before Stop and Dispose, while the form still shows them.
                string live = qc.Text, time = Panel.Get<TextBox>(main, "LtbValTime").Text;
                Color alert = qc.BackColor;
                Panel.Call(main, "Stop");
                main.Dispose();

                string[][] rows = Rows(csv);
                // Depths 1, 2, 3 and on with no gaps or repeats: one row per centimetre.
                Assert.Equal(Enumerable.Range(1, rows.Length), rows.Select(r => int.Parse(r[0])));
                // The soil's top layer: 2 MPa, 60 kPa, 1.1 degrees of tilt, 18 degrees, 2 cm/s
                foreach (string[] r in rows.Where(r => int.Parse(r[0]) > 15 && int.Parse(r[0]) < 25))
                {
                    Assert.InRange(Number(r[1]), 2.0, 2.1);
                    Assert.InRange(Number(r[2]), 59, 63);
                    Assert.InRange(Number(r[5]), 17, 18);
                    Assert.InRange(Number(r[6]), 1.1, 1.2);
                    Assert.InRange(Number(r[7]), 1.9, 2.1);
                }
                Assert.InRange(Number(live), 1.5, 2.5);
                Assert.Equal(Color.Red, alert);
                Assert.Equal(Color.WhiteSmoke, speedBand);
                // The whole acquisition took less than a minute.
                Assert.Matches("^00:00:[0-5][0-9]$", time);
                Assert.Equal(12m, cc1.ScaleX);
                Assert.True(Panel.Get<List<double>>(cc1, "val").Count >= 25);
                // The hydrostatic line of U2 from the water table at 10 cm
                Assert.Equal(new[] { 0, -100000, 0.098 }, Panel.Get<List<double>>(cc3, "sec").Skip(8).Take(3).Select(x => Math.Round(x, 3)));
            }
        }

        [Fact]
        public void StopWritesTheEndZeroIntoTheTest()
        {
            using (Bench b = new Bench("--push 20"))
            using (Dialogs d = new Dialogs())
            {
                string csv = Panel.Card + b.NewSite() + "\\T1.CSV";
                DCU main = Acquire(d, Path.GetFileName(Path.GetDirectoryName(csv)));
                // At 30 cm the end zero is read inside the soil.
                Assert.True(Panel.Pump(() => Dati.DataElab.Depth >= 30, 20));
                StopTest(main);
                // After the stop the test tabs are hidden.
                Assert.False(Panel.Get<TabControl>(main, "tabTestMain").Visible);
                main.Dispose();

                string[] zero = Panel.Lines(csv).Single(l => l.StartsWith("Z. Qc:")).Split(';');
                // Six fields once the end zero is added; the first value stays 20000.
                Assert.Equal(6, zero.Length);
                Assert.Equal("20000", zero[1]);
                // End reading at 30 cm: about 2 MPa, 400 counts over the zero
                Assert.InRange(Number(zero[3]), 20300, 20500);
                Assert.InRange(Number(zero[5]), 1.5, 2.5);
                Assert.True(Rows(csv).Length >= 30);
                // Exactly one message came up during the whole run.
                Assert.Single(d.Messages);
            }
        }

        [Fact]
        public void NoteIsAppendedToTheTestNotes()
        {
            using (Bench b = new Bench())
            {
                Dati.FileInfo.Site = b.NewSite(); Dati.FileInfo.Name = "T1"; Dati.FileSett.divchar = ";";
                // Each note goes through its own Note dialog; the third holds a line break and a
                // ';'.
                foreach (string text in new[] { "clay 0", "clay 1", "sand\r\nwet;soft" })
                {
                    using (Note n = new Note("123"))
                    {
                        n.Show();
                        Panel.Get<TextBox>(n, "tbNote").Text = text;
                        Panel.Call(n, "btnOk_Click");
                    }
                }
                // Each note is one row headed by the constructor's 123; the line break and the
                // separator become spaces, so every row keeps two fields.
                Assert.Equal(new[] { "123;clay 0", "123;clay 1", "123;sand wet soft" }, Panel.Lines(Panel.Card + Dati.FileInfo.Site + "\\T1-NT\\T1-Note.csv"));
            }
        }

        /// <summary>
        /// A saved test: 20 information rows, four zero rows, the column titles and three data rows
        /// at 1 to 3 cm, with ';' fields and comma decimals.
        /// </summary>
        internal const string Saved = "Location:;Here\nDate:;01/02/2026 10:00:00\nPrehole Mode:;auger\nPrehole Depth:;0\n" +
            "Hydrostatic Line:;2\nProbe Code:;CP0417\nGround Level:;5\nLat.:;45\nLon.:;9\nComments:;c -  - \n" +
            "Operator:;Op\nCompanyClient:;ACME\nSeisON:;9600\nGeoON:;0\nTempON:;1\nP. Qc:;200000\nP. Fs:;20000\n" +
            "P. U2:;10000\nP. Tilt:;200200\nP. Temp:;900200\nZ. Qc:;20000;100\nZ. Fs:;15000;750\nZ. U2:;30000;3000\n" +
            "Z. Tilt:;10005;1,12\nDepth;Qc;Fs;U2;Rf;Temp;Tilt;Speed;Qt;Time\n" +
            "1;1,5;40;0;2,6;18;1,12;2;1,5;1\n2;1,6;41;0;2,5;18;1,12;2;1,6;2\n3;1,7;42;1,5;2,4;18;1,12;2;1,7;3\n";

        [Fact]
        public void OpenReadsATestBackAndStartContinuesIt()
        {
            using (Bench b = new Bench("--push 20"))
            using (Dialogs d = new Dialogs())
            {
                string site = b.NewSite(), csv = Panel.Card + site + "\\T7.CSV", other = b.NewSite();
                // T7 goes into one new site; other stays empty.
                File.WriteAllText(csv, Saved);
                bool okOnOtherFolder = true;
                d.On<Open>(o => () =>
                {
                    ListViewItem[] dirs = Panel.Get<ListView>(o, "lvDir").Items.Cast<ListViewItem>().ToArray();
                    dirs.Single(i => i.Text == site).Selected = true;
                    Panel.Get<ListView>(o, "lvFiles").Items[0].Selected = true;
                    // Another folder: its files are listed and OK waits for one of them
                    dirs.Single(i => i.Text == site).Selected = false;
                    dirs.Single(i => i.Text == other).Selected = true;
                    // Selecting the empty folder must leave OK disabled, kept to assert after the
                    // dialog.
                    okOnOtherFolder = Panel.Get<Button>(o, "btnOK").Enabled;
                    dirs.Single(i => i.Text == other).Selected = false;
                    dirs.Single(i => i.Text == site).Selected = true;
                    Panel.Get<ListView>(o, "lvFiles").Items[0].Selected = true;
                    Panel.Get<Button>(o, "btnOK").PerformClick();
                }).On<Zero>(ZeroTaken);
                DCU main = MainForm();
                Panel.Call(main, "btnOpen_Click");
                Assert.False(okOnOtherFolder);
                Assert.Equal("T7", Dati.FileInfo.Name);
                Assert.Equal("Here", Dati.FileInfo.Location);
                // The last row, 3 cm with Time 3, sets the current depth and time stamp, and CC1
                // gets the Qc column 1,5, 1,6, 1,7.
                Assert.Equal(3, Dati.DataElab.Depth);
                Assert.Equal(3, Dati.DataElab.TimeStampLoad);
                Assert.Equal(new[] { 1.5, 1.6, 1.7 }, Panel.Get<List<double>>(Panel.Get<ChartCptu>(main, "CC1"), "val"));
                Assert.True(Panel.Get<Button>(main, "btnStart").Enabled);

                // Start continues the opened file, so new rows follow the 3 cm one.
                Panel.Call(main, "btnStart_Click");
                Assert.True(Panel.Pump(() => Dati.DataElab.Depth >= 25, 20));
                Color speedBand = Panel.Get<TextBox>(main, "LtbValSpeed").BackColor;
                StopTest(main);
                main.Dispose();
                string[][] rows = Rows(csv);
                Assert.Equal(Enumerable.Range(1, rows.Length), rows.Select(r => int.Parse(r[0])));
                // The read-back row at 2 cm is kept as written.
                Assert.Equal("1,6", rows[1][1]);
                // Red band above 2.5 cm/s
                Assert.InRange(Number(rows[10][7]), 19, 22);
                Assert.Equal(Color.Red, speedBand);
            }
        }

        /// <summary>
        /// Runs once per page: 2 with the -DS folder and 3 with -DT.
        /// </summary>
        [Theory]
        [InlineData(2, "-DS")]
        [InlineData(3, "-DT")]
        public void DissipationAndTemperatureTestsAreRecordedAtTheCurrentDepth(int page, string folder)
        {
            using (Bench b = new Bench("--push 20"))
            using (Dialogs d = new Dialogs())
            {
                string site = b.NewSite();
                DCU main = Acquire(d, site);
                Assert.True(Panel.Pump(() => Dati.DataElab.Depth >= 20, 20));
                TabControl tabs = Panel.Get<TabControl>(main, "tabTestMain");
                // Selecting the page starts the test at the current depth, and the Charts page is
                // disabled while it runs.
                tabs.SelectedIndex = page;
                Assert.False(Panel.Get<TabPage>(main, "Charts").Enabled);
                int depth = Dati.DataElab.Depth;
                // With a condition that never holds, Pump runs the message loop for the full 1.5
                // so several readings are written.
                Panel.Pump(() => false, 1.5);
                // DTD is the control of page 2, DTT that of page 3.
                Panel.Get<Button>(Panel.Get<Charts.DT>(main, page == 2 ? "DTD" : "DTT"), "btnStop").PerformClick();
                Assert.Equal(0, tabs.SelectedIndex);
                Assert.True(Panel.Get<TabPage>(main, "Charts").Enabled);
                StopTest(main);
                main.Dispose();

                // Only one file exists in the test's -DS or -DT folder, and its first row is the
                // depth reached.
                string[] l = Panel.Lines(Directory.GetFiles(Panel.Card + site + "\\T1" + folder).Single());
                Assert.Equal("Depth;" + depth, l[0]);
                // More than five lines means readings beyond the two or three header rows.
                Assert.True(l.Length > 5);
                // U2 above the water table is about 0; the probe is at about 17 degrees
                Assert.InRange(Number(l.Last().Split(';')[1]), page == 2 ? -1 : 16, page == 2 ? 1 : 18.5);
            }
        }
            /// <summary>
            /// Largest absolute value of a comma-separated column, the first line being skipped as
            /// a header.
            /// </summary>
            static double Peak(string gFile, int column)
        {
            return Panel.Lines(gFile).Skip(1).Max(l => Math.Abs(Number(l.Split(',')[column].Trim())));
        }

        [Fact]
        public void SeismicShotIsSavedAndStackSumsTheNext()
        {
            using (Bench b = new Bench("--speed 115200 --push 50"))
            using (Dialogs d = new Dialogs())
            {
                b.Settings("50,500,800,10,10,200,400,10,10,40,False,False,False,False,3");
                string site = b.NewSite();
                // The first shot's dialog is answered with btnOk, the second with btnStack, which
                // sums it onto the first.
                string stack = "btnOk";
                d.On<SettS>(s => () => Panel.Get<Button>(s, stack).PerformClick());
                DCU main = Acquire(d, site, baud: 115200);
                Assert.True(Panel.Pump(() => Dati.DataElab.Depth >= 100, 20));
                Panel.Get<TabControl>(main, "tabTestMain").SelectedIndex = 4;
                int depth = Dati.DataElab.Depth;
                Panel.Call(main, "cmdTrig_Click");
                stack = "btnStack";
                Panel.Call(main, "cmdTrig_Click");
                Panel.Call(main, "cmdStop_Click");
                Assert.Equal(0, Panel.Get<TabControl>(main, "tabTestMain").SelectedIndex);
                StopTest(main);
                main.Dispose();

                string sw = Panel.Card + site + "\\T1-SW\\";
                // Shots sit in a folder named by the five-digit depth; ordering by write time puts
                // the first shot first.
                string[] g = Directory.GetFiles(sw + depth.ToString("00000"), "GSL*.txt").OrderBy(f => File.GetLastWriteTime(f)).ToArray();
                Assert.Equal(2, g.Length);
                Assert.Equal(18001, Panel.Lines(g[0]).Length);
                // The first line holds the depth in metres less 50 cm: 120 cm gives 0.700000.
                Assert.StartsWith("VVVVV>>>>>  " + ((depth - 50) / 100.0).ToString("#0.000000") + ", ", Panel.Lines(g[0])[0]);
                // Two equal shots summed, so the stacked peak is about twice the single one.
                Assert.InRange(Peak(g[1], 2) / Peak(g[0], 2), 1.7, 2.3);
                Assert.Equal(4, Directory.GetFiles(sw + "EXP\\RAV\\L").Length);
                Assert.Equal(4, Directory.GetFiles(sw + "EXP\\SPAS\\L").Length);
            }
        }

        [Fact]
        public void SeismicBrowseDrawsAShotRescalesAndKeepsTheWaveSpeeds()
        {
            using (Bench b = new Bench("--type DSC --push 50 --vs 200"))
            using (Dialogs d = new Dialogs())
            {
                string site = b.NewSite();
                d.On<SettS>(s => () => Panel.Get<Button>(s, "btnOk").PerformClick());
                DCU main = Acquire(d, site, geophone: 2);
                Assert.True(Panel.Pump(() => Dati.DataElab.Depth >= 250, 20));
                TabControl tabs = Panel.Get<TabControl>(main, "tabTestMain");
                tabs.SelectedIndex = 4;
                Panel.Call(main, "cmdTrig_Click");
                Panel.Call(main, "cmdStop_Click");
                StopTest(main);

                // Outside acquisition: the page lists the shots and draws the one picked
                Panel.Get<TabPage>(main, "Charts").Enabled = true;
                tabs.Visible = true;
                tabs.SelectedIndex = 4;
                TreeView tree = Panel.Get<TreeView>(main, "tvTests");
                Assert.Equal("T1-SW", tree.Nodes[0].Text);
                // Picking the GSL file under the first depth node fills tbSDepth, whose number
                // padded to five digits is that node's name.
                tree.SelectedNode = tree.Nodes[0].Nodes[0];
                ListView files = Panel.Get<ListView>(main, "lvTests");
                files.Items.Cast<ListViewItem>().Single(i => i.Text.StartsWith("GSL")).Selected = true;
                Assert.Equal(tree.Nodes[0].Nodes[0].Text, int.Parse(Panel.Get<TextBox>(main, "tbSDepth").Text).ToString("00000"));
                double scale = Panel.Get<double>(main, "GDScale");
                Panel.Call(main, "cmdMax_Click");
                // Max enlarges GDScale and Min brings back exactly the earlier value.
                Assert.True(Panel.Get<double>(main, "GDScale") > scale);
                Panel.Call(main, "cmdMin_Click");
                Assert.Equal(scale, Panel.Get<double>(main, "GDScale"));

                Panel.Call(main, "cmdVPVS_Click");
                // The band's ends stop short of crossing: low 0 and high 1, high 500 and low 499
                NumericUpDown low = Panel.Get<NumericUpDown>(main, "nudFreqL"), high = Panel.Get<NumericUpDown>(main, "nudFreqH");
                low.Value = 0; high.Value = 1; high.DownButton();
                high.Value = 500; low.Value = 499; low.UpButton();
                // Only the last pair is asserted: low's up button from 499 leaves it below high's
                // 500.
                Assert.Equal(new[] { 499m, 500m }, new[] { low.Value, high.Value });
                main.Dispose();
                string[] speeds = Panel.Lines(Panel.Card + site + "\\T1-SW\\EXP\\WSpeed.txt");
                Assert.Equal(2, speeds.Length);
                // Two lines, each with a speed as its second-last space-separated field, near the
                // bench's --vs 200.
                foreach (string l in speeds) { Assert.InRange(Number(l.Split(' ').Reverse().Skip(1).First()), 150, 250); }
            }
        }

        [Fact]
        public void FilesExportATestToThePenAndDeleteItWithItsSite()
        {
            using (Bench b = new Bench())
            using (Dialogs d = new Dialogs())
            {
                b.PlugPen();
                string site = b.NewSite(), test = Panel.Card + site + "\\T1";
                File.WriteAllText(test + ".CSV", Saved);
                Directory.CreateDirectory(test + "-DS");
                File.WriteAllText(test + "-DS\\00010-101010.CSV", "Depth;10\n");
                Directory.CreateDirectory(test + "-NT");
                File.WriteAllText(test + "-NT\\T1-Note.csv", "10;clay\n");
                // A test whose companion folder the delete does not find, and a pen that refuses its copy
                string other = b.NewSite();
                File.WriteAllText(Panel.Card + other + "\\t2.csv", Saved);
                Directory.CreateDirectory(Panel.Card + other + "\\t2-DS");
                // A file sits where the other site's folder would go on the pen, so that copy
                // cannot succeed.
                File.WriteAllText(Bench.Pen + other, "");
                using (FileSys f = new FileSys())
                {
                    f.SetRootDir();
                    f.Show();
                    // Called by hand so the plugged pen is seen before the export.
                    Panel.Call(f, "CheckKey_Tick");
                    Panel.Get<ListView>(f, "lvDir").Items.Cast<ListViewItem>().Single(i => i.Text == site).Selected = true;
                    Panel.Get<ListView>(f, "lvFiles").Items[0].Selected = true;
                    Assert.True(Panel.Get<Button>(f, "btnUSB").Enabled);
                    Panel.Call(f, "btnUSB_Click");
                    // The CSV arrives unchanged, and its -DS and -NT folders come with it.
                    Assert.Equal(Saved, File.ReadAllText(Bench.Pen + site + "\\T1.CSV"));
                    Assert.True(File.Exists(Bench.Pen + site + "\\T1-DS\\00010-101010.CSV"));
                    Assert.True(File.Exists(Bench.Pen + site + "\\T1-NT\\T1-Note.csv"));

                    Panel.Call(f, "btnDelete_Click");
                    // Deleting the only test also removes its site folder.
                    Assert.False(Directory.Exists(Panel.Card + site));

                    Button export = Panel.Get<Button>(f, "btnUSB");
                    string label = export.Text;
                    Panel.Call(f, "CheckKey_Tick");
                    Panel.Get<ListView>(f, "lvDir").Items.Cast<ListViewItem>().Single(i => i.Text == other).Selected = true;
                    Panel.Get<ListView>(f, "lvFiles").Items[0].Selected = true;
                    Panel.Call(f, "btnUSB_Click");
                    // A refused copy leaves the button enabled with its label unchanged.
                    Assert.True(export.Enabled);
                    Assert.Equal(label, export.Text);
                    Panel.Call(f, "btnDelete_Click");
                }
                File.Delete(Bench.Pen + other);
                Assert.False(File.Exists(Panel.Card + other + "\\t2.csv"));
                Assert.True(Directory.Exists(Panel.Card + other + "\\t2-DS"));
            }
        }

        [Fact]
        public void CheckShowsTheProbeAndEncoderAndResetsTheTilt()
        {
            using (Bench b = new Bench("--caldate 2026-01-02 --push 2"))
            using (Check c = new Check())
            {
                c.Show();
                Func<string, string> text = n => Panel.Get<Control>(c, n).Text;
                // Polls up to 20 until lbSN, lbCD, lbFV and labDepthVal hold the bench's values,
                // with the four texts as the failure message.
                Assert.True(Panel.Pump(() => text("lbSN") == "CP0417" && text("lbCD") == "01/02/2026" && text("lbFV") == "Rel:1.0.4" && text("labDepthVal").EndsWith(" cm"), 20),
                    text("lbSN") + text("lbCD") + text("lbFV") + text("labDepthVal"));
                Assert.Equal("2 cm/s", text("labSpeedVal"));
                Assert.Equal("010005", text("labTiltVal"));
                // The tilt reset runs with polling shortened to 10 ms, so cmdTR comes back soon
                // and the tilt reads 000000.
                Panel.Call(c, "cmdTR_Click");
                Panel.Get<Timer>(c, "PollingTilt").Interval = 10;
                Assert.True(Panel.Pump(() => Panel.Get<Button>(c, "cmdTR").Enabled, 20));
                Assert.Equal("000000", text("tbTilt"));
                // The tilt sequence leaves the depth count alone, and records read together all count
                Func<int> depth = () => int.Parse(text("labDepthVal").Split(' ')[0]);
                int before = depth();
                Assert.InRange(before, 1, 100);
                System.Threading.Thread.Sleep(1600);
                Assert.True(Panel.Pump(() => depth() != before, 5));
                // After 1.6 s with --push 2 the depth must have moved by 2 to 5 cm.
                Assert.InRange(depth() - before, 2, 5);
                Panel.Call(c, "cmdExit_Click");
            }
        }

        [Fact]
        public void AboutShowsTheReleaseAndTheUpdateReplacesItsFile()
        {
            using (Bench b = new Bench())
            {
                b.PlugPen();
                // About shows the first line of About.cfg in lbSN.
                File.WriteAllText(Panel.Config + "About.cfg", "SN 7\nCal. 2026\nWarranty 2027\n");
                using (About a = new About())
                {
                    a.Show();
                    Assert.Equal("SN 7", Panel.Get<Label>(a, "lbSN").Text);
                    // The release label is the assembly version.
                    Assert.Equal("Rel.: " + typeof(DCU).Assembly.GetName().Version, Panel.Get<Label>(a, "lbRel").Text);
                    File.WriteAllText(Bench.Pen + "Cfgupdate.dat", "SN 8\nCal. 2027\nWarranty 2028\n");
                    // The update copies Cfgupdate.dat from the pen over About.cfg, checked once
                    // the dialog is closed.
                    Panel.Call(a, "PBU_Click");
                }
                Assert.Equal("SN 8", Panel.Lines(Panel.Config + "About.cfg")[0]);
            }
        }

        [Fact]
        public void StampStartsThePrintProgram()
        {
            using (Bench b = new Bench())
            {
                DCU main = MainForm();
                // Only the start of the print program is checked, through the host log.
                Panel.Call(main, "Stamp_Click");
                Assert.True(Panel.Pump(() => b.HostLog.Contains("sm.exe"), 5), b.HostLog);
                main.Dispose();
            }
        }

        [Fact]
        public void StandbyTurnsTheBacklightOffAndTheNextActionOn()
        {
            using (Bench b = new Bench())
            {
                // The thirteenth field True, the one cbStandby sets in the settings test, turns
                // the standby timer on at 30000 ms.
                b.Settings("50,500,800,10,10,200,400,10,10,40,False,False,True,False,0");
                DCU main = MainForm();
                Timer standby = Panel.Get<Timer>(main, "tstanby");
                Assert.Equal(30000, standby.Interval);
                Assert.True(standby.Enabled);
                // Shortened to 100 ms so the backlight goes off within the 5 of waiting.
                standby.Interval = 100;
                Assert.True(Panel.Pump(() => b.HostLog.Contains("backlight off"), 5), b.HostLog);
                Panel.Call(main, "pbBack_Click");
                // The log must then hold exactly two lines ending in backlight on.
                Assert.True(Panel.Pump(() => b.HostLog.Split('\n').Count(l => l.EndsWith("backlight on")) == 2, 5), b.HostLog);
                main.Dispose();
            }
        }
    }
}
