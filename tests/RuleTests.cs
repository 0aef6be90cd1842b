/*
 * Checks the acquisition rules one at a time against the shared static state in Dati. It covers
 * settings parsing, the conversion of raw counts to values, serial record and frame parsing, the
 * new-test dialog checks, corrupted-file detection and two full acquisitions. Serial tests use a
 * python3 pseudo-terminal from Line as the port. Tests that touch files or dialogs wrap themselves
 * in Bench and Dialogs so that files and message boxes stay inside the test.
 */
using System;
using System.Diagnostics;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Threading.Tasks;
using System.Windows.Forms;
using PriviMex;
using Xunit;

namespace TGAS12.Tests
{
    /// <summary>
    /// The rules, branches and error paths the jobs rest on.
    /// </summary>
    public class RuleTests
    {
        [Fact]
        public void SettingsFallBackToTheDefaultsOnAShortLine()
        {
            using (Bench b = new Bench())
            {
                // The settings line holds three fields where the full line has fifteen.
                // GetSettings must reject it rather than index past its end.
                b.Settings("1,2,3");
                Settings s = new Settings();
                s.GetSettings();
                // The properties keep their defaults, and the next line shows that the file is
                // rewritten with the complete default line.
                Assert.Equal(new object[] { 50, 400, false, 0 }, new object[] { s.AlQc, s.AsU2, s.Sby, s.SeismicFF });
                Assert.Equal("50,500,800,10,10,200,400,10,10,40,False,False,False,False,0", File.ReadAllText(Panel.Config + "Settings.cfg").Trim());
            }
        }

        /// <summary>
        /// Puts a probe into Dati with calibrations of 200000, 20000 and 10000 for Qc, Fs and U2.
        /// These divide by 1000 to give 200, 20 and 10 counts per unit. The zero counts are 20000,
        /// 15000 and 30000. The name decides which correction path is used, as the N-probe test
        /// shows.
        /// </summary>
        static void Probe(string name, int tilt)
        {
            Dati.Probe.Name = name; Dati.Probe.Qc = 200000; Dati.Probe.Fs = 20000; Dati.Probe.U2 = 10000;
            Dati.Probe.Tilt = tilt; Dati.Probe.Tempe = 900200; Dati.Probe.TempOn = 1;
            Dati.ZeroV[0] = 20000; Dati.ZeroV[1] = 15000; Dati.ZeroV[2] = 30000;
            // Runs once the tilt calibration and zeros are in place, before any elaboration in the
            // calling test.
            Calcola.calculatePitchRoll();
        }

        [Fact]
        public void RawCountsComeBackAsValues()
        {
            // raw = zero + value x calibration / 1000; tilt X 3 and Y 4 degrees at 10 counts a degree
            Probe("CP0417", 200200);
            // With the zeros and calibrations from Probe, Qc gives (20500 - 20000) / 200 = 2.5, Fs
            // gives 1000 / 20 = 50 and U2 gives 1000 / 10 = 100.
            Dati.dataRaw.Qc = 20000 + 2.5 * 200; Dati.dataRaw.Fs = 15000 + 50 * 20; Dati.dataRaw.U2 = 30000 + 100 * 10;
            Dati.dataRaw.Tilt = 30040; Dati.dataRaw.Tempe = 550;
            Calcola.ElabDataRT();
            Assert.Equal(new[] { 2.5, 50, 100, 2.52, 30.0 }, new[] { Dati.DataElabRT.Qc, Dati.DataElabRT.Fs, Dati.DataElabRT.U2, Dati.DataElabRT.Qt, Dati.DataElabRT.Tempe });
            Assert.Equal(4.99, Math.Round(Dati.DataElabRT.Tilt, 2));
            // Rf is Fs scaled by 0.1 over Qt, not over Qc: 50 × 0.1 / 2.52.
            Assert.Equal(Math.Round(50 * 0.1 / 2.52, 6), Math.Round(Dati.DataElabRT.Rf, 6));

            // Recorded rows: speed above 100 is in hundredths, else cut to one decimal
            Dati.dataRaw.Speed = 300;
            Calcola.ElabData();
            Assert.Equal(3, Dati.DataElab.Speed);
            // 2.07 is not above 100, so it is cut rather than rounded. It gives 2.0, where
            // rounding would give 2.1.
            Dati.dataRaw.Speed = 2.07;
            // A cone reading 100 counts below zero makes Qc negative. The next assertions check
            // that Rf then comes out as 0 and not as a negative ratio.
            Dati.dataRaw.Qc = 20000 - 100;
            Calcola.ElabData();
            Assert.Equal(2.0, Dati.DataElab.Speed);
            Assert.Equal(0, Dati.DataElab.Rf);
        }

        [Fact]
        public void NProbesCorrectTheSleeveWithTheCone()
        {
            // Qc x 5, Fs x 3 less Qc x Tilt / 10000, no tilt
            Probe("CP04N7", 1000);
            // Raw Qc gives 80 / 200 = 0.4, which × 5 = 2. Raw Fs gives 400 / 20 = 20, which × 3 =
            // 60. The correction is 2 × 1000 / 10000 = 0.2, so Fs ends at 59.8.
            Dati.dataRaw.Qc = 20000 + 0.4 * 200; Dati.dataRaw.Fs = 15000 + 20 * 20; Dati.dataRaw.U2 = 30000; Dati.dataRaw.Tilt = 30040;
            Calcola.ElabDataRT();
            Assert.Equal(2, Dati.DataElabRT.Qc, 9);
            Assert.Equal(60 - 0.2, Dati.DataElabRT.Fs, 9);
            // The tilt count is the same as in the standard-probe test, yet an N probe reports no
            // tilt.
            Assert.Equal(0, Dati.DataElabRT.Tilt);
        }

        /// <summary>
        /// A serial line at path that sends the chunks, half a second apart, once it is opened.
        /// </summary>
        static Process Line(string path, params string[] chunks)
        {
            // Opens a pseudo-terminal and sets its slave end raw. It publishes the slave's name as
            // a symlink at the given path and prints a line. It then polls the master until
            // POLLHUP clears, which means the slave has been opened, before writing each chunk.
            // The final sleep keeps the line alive while the test reads.
            string py = "import os,pty,tty,sys,time,select\n" +
                "m,s=pty.openpty();tty.setraw(s);n=os.ttyname(s);os.close(s);os.symlink(n,sys.argv[1]);print(1,flush=True)\n" +
                "p=select.poll();p.register(m,select.POLLIN)\n" +
                "while any(f&select.POLLHUP for _,f in p.poll(0)):time.sleep(0.02)\n" +
                "for c in sys.argv[2:]:time.sleep(0.5);os.write(m,c.encode())\n" +
                "time.sleep(5)";
            Process p = Process.Start(new ProcessStartInfo("python3", "-c \"" + py + "\" " + path + " " + string.Join(" ", chunks.Select(c => "'" + c + "'")))
            { UseShellExecute = false, RedirectStandardOutput = true });
            // Blocks until the script prints, so the symlink exists before the caller opens the
            // port.
            p.StandardOutput.ReadLine();
            return p;
        }

        [Fact]
        public void EncoderCountsSixCharacterRecordsAfterItsMark()
        {
            using (Bench b = new Bench())
            using (Process line = Line(Path.Combine(b.Dir, "COM1"), "a999", "999000020", "00", "0150b", "00x000", "000300"))
            {
                // Clears the probe name and the step counter so that the counts checked below come
                // only from this line's records.
                Dati.Probe.Name = ""; Dati.Cambioasta = 0;
                Encoder e = new Encoder();
                e.RS232_Start();
                // A record that is not a number counts as a step, and reading goes on
                Assert.True(Panel.Pump(() => { Assert.True(Task.Run(() => e.RS232_Read()).Wait(2000)); return Dati.dataRaw.Depth == 4; }, 5));
                Assert.Equal(2, Dati.Cambioasta);
                Assert.Equal(30.0, Dati.dataRaw.Speed);
                e.RS232_Close();
                line.Kill();
            }
        }

        [Fact]
        public void ProbeFramesResynchroniseAfterNoiseAndABadFrame()
        {
            // The frame is a fixed-width layout: the AAA header, five six-digit fields (Qc, Fs,
            // U2, Tilt, Tempe), then a trailer and CR LF.
            string good = "AAA020500015250030000010005000550BBBXXXa000001\r\n";
            string late = good.Replace("020500", "022000");
            using (Bench b = new Bench())
            using (Process line = Line(Path.Combine(b.Dir, "COM3"), "xy" + good, "AAA0212x0" + good.Substring(9), good.Replace("020500", "021000"),
                late.Substring(0, 30), late.Substring(30)))
            {
                Probe("CP0417", 200200);
                Punta p = new Punta();
                p.RS485_Open();
                Assert.True(Panel.Pump(() => { p.RS485_Read(); return Dati.dataRaw.Qc != 0; }, 5));
                Assert.Equal(new[] { 20500.0, 15250, 30000, 10005, 550 }, new[] { Dati.dataRaw.Qc, Dati.dataRaw.Fs, Dati.dataRaw.U2, Dati.dataRaw.Tilt, Dati.dataRaw.Tempe });
                // A good frame also refreshes the real-time values: (20500 - 20000) / 200 = 2.5.
                Assert.Equal(2.5, Dati.DataElabRT.Qc);
                Assert.True(Panel.Pump(() => { p.RS485_Read(); return Dati.dataRaw.Qc == 21000; }, 5));
                // Fs is unchanged because the frame with the bad Qc field is dropped whole, and
                // none of its fields are taken.
                Assert.Equal(15250, Dati.dataRaw.Fs);
                // A frame that arrives in two reads is waited for
                Assert.True(Panel.Pump(() => { p.RS485_Read(); return Dati.dataRaw.Qc == 22000; }, 5));
                p.RS485_Close();
                line.Kill();
            }
        }

        /// <summary>
        /// Opens the new-test dialog for a site by selecting that site in the sites list and
        /// pressing the new-test button, which is the state every dialog check starts from.
        /// </summary>
        static New_Test NewTest(string site)
        {
            New_Test n = new New_Test(new Settings());
            n.Show();
            Panel.Get<ListView>(n, "sites").Items.Cast<ListViewItem>().Single(i => i.Text == site).Selected = true;
            Panel.Call(n, "btnTestN_Click");
            return n;
        }

        [Fact]
        public void NewTestRefusesBadNamesAnExistingTestAndMissingProbeValues()
        {
            using (Bench b = new Bench())
            using (Dialogs d = new Dialogs())
            {
                string site = b.NewSite();
                // An empty T1.CSV is enough to make the name T1 count as an existing test.
                File.WriteAllText(Panel.Card + site + "\\T1.CSV", "");
                using (New_Test n = NewTest(site))
                {
                    var key = new KeyPressEventArgs('-');
                    Panel.Call(n, "tbName_KeyPress", null, key);
                    // Handled is set, so the dash never reaches the name box.
                    Assert.True(key.Handled);
                    TabControl tabs = Panel.Get<TabControl>(n, "tabTest");
                    TextBox name = Panel.Get<TextBox>(n, "tbName");
                    name.Text = "T.2";
                    Panel.Call(n, "btnCone_Click");
                    // A dot in the name is refused by marking the box red, with no message and no
                    // change of tab.
                    Assert.Equal(Color.Red, name.BackColor);
                    name.Text = "T1";
                    Panel.Call(n, "btnCone_Click");
                    Assert.Equal(1, tabs.SelectedIndex);
                    // The duplicate name moves on to tab 1 and shows one message, while a free
                    // name reaches tab 2.
                    Assert.Single(d.Messages);
                    name.Text = "T2";
                    Panel.Call(n, "btnCone_Click");
                    Assert.Equal(2, tabs.SelectedIndex);

                    // No probe values have been read yet, so OK adds a message and leaves the
                    // dialog open.
                    Panel.Call(n, "btnOk_Click");
                    Assert.Equal(2, d.Messages.Count);
                    Assert.NotEqual(DialogResult.OK, n.DialogResult);

                    // No probe port: the reading gives up with its message and the buttons come back
                    Panel.Call(n, "btnSelProbe_Click");
                    Assert.Equal(3, d.Messages.Count);
                    Assert.True(Panel.Get<Button>(n, "btnSelProbe").Enabled && Panel.Get<Button>(n, "btnOk").Enabled);
                }
            }
        }

        [Theory]
        [InlineData(DialogResult.No, 2)]
        [InlineData(DialogResult.Yes, 1)]
        public void NewTestWarnsOfACalibrationOlderThanSixMonths(DialogResult answer, int messages)
        {
            using (Bench b = new Bench())
            using (Dialogs d = new Dialogs { MessageAnswer = answer })
            {
                string site = b.NewSite();
                using (New_Test n = NewTest(site))
                {
                    // Fills every probe label so that the calibration date is the only check left
                    // for OK to fail.
                    foreach (string l in new[] { "tbCode", "tbQc", "tbFs", "tbU2", "tbTilt", "tbTemp" }) { Panel.Get<Label>(n, l).Text = "1"; }
                    Panel.Get<TextBox>(n, "tbName").Text = "T3";
                    // Six months and one day ago is just past the limit, so the warning is shown.
                    Panel.Set(n, "pTime", DateTime.Now.AddMonths(-6).AddDays(-1));
                    Dati.ZeroV[0] = 5;
                    Panel.Call(n, "btnOk_Click");
                    // Yes accepts the old calibration and shows only the warning. No shows one
                    // more message and keeps the dialog open.
                    Assert.Equal(messages, d.Messages.Count);
                    Assert.Equal(answer == DialogResult.Yes, n.DialogResult == DialogResult.OK);
                    if (answer == DialogResult.Yes)
                    {
                        // Accepting the dialog records the site and name, and ZeroV[0], set to 5
                        // above, comes back as 0.
                        Assert.Equal(new object[] { site, "T3", 0.0 }, new object[] { Dati.FileInfo.Site, Dati.FileInfo.Name, Dati.ZeroV[0] });
                    }
                }
            }
        }

        [Theory]
        [InlineData("T9.CSV", "Location:;x\nDate:;y\n")]
        [InlineData("notes.txt", "a note")]
        public void AFileThatIsNotATestIsReportedCorrupted(string file, string text)
        {
            using (Bench b = new Bench())
            using (Dialogs d = new Dialogs())
            {
                string path = Panel.Card + b.NewSite() + "\\" + file;
                File.WriteAllText(path, text);
                // LoadTest needs five CPTU charts and two DT charts even though both files fail
                // before anything is plotted.
                Charts.ChartCptu[] c = Enumerable.Range(0, 5).Select(i => new Charts.ChartCptu()).ToArray();
                LoadTest lt = new LoadTest();
                lt.SetLoadTest(path, c[0], c[1], c[2], c[3], c[4], new Charts.DT(), new Charts.DT());
                Assert.False(lt.LoadT());
                // A CSV with only header-like lines and a file that is not a CSV both give exactly
                // one message and a false result.
                Assert.Equal(new[] { "Corrupted file" }, d.Messages);
            }
        }

        [Fact]
        public void AGeophoneShotThatNoBoxAnswersEndsWithoutData()
        {
            using (Bench b = new Bench("--type SC --push 20 --mute"))
            using (Dialogs d = new Dialogs())
            {
                string site = b.NewSite();
                // The SettS dialog that the acquisition opens is confirmed automatically with its
                // own OK button.
                d.On<SettS>(s => () => Panel.Get<Button>(s, "btnOk").PerformClick());
                DCU main = JobTests.Acquire(d, site, geophone: 1);
                // Waits for depth 10 so that the shot is triggered during a running test.
                Assert.True(Panel.Pump(() => Dati.DataElab.Depth >= 10, 20));
                Panel.Get<TabControl>(main, "tabTestMain").SelectedIndex = 4;
                // The title and the messages are taken right after the trigger, before stopping
                // changes either of them.
                Panel.Call(main, "cmdTrig_Click");
                string title = main.Text;
                string[] shown = d.Messages.ToArray();
                Panel.Call(main, "cmdStop_Click");
                Panel.Call(main, "Stop");
                main.Dispose();

                Assert.Equal(TGAS12.Properties.Resources.LangMain.Replace("\r", "").Split('\n')[29], title);
                Assert.Single(shown);
                // A shot without an answer leaves no T1-SW folder on the card.
                Assert.False(Directory.Exists(Panel.Card + site + "\\T1-SW"));
            }
        }

        [Fact]
        public void NProbeResetEncContinuesTheDepthOutsideTheSpeedBand()
        {
            using (Bench b = new Bench("--name CP04N7 --push 2.4"))
            using (Dialogs d = new Dialogs())
            {
                string site = b.NewSite();
                DCU main = JobTests.Acquire(d, site, "CP04N7");
                // The reset-encoder button is shown for this N probe.
                Assert.True(Panel.Get<Button>(main, "cmdREnc").Visible);
                Assert.True(Panel.Pump(() => Dati.DataElab.Depth >= 14, 20));
                Panel.Call(main, "cmdREnc_Click");
                Assert.True(Panel.Pump(() => Dati.DataElab.Depth >= 20, 20));
                Color speedBand = Panel.Get<TextBox>(main, "LtbValSpeed").BackColor;
                Panel.Call(main, "Stop");
                main.Dispose();

                string[][] rows = JobTests.Rows(Panel.Card + site + "\\T1.CSV");
                // Rows are numbered 1 to n with no gap or repeat, so the reset continued the depth
                // count instead of restarting it.
                Assert.Equal(Enumerable.Range(1, rows.Length), rows.Select(r => int.Parse(r[0])));
                // The cone's 2 MPa of the top layer, through the N probe's coefficients
                Assert.InRange(JobTests.Number(rows[19][1]), 1.9, 2.2);
                // The push rate keeps the speed box orange, and the reset does not stop the test.
                Assert.Equal(Color.Orange, speedBand);
            }
        }
    }
}
