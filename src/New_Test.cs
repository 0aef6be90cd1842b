/*
 * Runs a three-tab dialog that collects the data for a new test. The project tab picks or creates
 * a site folder under \Storage Card, the test tab collects the test details, and the probe tab
 * reads the probe's identity and readings over the RS485 serial port. The tabs change only through
 * buttons that set tabtestIndex before selecting a tab, because tabTest_SelectedIndexChanged
 * forces any other selection back to that index. btnSelProbe_Click opens the port at one of two
 * speeds and starts TProbe, whose ticks parse tagged records into Dati.Probe until all ten record
 * counters are non-zero or the idle count runs out. btnOk_Click then checks the readings and the
 * calibration age, copies the form into Dati.FileInfo, clears Dati.ZeroV and closes the dialog
 * with OK.
 */
using System;
using System.IO;
using System.Windows.Forms;
using System.IO.Ports;
using System.Globalization;

namespace PriviMex
{
    public class New_Test : Form
    {
        /// <summary>
        /// The only tab index tabTest may show. Each navigation button sets it before changing
        /// SelectedIndex, so a direct tap on a tab header is undone.
        /// </summary>
        private int tabtestIndex = 0;
        /// <summary>
        /// Counts timer ticks since the last recognised record. TProbe_Tick gives up when it passes
        /// 25, which is about 12.5 s at the 500 ms interval.
        /// </summary>
        private int newconedetect = 0;
        /// <summary>
        /// Counts parsed frames since the last "j" record or the last pass through the seismic
        /// fallback block in TProbe_Tick.
        /// </summary>
        private int noJ = 0;
        private string[] langStr;
        /// <summary>
        /// Message lines in blocks of 17 per language, with "|" turned into line breaks by
        /// LangLoad.
        /// </summary>
        private string[] langStrMsg;
        /// <summary>
        /// Status words in pairs per language. Entry 0 is shown where the code clears a flag
        /// (TempOn or Geophone 0), and entry 1 where it reports something present.
        /// </summary>
        private string[] langStrChk;

        public New_Test(Settings settcsv)
        {
            // LangLoad must come after InitializeComponent because it writes the Text of controls
            // created there.
            InitializeComponent();

            LangLoad(Dati.Language);

            dateTP.Format = DateTimePickerFormat.Custom;
            dateTP.CustomFormat = "d,MMM, yyyy ";

            // Fills the site list before the dialog is first shown.
            SetRootDir();

            //LOAD SETTING
            if (settcsv.USAuk)
            {
                // When settcsv.USAuk is true, the shared file settings use a comma between fields
                // and a dot for decimals. Otherwise they use a semicolon and a comma.
                Dati.FileSett.divchar = ",";
                Dati.FileSett.floating = ".";
            }
            else
            {
                Dati.FileSett.divchar = ";";
                Dati.FileSett.floating = ",";
            }
        }
        //LANGUAGE LOAD
        private void LangLoad(int Lang)
        {
            // Removes "\r" before splitting on "\n", so files with either Windows or Unix line
            // endings give the same line indices.
            langStr = TGAS12.Properties.Resources.LangNewTest.Replace("\r", "").Split('\n');

            this.Text = langStr[Lang * 32 + 00];
            tabProject.Text = langStr[Lang * 32 + 01];
            lbSN.Text = langStr[Lang * 32 + 02];
            btnNewSite.Text = langStr[Lang * 32 + 03];
            btnDelSite.Text = langStr[Lang * 32 + 04];
            lbOLN.Text = langStr[Lang * 32 + 05];
            btnCancel.Text = langStr[Lang * 32 + 06];
            btnTestN.Text = langStr[Lang * 32 + 07];
            tabTestInfo.Text = langStr[Lang * 32 + 08];
            lbT1.Text = langStr[Lang * 32 + 09];
            lbT2.Text = langStr[Lang * 32 + 10];
            lbT3.Text = langStr[Lang * 32 + 11];
            lbT4.Text = langStr[Lang * 32 + 12];
            lbT5.Text = langStr[Lang * 32 + 13];
            lbT6.Text = langStr[Lang * 32 + 14];
            lbT7.Text = langStr[Lang * 32 + 15];
            lbT8.Text = langStr[Lang * 32 + 16];
            lbT9.Text = langStr[Lang * 32 + 17];
            lbT10.Text = langStr[Lang * 32 + 18];
            lbT11.Text = langStr[Lang * 32 + 19];
            lbT12.Text = langStr[Lang * 32 + 20];
            lbasterix.Text = langStr[Lang * 32 + 21];
            btnSite.Text = langStr[Lang * 32 + 22];
            btnCone.Text = langStr[Lang * 32 + 23];
            tabProbe.Text = langStr[Lang * 32 + 24];
            btnSelProbe.Text = langStr[Lang * 32 + 25];
            // Entry 26 is skipped here. btnSelProbe_Click shows it as the button text while a
            // probe read is in progress.
            lbSeis.Text = langStr[Lang * 32 + 27];
            lbTempe.Text = langStr[Lang * 32 + 28];
            lbDate.Text = langStr[Lang * 32 + 29];
            btnTest.Text = langStr[Lang * 32 + 30];
            btnOk.Text = langStr[Lang * 32 + 31];

            langStrMsg = TGAS12.Properties.Resources.LangNewTestMsg.Replace("\r", "").Split('\n');
            langStrChk = TGAS12.Properties.Resources.LangNewTestChk.Replace("\r", "").Split('\n');
            for (int i = 0; i < langStrMsg.Length; i++)
            {
                // Lets one resource line hold a multi-line message. For example, "A|B" becomes two
                // lines in the MsgPP box.
                langStrMsg[i] = langStrMsg[i].Replace("|", "\r\n");
            }
        }
        //
        private void New_Test_Closed(object sender, EventArgs e)
        {
            // Releases the port when the dialog closes, so a later New_Test can open it again.
            if (RS485.IsOpen){RS485.Close();}
        }
        //
        private void btnOk_Click(object sender, EventArgs e)
        {
             // Set by any failed check below. When set, it blocks the upload and shows one
             // combined message.
             bool blank = false;
             // Prepare to exit
             if (RS485.IsOpen){RS485.Close();do{}while(RS485.IsOpen);}
             //Check text box compilation
             if (tbCode.Text.Length == 0){blank = true;}
             // The reading labels start as "0" from InitializeComponent and change only when
             // TProbe_Tick finishes a full read. A "0" here means no complete probe read has
             // happened.
             if (tbQc.Text.CompareTo("0") == 0){ blank = true; }
             if (tbFs.Text.CompareTo("0") == 0) { blank = true; }
             if (tbU2.Text.CompareTo("0") == 0){ blank = true; }
             if (tbTilt.Text.CompareTo("0") == 0){ blank = true; }
             if (tbTemp.Text.CompareTo("0") == 0){ blank = true; }

             // pTime stays at the form's creation time until a probe date is read, so this only
             // prompts for a read calibration date. For example, a calibration date of 10 Jan plus
             // 6 months is 10 Jul, and any later "now" shows the prompt. Answering No counts as a
             // failed check.
             if (pTime.AddMonths(6) < DateTime.Now)
             {
                 MsgPP msgpp1 = new MsgPP();
                 msgpp1.setMsg(langStrMsg[Dati.Language * 17 + 00],
                          langStrMsg[Dati.Language * 17 + 01], 2, true);
                 if (msgpp1.ShowDialog() == DialogResult.No) { blank = true; } 
             }
             
           
             if (blank)
             {
                 MsgPP msgpp = new MsgPP();
                 msgpp.setMsg(langStrMsg[Dati.Language * 17 + 02],
                              langStrMsg[Dati.Language * 17 + 03], 1, true);
                 msgpp.ShowDialog();
                 return;
             }
             //Upload data
             Dati.FileInfo.Site = sites.Items[sites.SelectedIndices[0]].Text;
             // Stores the date with the invariant culture, so the text does not depend on the
             // device's regional settings.
             Dati.FileInfo.Date = Convert.ToString(dateTP.Value, CultureInfo.InvariantCulture);
             Dati.FileInfo.Name = tbName.Text;
             Dati.FileInfo.CompanyClient = tbCliCom.Text;
             Dati.FileInfo.PreholeMode =tbPreMod.Text;
             Dati.FileInfo.PreholeDepth =(int)udPrehole.Value;
             Dati.FileInfo.Hydro = (int)udHydro.Value;
             Dati.FileInfo.ProbeCode = tbCode.Text;
             Dati.FileInfo.GroundLevel = (int)udGround.Value;
             Dati.FileInfo.Lat = tbLat.Text;
             Dati.FileInfo.Lon = tbLon.Text;
             Dati.FileInfo.Location = tbLoc.Text;
             Dati.FileInfo.Operator = tbOp.Text;
             // Folds the free notes and the two diameter fields into one string, joined by " - ".
             // For example, "soft" with "36" and "44" gives "soft - 36 - 44".
             Dati.FileInfo.Comments = tbComm.Text + " - " + tbDiaCone.Text + " - " + tbDiaSleeve.Text;
             
             // All eight entries of Dati.ZeroV start at zero for the new test.
             Dati.ZeroV[0] = 0.0d;
             Dati.ZeroV[1] = 0.0d;
             Dati.ZeroV[2] = 0.0d;
             Dati.ZeroV[3] = 0.0d;
             Dati.ZeroV[4] = 0.0d;
             Dati.ZeroV[5] = 0.0d;
             Dati.ZeroV[6] = 0.0d;
             Dati.ZeroV[7] = 0.0d;
             // Setting DialogResult on a modal form closes it and returns OK to the caller.
             DialogResult = DialogResult.OK;
        }
        //
        private void btnSelProbe_Click(object sender, EventArgs e)
        {
            string probe_test = "";
            // Disables the three buttons so the user cannot start a second read or leave the tab
            // while the port is being probed. DoEvents repaints them and the "reading" caption
            // first.
            btnSelProbe.Enabled = false;
            btnOk.Enabled = false;
            btnTest.Enabled = false;
            btnSelProbe.Text = langStr[Dati.Language * 32 + 26];
            Application.DoEvents();
            // The port may still be open from an earlier read, and BaudRate is changed only while
            // it is closed.
            if (RS485.IsOpen) { RS485.Close(); }
           //INIT
            for (int i = 0; i < 10; i++) { recordCount[i] = 0; }
            newconedetect = 0;
            noJ = 0;
            RS485.BaudRate = 9600;
            // The probe speed is found by trial: one line within the 2000 ms ReadTimeout at 9600,
            // else at 115200. A timeout, or a port that cannot be opened, leaves probe_test empty.
            try{RS485.Open(); probe_test = RS485.ReadLine();}
            catch (TimeoutException) {} 
            catch (IOException) {}
            catch (UnauthorizedAccessException) {}
            //  
            if (probe_test.Length == 0)
            {
                if (RS485.IsOpen) { RS485.Close(); }
                RS485.BaudRate = 115200;
                try { RS485.Open(); probe_test = RS485.ReadLine(); }
                catch (TimeoutException) { }
                catch (IOException) { }
                catch (UnauthorizedAccessException) { }
                //
                if (probe_test.Length == 0)
                {
                    if (RS485.IsOpen) {RS485.Close();}
                    MsgPP msgpp = new MsgPP();
                    msgpp.setMsg(langStrMsg[Dati.Language * 17 + 4],
                                langStrMsg[Dati.Language * 17 + 5], 1, true);
                    msgpp.ShowDialog();
                    btnSelProbe.Enabled = true;
                    btnOk.Enabled = true;
                    btnTest.Enabled = true;
                    btnSelProbe.Text = langStr[Dati.Language * 32 + 25];
                    return;
                }
                else //115200 - no temp
                {
                    // At 115200 the seismic label is set to entry 1 followed by " S3X". Through
                    // the condition in TProbe_Tick, that text then stays in place and counts as
                    // the "j" record on every frame.
                    Dati.Probe.TempOn = 0;
                    Dati.SSett.baudrate = 115200;
                    Dati.SSett.Geophone = 0;
                    tbSeismic.Text = langStrChk[Dati.Language * 2 + 1] + " S3X"; 
                    // Starting TProbe hands the open port to TProbe_Tick. The buttons stay
                    // disabled until that method finishes or gives up.
                    TProbe.Enabled = true;
                }
            }
            else //9600 - no temp 
            {
                Dati.Probe.TempOn = 0;
                Dati.SSett.baudrate = 9600;
                Dati.SSett.Geophone = 0;
                // At 9600 the seismic state stays "---" until a "j" record names the type or the
                // 30-frame fallback in TProbe_Tick sets it to entry 0.
                tbSeismic.Text = "---";
                TProbe.Enabled = true;
            }
        }
        //
        private void btnTest_Click(object sender, EventArgs e)
        {
            tabtestIndex = 1;
            tabTest.SelectedIndex = 1;
        }
        //
        private void tabTest_SelectedIndexChanged(object sender, EventArgs e)
        {
             // Undoes any tab change not requested through tabtestIndex. The assignment raises
             // this event again, but the second time the indices match.
             if (tabTest.SelectedIndex != tabtestIndex) {tabTest.SelectedIndex = tabtestIndex;}
        }
        //
        private int[] recordCount = new int[10];
        /// <summary>
        /// Holds serial text across ticks until more than 53 characters have arrived.
        /// </summary>
        string receiveBuffer = "";
        //
        private void TProbe_Tick(object sender, EventArgs e)
        {
            if (RS485.IsOpen)
            {
                // Each tick appends whatever has arrived since the last tick, without waiting, so
                // a tick never blocks the UI thread.
                receiveBuffer += RS485.ReadExisting();
                newconedetect += 1;
                // One record is parsed per tick at most, because receiveBuffer is emptied after
                // the two slices or in the catch.
                while (receiveBuffer.Length > 53)
                {
                    try
                    {
                        // The record is the 7 characters after the first "XXX": one tag character
                        // and a 6-character value. For example, "XXXb001234" gives tag "b" and
                        // value "001234".
                        String data = receiveBuffer.Substring(receiveBuffer.IndexOf("XXX") + 3, 7);
                        // The temperature field is the 9 characters starting 27 characters after
                        // the first "AAA".
                        String temp = receiveBuffer.Substring(receiveBuffer.IndexOf("AAA") + 27, 9);
                        // Clears the buffer once both slices are taken, so the next record is cut
                        // from fresh data rather than from leftover text.
                        receiveBuffer = "";
                        //
                        String tag = data.Substring(0, 1);
                        //
                        if (temp.Equals("000000BBB", StringComparison.Ordinal))
                        { tbTempe.Text = langStrChk[Dati.Language * 2 + 0]; Dati.Probe.TempOn = 0; }
                        else
                        { tbTempe.Text = langStrChk[Dati.Language * 2 + 1]; Dati.Probe.TempOn = 1; }
                        //
                        if (noJ > 30 && tbSeismic.Text.Contains("---") ||
                            tbSeismic.Text.Contains(langStrChk[Dati.Language * 2 + 1] + " S3X"))
                        {
                            // By operator precedence this block runs either after more than 30
                            // frames with no "j" while seismic is still "---", or on every frame
                            // once S3X is shown. In the S3X case only recordCount[9] is counted and
                            // the text is kept.
                            if (!tbSeismic.Text.Contains(langStrChk[Dati.Language * 2 + 1] + " S3X"))
                            {
                                tbSeismic.Text = langStrChk[Dati.Language * 2 + 0];
                            }

                            recordCount[9] += 1;
                            newconedetect = 0;
                            noJ = 0;
                        }
                        else { noJ += 1; }

                        // DETECT PROBE DATA //////////////////
                        if (tag.Contains("j"))
                        {
                            Dati.Probe.Type = data.Substring(1, 6);
                            // "DSC" is tested before "SC" because any type containing "DSC" also
                            // contains "SC" and would otherwise be taken as geophone 1.
                            if (Dati.Probe.Type.Contains("DSC"))
                            {
                                Dati.SSett.Geophone = 2;
                                tbSeismic.Text = langStrChk[Dati.Language * 2 + 1] + " DSC";
                            }
                            else if (Dati.Probe.Type.Contains("SC"))
                            {
                                Dati.SSett.Geophone = 1;
                                tbSeismic.Text = langStrChk[Dati.Language * 2 + 1] + " SC";
                            }
                            else if (tbSeismic.Text.Contains("---"))
                            {
                                Dati.SSett.Geophone = 0;
                                tbSeismic.Text = langStrChk[Dati.Language * 2 + 0];
                            }

                            // Any "T" in the 6-character type marks the temperature sensor as
                            // present, overriding the frame check above.
                            if (Dati.Probe.Type.Contains("T"))
                            {
                                tbTempe.Text = langStrChk[Dati.Language * 2 + 1];
                                Dati.Probe.TempOn = 1;
                            }
                            else
                            {
                                tbTempe.Text = langStrChk[Dati.Language * 2 + 0];
                                Dati.Probe.TempOn = 0;
                            }
                            recordCount[9] += 1;
                            newconedetect = 0;
                            noJ = 0;
                        }
                        else if (tag.Contains("a"))
                        {
                            Dati.Probe.Name = data.Substring(1, 6);
                            recordCount[0]++;
                            newconedetect = 0;
                        }
                        else if (tag.Contains("b"))
                        {
                            // Convert.ToInt32 throws on a non-numeric value. The catch below then
                            // drops the buffer, and this record is not counted.
                            Dati.Probe.Qc = Convert.ToInt32(data.Substring(1, 6));
                            recordCount[1]++;
                            newconedetect = 0;
                        }
                        else if (tag.Contains("c"))
                        {
                            Dati.Probe.Fs = Convert.ToInt32(data.Substring(1, 6));
                            recordCount[2]++;
                            newconedetect = 0;
                        }
                        else if (tag.Contains("d"))
                        {
                            Dati.Probe.U2 = Convert.ToInt32(data.Substring(1, 6));
                            recordCount[3]++;
                            newconedetect = 0;
                        }
                        else if (tag.Contains("e"))
                        {
                            Dati.Probe.Tilt = Convert.ToInt32(data.Substring(1, 6));
                            recordCount[4]++;
                            newconedetect = 0;
                        }
                        else if (tag.Contains("f"))
                        {
                            // Dati.Probe.Tempe holds the numeric reading from record "f".
                            // Dati.Probe.TempOn, set above, only marks whether the sensor is
                            // present.
                            Dati.Probe.Tempe = Convert.ToInt32(data.Substring(1, 6));
                            recordCount[5]++;
                            newconedetect = 0;
                        }
                        else if (tag.Contains("g"))
                        {
                            Dati.Probe.Day = Convert.ToInt32(data.Substring(1, 6));
                            recordCount[6]++;
                            newconedetect = 0;
                        }
                        else if (tag.Contains("h"))
                        {
                            Dati.Probe.Month = Convert.ToInt32(data.Substring(1, 6));
                            recordCount[7]++;
                            newconedetect = 0;
                        }
                        else if (tag.Contains("i"))
                        {
                            Dati.Probe.Year = Convert.ToInt32(data.Substring(1, 6));
                            recordCount[8]++;
                            newconedetect = 0;
                        }
                        // END DETECT PROBE DATA //////////////
                        // ALL DATA IS READ ///////////////////
                        if (recordCount[0] > 0 && recordCount[1] > 0 && recordCount[2] > 0
                            && recordCount[3] > 0 && recordCount[4] > 0 && recordCount[5] > 0
                            && recordCount[6] > 0 && recordCount[7] > 0 && recordCount[8] > 0 && recordCount[9] > 0)
                        {
                            tbCode.Text = Dati.Probe.Name;
                            tbQc.Text = Dati.Probe.Qc.ToString();
                            tbFs.Text = Dati.Probe.Fs.ToString();
                            tbU2.Text = Dati.Probe.U2.ToString();
                            tbTilt.Text = Dati.Probe.Tilt.ToString();
                            tbTemp.Text = Dati.Probe.Tempe.ToString();
                            // The calibration date is built from records "g", "h" and "i". An
                            // out-of-range day or month throws here, and the catch discards the
                            // buffer before the timer is stopped.
                            pTime = new DateTime(Dati.Probe.Year,
                                                       Dati.Probe.Month,
                                                        Dati.Probe.Day);
                            tbDate.Text = pTime.Date.ToShortDateString();

                            // Stopping the timer ends the read and re-enables the buttons disabled
                            // in btnSelProbe_Click. newconedetect was just reset, so the timeout
                            // branch below does not also fire.
                            TProbe.Enabled = false;
                            btnOk.Enabled = true;
                            btnTest.Enabled = true;
                            btnSelProbe.Enabled = true;
                            btnSelProbe.Text = langStr[Dati.Language * 32 + 25];
                        }
                        //END ALL DATA IS READ //////////////////
                    }
                    catch (Exception)
                    {
                        // Any slicing, conversion or date error discards the partial data. Reading
                        // goes on at the next tick.
                        receiveBuffer = "";
                    }
                }
                // More than 25 ticks with no recognised record ends the read with a message and
                // restores the buttons. The port stays open for btnOk_Click or New_Test_Closed to
                // close.
                if (newconedetect > 25)
                {
                    TProbe.Enabled = false;
                    MsgPP msgpp = new MsgPP();
                    msgpp.setMsg(langStrMsg[Dati.Language * 17 + 6],
                                 langStrMsg[Dati.Language * 17 + 7], 1, true);
                    msgpp.ShowDialog();
                    btnOk.Enabled = true;
                    btnTest.Enabled = true;
                    btnSelProbe.Enabled = true;
                    btnSelProbe.Text = langStr[Dati.Language * 32 + 25];
                }
            }
        }
        //Button frame color FALSE
        private void tbName_TextChanged(object sender, EventArgs e)
        {
            // Clears the red highlight that btnCone_Click sets on a rejected name as soon as the
            // text changes.
            tbName.BackColor = System.Drawing.Color.White;
        }

        private void tbCode_TextChanged(object sender, EventArgs e)
        {
            tbCode.BackColor = System.Drawing.Color.White;
        }

        private void tbQc_ValueChanged(object sender, EventArgs e)
        {
            tbQc.BackColor = System.Drawing.Color.White;
        }

        private void tbFs_ValueChanged(object sender, EventArgs e)
        {
            tbFs.BackColor = System.Drawing.Color.White;
        }

        private void tbU2_ValueChanged(object sender, EventArgs e)
        {
            tbU2.BackColor = System.Drawing.Color.White;
        }

        private void tbTilt_ValueChanged(object sender, EventArgs e)
        {
            tbTilt.BackColor = System.Drawing.Color.White;
        }

        private void tbTemp_ValueChanged(object sender, EventArgs e)
        {
            tbTemp.BackColor = System.Drawing.Color.White;
        }

        private void tbSiteNew_KeyPress(object sender, KeyPressEventArgs e)
        {
            // Lets only letters, digits and control keys such as backspace through. Setting
            // Handled to true drops the key before it reaches the box.
            if (Char.IsLetterOrDigit(e.KeyChar) || Char.IsControl(e.KeyChar))
            {
                e.Handled = false;
            }
            else
            {
                e.Handled = true;
            }
        }

        private void btnNewSite_Click(object sender, EventArgs e)
        {
            // An empty name only turns the box red. A non-empty one creates the folder, which
            // Directory.CreateDirectory allows even if it already exists, and then reloads the
            // site list.
            if (tbSiteNew.Text.Length > 0)
            {
                tbSiteNew.BackColor = System.Drawing.SystemColors.Window;
                Directory.CreateDirectory("\\Storage Card\\" + tbSiteNew.Text);
                SetRootDir();
            }
            else
            {
                tbSiteNew.BackColor = System.Drawing.Color.Red;
            }
        }

        private void btnTestN_Click(object sender, EventArgs e)
        {
            // A site must be selected before the test tab opens, because btnCone_Click and
            // btnOk_Click read SelectedIndices[0].
            if (sites.SelectedIndices.Count == 0)
            {
                MsgPP msgpp = new MsgPP();
                msgpp.setMsg(langStrMsg[Dati.Language * 17 + 8],
                             langStrMsg[Dati.Language * 17 + 9], 1, true);
                msgpp.ShowDialog();
                return;
            }

            tabtestIndex = 1;
            tabTest.SelectedIndex = 1;
        }

        private void btnDelSite_Click(object sender, EventArgs e)
        {
            MsgPP msgpp = new MsgPP();

            if (sites.SelectedIndices.Count > 0)
            {
                msgpp.setMsg(langStrMsg[Dati.Language * 17 + 10],
                     langStrMsg[Dati.Language * 17 + 11] + " " + sites.Items[sites.SelectedIndices[0]].Text + " " +
                     langStrMsg[Dati.Language * 17 + 12], 2, true);

                // Deletes the folder only after the dialog returns Yes. The recursive flag also
                // removes every test file inside it.
                if (msgpp.ShowDialog() == DialogResult.Yes)
                {
                    Directory.Delete("\\Storage Card\\" + sites.Items[sites.SelectedIndices[0]].Text, true);
                    SetRootDir();
                }
            }
            else
            {
                msgpp.setMsg(langStrMsg[Dati.Language * 17 + 13],
                     langStrMsg[Dati.Language * 17 + 14], 1, false);
                msgpp.ShowDialog();
            }
        }

        private void SetRootDir()
        {
            // The tests list is cleared too, because rebuilding the sites list drops the selection
            // it depended on.
            sites.Items.Clear();
            tests.Items.Clear();
            foreach (DirectoryInfo info in new DirectoryInfo("\\Storage Card").GetDirectories())
            {
                string infoName = info.Name;
                // Skips any folder whose name contains "System Volume Information", so that folder
                // never appears as a site.
                if (!infoName.Contains("System Volume Information"))
                {
                    ListViewItem item = new ListViewItem(infoName);
                    item.Tag = info;
                    // Image 0 of imgList is the site icon. sites_SelectedIndexChanged uses image 1
                    // for test files.
                    item.ImageIndex = 0;
                    sites.Items.Add(item);
                }
            }
        }

        private void sites_SelectedIndexChanged(object sender, EventArgs e)
        {
            // Refreshes the file list only when exactly one site is selected. Clearing the
            // selection leaves the old file list in place.
            if (sites.SelectedIndices.Count == 1)
            {
                tests.Items.Clear();
                foreach (string file in Directory.GetFiles("\\Storage Card\\" + sites.Items[sites.SelectedIndices[0]].Text))
                {

                    ListViewItem item = new ListViewItem(Path.GetFileName(file));
                    item.Tag = file;
                    item.ImageIndex = 1;
                    tests.Items.Add(item);
                }
            }
        }

        private void btnSite_Click(object sender, EventArgs e)
        {
            tabtestIndex = 0;
            tabTest.SelectedIndex = 0;
        }

        private void btnCone_Click(object sender, EventArgs e)
        {
            //Check text box compilation
            if (tbName.Text.Length == 0 || tbName.Text.IndexOfAny(new char[] { '/', '|', '>', '<', '.', ':', ',', '*','?'}) != -1)
            {
                tbName.BackColor = System.Drawing.Color.Red;
                return;
            }
            //TEST NAME
            if (File.Exists("\\Storage Card\\" + sites.Items[sites.SelectedIndices[0]].Text + "\\" + tbName.Text + ".CSV"))
            {
                MsgPP msgpp = new MsgPP();
                msgpp.setMsg(langStrMsg[Dati.Language * 17 + 15],
                             langStrMsg[Dati.Language * 17 + 16], 1, false);
                msgpp.ShowDialog();
                return;
            }

            tabtestIndex = 2;
            tabTest.SelectedIndex = 2;
        }

        private void tbName_KeyPress(object sender, KeyPressEventArgs e)
        {
            if (Char.IsLetterOrDigit(e.KeyChar) || Char.IsControl(e.KeyChar))
            {
                e.Handled = false;
            }
            else
            {
                e.Handled = true;
            }
        }
        //
        private DateTime pTime = DateTime.Now;

        private System.ComponentModel.IContainer components = null;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Builds the three tab pages and wires their handlers. RS485 uses COM3 with a 2000 ms
        /// ReadTimeout, which limits each ReadLine in btnSelProbe_Click. TProbe's 500 ms interval
        /// sets the time scale of the tick counters. btnCancel closes the form through its
        /// DialogResult, with none of btnOk_Click's checks.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(New_Test));
            this.lbT9 = new System.Windows.Forms.Label();
            this.dateTP = new System.Windows.Forms.DateTimePicker();
            this.lbT1 = new System.Windows.Forms.Label();
            this.tbName = new System.Windows.Forms.TextBox();
            this.lbT6 = new System.Windows.Forms.Label();
            this.lbT12 = new System.Windows.Forms.Label();
            this.lbT10 = new System.Windows.Forms.Label();
            this.lbT11 = new System.Windows.Forms.Label();
            this.lbT7 = new System.Windows.Forms.Label();
            this.lbT8 = new System.Windows.Forms.Label();
            this.lbT5 = new System.Windows.Forms.Label();
            this.tbPreMod = new System.Windows.Forms.TextBox();
            this.tbLoc = new System.Windows.Forms.TextBox();
            this.tbOp = new System.Windows.Forms.TextBox();
            this.tbComm = new System.Windows.Forms.TextBox();
            this.btnOk = new System.Windows.Forms.Button();
            this.btnSelProbe = new System.Windows.Forms.Button();
            this.udPrehole = new System.Windows.Forms.NumericUpDown();
            this.udHydro = new System.Windows.Forms.NumericUpDown();
            this.udGround = new System.Windows.Forms.NumericUpDown();
            this.imgList = new System.Windows.Forms.ImageList();
            this.tabTest = new System.Windows.Forms.TabControl();
            this.tabProject = new System.Windows.Forms.TabPage();
            this.tests = new System.Windows.Forms.ListView();
            this.lbSN = new System.Windows.Forms.Label();
            this.lbOLN = new System.Windows.Forms.Label();
            this.btnDelSite = new System.Windows.Forms.Button();
            this.sites = new System.Windows.Forms.ListView();
            this.tbSiteNew = new System.Windows.Forms.TextBox();
            this.btnNewSite = new System.Windows.Forms.Button();
            this.btnCancel = new System.Windows.Forms.Button();
            this.btnTestN = new System.Windows.Forms.Button();
            this.tabTestInfo = new System.Windows.Forms.TabPage();
            this.tbDiaCone = new System.Windows.Forms.TextBox();
            this.lbT13 = new System.Windows.Forms.Label();
            this.lbasterix = new System.Windows.Forms.Label();
            this.tbCliCom = new System.Windows.Forms.TextBox();
            this.lbT2 = new System.Windows.Forms.Label();
            this.btnSite = new System.Windows.Forms.Button();
            this.btnCone = new System.Windows.Forms.Button();
            this.lbT4 = new System.Windows.Forms.Label();
            this.tbLon = new System.Windows.Forms.TextBox();
            this.lbT3 = new System.Windows.Forms.Label();
            this.tbLat = new System.Windows.Forms.TextBox();
            this.tabProbe = new System.Windows.Forms.TabPage();
            this.tbTempe = new System.Windows.Forms.Label();
            this.lbTempe = new System.Windows.Forms.Label();
            this.tbDate = new System.Windows.Forms.Label();
            this.tbSeismic = new System.Windows.Forms.Label();
            this.tbCode = new System.Windows.Forms.Label();
            this.tbTemp = new System.Windows.Forms.Label();
            this.tbTilt = new System.Windows.Forms.Label();
            this.tbU2 = new System.Windows.Forms.Label();
            this.tbFs = new System.Windows.Forms.Label();
            this.tbQc = new System.Windows.Forms.Label();
            this.lbSeis = new System.Windows.Forms.Label();
            this.lbDate = new System.Windows.Forms.Label();
            this.btnTest = new System.Windows.Forms.Button();
            this.lbTempP = new System.Windows.Forms.Label();
            this.lbIDP = new System.Windows.Forms.Label();
            this.lbTiltP = new System.Windows.Forms.Label();
            this.lbU2P = new System.Windows.Forms.Label();
            this.lbFsP = new System.Windows.Forms.Label();
            this.lbQcP = new System.Windows.Forms.Label();
            this.RS485 = new System.IO.Ports.SerialPort(this.components);
            this.TProbe = new System.Windows.Forms.Timer();
            this.tbDiaSleeve = new System.Windows.Forms.TextBox();
            this.tabTest.SuspendLayout();
            this.tabProject.SuspendLayout();
            this.tabTestInfo.SuspendLayout();
            this.tabProbe.SuspendLayout();
            this.SuspendLayout();
            // 
            // lbT9
            // 
            this.lbT9.Font = new System.Drawing.Font("Tahoma", 16F, System.Drawing.FontStyle.Regular);
            this.lbT9.Location = new System.Drawing.Point(490, 35);
            this.lbT9.Name = "lbT9";
            this.lbT9.Size = new System.Drawing.Size(167, 33);
            this.lbT9.Text = "Date";
            // 
            // dateTP
            // 
            this.dateTP.Font = new System.Drawing.Font("Tahoma", 16F, System.Drawing.FontStyle.Regular);
            this.dateTP.Location = new System.Drawing.Point(490, 70);
            this.dateTP.Name = "dateTP";
            this.dateTP.Size = new System.Drawing.Size(270, 33);
            this.dateTP.TabIndex = 1;
            // 
            // lbT1
            // 
            this.lbT1.Font = new System.Drawing.Font("Tahoma", 16F, System.Drawing.FontStyle.Regular);
            this.lbT1.Location = new System.Drawing.Point(24, 35);
            this.lbT1.Name = "lbT1";
            this.lbT1.Size = new System.Drawing.Size(399, 33);
            this.lbT1.Text = "Test Name *";
            // 
            // tbName
            // 
            this.tbName.Font = new System.Drawing.Font("Tahoma", 16F, System.Drawing.FontStyle.Regular);
            this.tbName.Location = new System.Drawing.Point(23, 71);
            this.tbName.Name = "tbName";
            this.tbName.Size = new System.Drawing.Size(400, 32);
            this.tbName.TabIndex = 3;
            this.tbName.TextChanged += new System.EventHandler(this.tbName_TextChanged);
            this.tbName.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.tbName_KeyPress);
            // 
            // lbT6
            // 
            this.lbT6.Font = new System.Drawing.Font("Tahoma", 16F, System.Drawing.FontStyle.Regular);
            this.lbT6.Location = new System.Drawing.Point(24, 248);
            this.lbT6.Name = "lbT6";
            this.lbT6.Size = new System.Drawing.Size(400, 33);
            this.lbT6.Text = "Prehole Mode";
            // 
            // lbT12
            // 
            this.lbT12.Font = new System.Drawing.Font("Tahoma", 16F, System.Drawing.FontStyle.Regular);
            this.lbT12.Location = new System.Drawing.Point(490, 249);
            this.lbT12.Name = "lbT12";
            this.lbT12.Size = new System.Drawing.Size(270, 33);
            this.lbT12.Text = "PreHole Depth [cm]";
            // 
            // lbT10
            // 
            this.lbT10.Font = new System.Drawing.Font("Tahoma", 16F, System.Drawing.FontStyle.Regular);
            this.lbT10.Location = new System.Drawing.Point(490, 106);
            this.lbT10.Name = "lbT10";
            this.lbT10.Size = new System.Drawing.Size(270, 33);
            this.lbT10.Text = "Hydrostatic line [cm]";
            // 
            // lbT11
            // 
            this.lbT11.Font = new System.Drawing.Font("Tahoma", 16F, System.Drawing.FontStyle.Regular);
            this.lbT11.Location = new System.Drawing.Point(490, 177);
            this.lbT11.Name = "lbT11";
            this.lbT11.Size = new System.Drawing.Size(270, 33);
            this.lbT11.Text = "Ground level";
            // 
            // lbT7
            // 
            this.lbT7.Font = new System.Drawing.Font("Tahoma", 16F, System.Drawing.FontStyle.Regular);
            this.lbT7.Location = new System.Drawing.Point(24, 390);
            this.lbT7.Name = "lbT7";
            this.lbT7.Size = new System.Drawing.Size(370, 33);
            this.lbT7.Text = "Location";
            // 
            // lbT8
            // 
            this.lbT8.Font = new System.Drawing.Font("Tahoma", 16F, System.Drawing.FontStyle.Regular);
            this.lbT8.Location = new System.Drawing.Point(400, 390);
            this.lbT8.Name = "lbT8";
            this.lbT8.Size = new System.Drawing.Size(370, 33);
            this.lbT8.Text = "Operator";
            // 
            // lbT5
            // 
            this.lbT5.Font = new System.Drawing.Font("Tahoma", 16F, System.Drawing.FontStyle.Regular);
            this.lbT5.Location = new System.Drawing.Point(24, 319);
            this.lbT5.Name = "lbT5";
            this.lbT5.Size = new System.Drawing.Size(399, 33);
            this.lbT5.Text = "Notes";
            // 
            // tbPreMod
            // 
            this.tbPreMod.Font = new System.Drawing.Font("Tahoma", 16F, System.Drawing.FontStyle.Regular);
            this.tbPreMod.Location = new System.Drawing.Point(23, 284);
            this.tbPreMod.Name = "tbPreMod";
            this.tbPreMod.Size = new System.Drawing.Size(399, 32);
            this.tbPreMod.TabIndex = 14;
            // 
            // tbLoc
            // 
            this.tbLoc.Font = new System.Drawing.Font("Tahoma", 16F, System.Drawing.FontStyle.Regular);
            this.tbLoc.Location = new System.Drawing.Point(23, 426);
            this.tbLoc.Name = "tbLoc";
            this.tbLoc.Size = new System.Drawing.Size(370, 32);
            this.tbLoc.TabIndex = 21;
            // 
            // tbOp
            // 
            this.tbOp.Font = new System.Drawing.Font("Tahoma", 16F, System.Drawing.FontStyle.Regular);
            this.tbOp.Location = new System.Drawing.Point(400, 426);
            this.tbOp.Name = "tbOp";
            this.tbOp.Size = new System.Drawing.Size(370, 32);
            this.tbOp.TabIndex = 22;
            // 
            // tbComm
            // 
            this.tbComm.Font = new System.Drawing.Font("Tahoma", 16F, System.Drawing.FontStyle.Regular);
            this.tbComm.Location = new System.Drawing.Point(24, 355);
            this.tbComm.Name = "tbComm";
            this.tbComm.Size = new System.Drawing.Size(400, 32);
            this.tbComm.TabIndex = 23;
            // 
            // btnOk
            // 
            this.btnOk.Font = new System.Drawing.Font("Tahoma", 16F, System.Drawing.FontStyle.Regular);
            this.btnOk.Location = new System.Drawing.Point(677, 486);
            this.btnOk.Name = "btnOk";
            this.btnOk.Size = new System.Drawing.Size(110, 50);
            this.btnOk.TabIndex = 24;
            this.btnOk.Text = "Ok";
            this.btnOk.Click += new System.EventHandler(this.btnOk_Click);
            // 
            // btnSelProbe
            // 
            this.btnSelProbe.Font = new System.Drawing.Font("Tahoma", 16F, System.Drawing.FontStyle.Regular);
            this.btnSelProbe.Location = new System.Drawing.Point(34, 35);
            this.btnSelProbe.Name = "btnSelProbe";
            this.btnSelProbe.Size = new System.Drawing.Size(180, 70);
            this.btnSelProbe.TabIndex = 39;
            this.btnSelProbe.Text = "Read your cone";
            this.btnSelProbe.Click += new System.EventHandler(this.btnSelProbe_Click);
            // 
            // udPrehole
            // 
            this.udPrehole.Font = new System.Drawing.Font("Tahoma", 16F, System.Drawing.FontStyle.Regular);
            this.udPrehole.Location = new System.Drawing.Point(490, 283);
            this.udPrehole.Maximum = new decimal(new int[] { 10000, 0, 0, 0 });
            this.udPrehole.Name = "udPrehole";
            this.udPrehole.Size = new System.Drawing.Size(270, 33);
            this.udPrehole.TabIndex = 79;
            // 
            // udHydro
            // 
            this.udHydro.Font = new System.Drawing.Font("Tahoma", 16F, System.Drawing.FontStyle.Regular);
            this.udHydro.Location = new System.Drawing.Point(490, 141);
            this.udHydro.Maximum = new decimal(new int[] { 10000, 0, 0, 0 });
            this.udHydro.Name = "udHydro";
            this.udHydro.Size = new System.Drawing.Size(270, 33);
            this.udHydro.TabIndex = 80;
            // 
            // udGround
            // 
            this.udGround.Font = new System.Drawing.Font("Tahoma", 16F, System.Drawing.FontStyle.Regular);
            this.udGround.Location = new System.Drawing.Point(490, 213);
            this.udGround.Maximum = new decimal(new int[] { 10000, 0, 0, 0 });
            this.udGround.Name = "udGround";
            this.udGround.Size = new System.Drawing.Size(270, 33);
            this.udGround.TabIndex = 93;
            // 
            // imgList
            // 
            this.imgList.ImageSize = new System.Drawing.Size(32, 32);
            this.imgList.Images.Clear();
            this.imgList.Images.Add(((System.Drawing.Icon)(resources.GetObject("resource"))));
            this.imgList.Images.Add(((System.Drawing.Icon)(resources.GetObject("resource1"))));
            // 
            // tabTest
            // 
            this.tabTest.Controls.Add(this.tabProject);
            this.tabTest.Controls.Add(this.tabTestInfo);
            this.tabTest.Controls.Add(this.tabProbe);
            this.tabTest.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tabTest.Font = new System.Drawing.Font("Tahoma", 14F, System.Drawing.FontStyle.Bold);
            this.tabTest.Location = new System.Drawing.Point(0, 0);
            this.tabTest.Name = "tabTest";
            this.tabTest.SelectedIndex = 0;
            this.tabTest.Size = new System.Drawing.Size(798, 575);
            this.tabTest.TabIndex = 217;
            this.tabTest.SelectedIndexChanged += new System.EventHandler(this.tabTest_SelectedIndexChanged);
            // 
            // tabProject
            // 
            this.tabProject.Controls.Add(this.tests);
            this.tabProject.Controls.Add(this.lbSN);
            this.tabProject.Controls.Add(this.lbOLN);
            this.tabProject.Controls.Add(this.btnDelSite);
            this.tabProject.Controls.Add(this.sites);
            this.tabProject.Controls.Add(this.tbSiteNew);
            this.tabProject.Controls.Add(this.btnNewSite);
            this.tabProject.Controls.Add(this.btnCancel);
            this.tabProject.Controls.Add(this.btnTestN);
            this.tabProject.Location = new System.Drawing.Point(4, 32);
            this.tabProject.Name = "tabProject";
            this.tabProject.Size = new System.Drawing.Size(790, 539);
            this.tabProject.Text = "     PROJECT     ";
            // 
            // tests
            // 
            this.tests.LargeImageList = this.imgList;
            this.tests.Location = new System.Drawing.Point(5, 273);
            this.tests.Name = "tests";
            this.tests.Size = new System.Drawing.Size(450, 260);
            this.tests.SmallImageList = this.imgList;
            this.tests.TabIndex = 242;
            this.tests.View = System.Windows.Forms.View.List;
            // 
            // lbSN
            // 
            this.lbSN.Font = new System.Drawing.Font("Tahoma", 16F, System.Drawing.FontStyle.Regular);
            this.lbSN.Location = new System.Drawing.Point(463, 6);
            this.lbSN.Name = "lbSN";
            this.lbSN.Size = new System.Drawing.Size(200, 33);
            this.lbSN.Text = "Site Name *";
            // 
            // lbOLN
            // 
            this.lbOLN.Font = new System.Drawing.Font("Tahoma", 12F, System.Drawing.FontStyle.Regular);
            this.lbOLN.Location = new System.Drawing.Point(463, 433);
            this.lbOLN.Name = "lbOLN";
            this.lbOLN.Size = new System.Drawing.Size(315, 24);
            this.lbOLN.Text = "* Only letters and numbers";
            // 
            // btnDelSite
            // 
            this.btnDelSite.Font = new System.Drawing.Font("Tahoma", 16F, System.Drawing.FontStyle.Regular);
            this.btnDelSite.Location = new System.Drawing.Point(463, 136);
            this.btnDelSite.Name = "btnDelSite";
            this.btnDelSite.Size = new System.Drawing.Size(200, 50);
            this.btnDelSite.TabIndex = 241;
            this.btnDelSite.Text = "Delete site";
            this.btnDelSite.Click += new System.EventHandler(this.btnDelSite_Click);
            // 
            // sites
            // 
            this.sites.LargeImageList = this.imgList;
            this.sites.Location = new System.Drawing.Point(5, 6);
            this.sites.Name = "sites";
            this.sites.Size = new System.Drawing.Size(450, 260);
            this.sites.SmallImageList = this.imgList;
            this.sites.TabIndex = 240;
            this.sites.SelectedIndexChanged += new System.EventHandler(this.sites_SelectedIndexChanged);
            // 
            // tbSiteNew
            // 
            this.tbSiteNew.Font = new System.Drawing.Font("Tahoma", 16F, System.Drawing.FontStyle.Regular);
            this.tbSiteNew.Location = new System.Drawing.Point(463, 42);
            this.tbSiteNew.Name = "tbSiteNew";
            this.tbSiteNew.Size = new System.Drawing.Size(324, 32);
            this.tbSiteNew.TabIndex = 238;
            this.tbSiteNew.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.tbSiteNew_KeyPress);
            // 
            // btnNewSite
            // 
            this.btnNewSite.Font = new System.Drawing.Font("Tahoma", 16F, System.Drawing.FontStyle.Regular);
            this.btnNewSite.Location = new System.Drawing.Point(463, 80);
            this.btnNewSite.Name = "btnNewSite";
            this.btnNewSite.Size = new System.Drawing.Size(200, 50);
            this.btnNewSite.TabIndex = 237;
            this.btnNewSite.Text = "New site";
            this.btnNewSite.Click += new System.EventHandler(this.btnNewSite_Click);
            // 
            // btnCancel
            // 
            this.btnCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.btnCancel.Font = new System.Drawing.Font("Tahoma", 16F, System.Drawing.FontStyle.Regular);
            this.btnCancel.Location = new System.Drawing.Point(561, 486);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Size = new System.Drawing.Size(110, 50);
            this.btnCancel.TabIndex = 235;
            this.btnCancel.Text = "Cancel";
            // 
            // btnTestN
            // 
            this.btnTestN.Font = new System.Drawing.Font("Tahoma", 16F, System.Drawing.FontStyle.Regular);
            this.btnTestN.Location = new System.Drawing.Point(677, 486);
            this.btnTestN.Name = "btnTestN";
            this.btnTestN.Size = new System.Drawing.Size(110, 50);
            this.btnTestN.TabIndex = 233;
            this.btnTestN.Text = "Test >>";
            this.btnTestN.Click += new System.EventHandler(this.btnTestN_Click);
            // 
            // tabTestInfo
            // 
            this.tabTestInfo.Controls.Add(this.tbDiaSleeve);
            this.tabTestInfo.Controls.Add(this.tbDiaCone);
            this.tabTestInfo.Controls.Add(this.lbT13);
            this.tabTestInfo.Controls.Add(this.lbasterix);
            this.tabTestInfo.Controls.Add(this.tbCliCom);
            this.tabTestInfo.Controls.Add(this.lbT2);
            this.tabTestInfo.Controls.Add(this.btnSite);
            this.tabTestInfo.Controls.Add(this.btnCone);
            this.tabTestInfo.Controls.Add(this.lbT4);
            this.tabTestInfo.Controls.Add(this.tbLon);
            this.tabTestInfo.Controls.Add(this.lbT3);
            this.tabTestInfo.Controls.Add(this.tbLat);
            this.tabTestInfo.Controls.Add(this.tbName);
            this.tabTestInfo.Controls.Add(this.lbT9);
            this.tabTestInfo.Controls.Add(this.dateTP);
            this.tabTestInfo.Controls.Add(this.lbT1);
            this.tabTestInfo.Controls.Add(this.udGround);
            this.tabTestInfo.Controls.Add(this.lbT6);
            this.tabTestInfo.Controls.Add(this.udHydro);
            this.tabTestInfo.Controls.Add(this.lbT12);
            this.tabTestInfo.Controls.Add(this.udPrehole);
            this.tabTestInfo.Controls.Add(this.lbT10);
            this.tabTestInfo.Controls.Add(this.lbT11);
            this.tabTestInfo.Controls.Add(this.lbT7);
            this.tabTestInfo.Controls.Add(this.lbT8);
            this.tabTestInfo.Controls.Add(this.tbComm);
            this.tabTestInfo.Controls.Add(this.lbT5);
            this.tabTestInfo.Controls.Add(this.tbOp);
            this.tabTestInfo.Controls.Add(this.tbPreMod);
            this.tabTestInfo.Controls.Add(this.tbLoc);
            this.tabTestInfo.Location = new System.Drawing.Point(4, 32);
            this.tabTestInfo.Name = "tabTestInfo";
            this.tabTestInfo.Size = new System.Drawing.Size(790, 539);
            this.tabTestInfo.Text = "     TEST     ";
            // 
            // tbDiaCone
            // 
            this.tbDiaCone.Font = new System.Drawing.Font("Tahoma", 16F, System.Drawing.FontStyle.Regular);
            this.tbDiaCone.Location = new System.Drawing.Point(490, 355);
            this.tbDiaCone.Name = "tbDiaCone";
            this.tbDiaCone.Size = new System.Drawing.Size(100, 32);
            this.tbDiaCone.TabIndex = 272;
            // 
            // lbT13
            // 
            this.lbT13.Font = new System.Drawing.Font("Tahoma", 16F, System.Drawing.FontStyle.Regular);
            this.lbT13.Location = new System.Drawing.Point(490, 319);
            this.lbT13.Name = "lbT13";
            this.lbT13.Size = new System.Drawing.Size(270, 33);
            this.lbT13.Text = "Cone Ø - fs sleeve Ø [mm]";
            // 
            // lbasterix
            // 
            this.lbasterix.Font = new System.Drawing.Font("Tahoma", 12F, System.Drawing.FontStyle.Regular);
            this.lbasterix.Location = new System.Drawing.Point(24, 490);
            this.lbasterix.Name = "lbasterix";
            this.lbasterix.Size = new System.Drawing.Size(450, 24);
            this.lbasterix.Text = "* Field required; only letters and numbers";
            // 
            // tbCliCom
            // 
            this.tbCliCom.Font = new System.Drawing.Font("Tahoma", 16F, System.Drawing.FontStyle.Regular);
            this.tbCliCom.Location = new System.Drawing.Point(23, 142);
            this.tbCliCom.Name = "tbCliCom";
            this.tbCliCom.Size = new System.Drawing.Size(400, 32);
            this.tbCliCom.TabIndex = 257;
            // 
            // lbT2
            // 
            this.lbT2.Font = new System.Drawing.Font("Tahoma", 16F, System.Drawing.FontStyle.Regular);
            this.lbT2.Location = new System.Drawing.Point(24, 106);
            this.lbT2.Name = "lbT2";
            this.lbT2.Size = new System.Drawing.Size(399, 33);
            this.lbT2.Text = "Company / Client";
            // 
            // btnSite
            // 
            this.btnSite.Font = new System.Drawing.Font("Tahoma", 16F, System.Drawing.FontStyle.Regular);
            this.btnSite.Location = new System.Drawing.Point(561, 486);
            this.btnSite.Name = "btnSite";
            this.btnSite.Size = new System.Drawing.Size(110, 50);
            this.btnSite.TabIndex = 244;
            this.btnSite.Text = "<< Site";
            this.btnSite.Click += new System.EventHandler(this.btnSite_Click);
            // 
            // btnCone
            // 
            this.btnCone.Font = new System.Drawing.Font("Tahoma", 16F, System.Drawing.FontStyle.Regular);
            this.btnCone.Location = new System.Drawing.Point(677, 486);
            this.btnCone.Name = "btnCone";
            this.btnCone.Size = new System.Drawing.Size(110, 50);
            this.btnCone.TabIndex = 232;
            this.btnCone.Text = "Cone >>";
            this.btnCone.Click += new System.EventHandler(this.btnCone_Click);
            // 
            // lbT4
            // 
            this.lbT4.Font = new System.Drawing.Font("Tahoma", 16F, System.Drawing.FontStyle.Regular);
            this.lbT4.Location = new System.Drawing.Point(235, 177);
            this.lbT4.Name = "lbT4";
            this.lbT4.Size = new System.Drawing.Size(188, 33);
            this.lbT4.Text = "Longitude";
            // 
            // tbLon
            // 
            this.tbLon.Font = new System.Drawing.Font("Tahoma", 16F, System.Drawing.FontStyle.Regular);
            this.tbLon.Location = new System.Drawing.Point(235, 213);
            this.tbLon.Name = "tbLon";
            this.tbLon.Size = new System.Drawing.Size(188, 32);
            this.tbLon.TabIndex = 221;
            // 
            // lbT3
            // 
            this.lbT3.Font = new System.Drawing.Font("Tahoma", 16F, System.Drawing.FontStyle.Regular);
            this.lbT3.Location = new System.Drawing.Point(24, 177);
            this.lbT3.Name = "lbT3";
            this.lbT3.Size = new System.Drawing.Size(187, 33);
            this.lbT3.Text = "Latitude";
            // 
            // tbLat
            // 
            this.tbLat.Font = new System.Drawing.Font("Tahoma", 16F, System.Drawing.FontStyle.Regular);
            this.tbLat.Location = new System.Drawing.Point(23, 213);
            this.tbLat.Name = "tbLat";
            this.tbLat.Size = new System.Drawing.Size(188, 32);
            this.tbLat.TabIndex = 218;
            // 
            // tabProbe
            // 
            this.tabProbe.Controls.Add(this.tbTempe);
            this.tabProbe.Controls.Add(this.lbTempe);
            this.tabProbe.Controls.Add(this.tbDate);
            this.tabProbe.Controls.Add(this.tbSeismic);
            this.tabProbe.Controls.Add(this.tbCode);
            this.tabProbe.Controls.Add(this.tbTemp);
            this.tabProbe.Controls.Add(this.tbTilt);
            this.tabProbe.Controls.Add(this.tbU2);
            this.tabProbe.Controls.Add(this.tbFs);
            this.tabProbe.Controls.Add(this.tbQc);
            this.tabProbe.Controls.Add(this.lbSeis);
            this.tabProbe.Controls.Add(this.lbDate);
            this.tabProbe.Controls.Add(this.btnTest);
            this.tabProbe.Controls.Add(this.btnOk);
            this.tabProbe.Controls.Add(this.lbTempP);
            this.tabProbe.Controls.Add(this.lbIDP);
            this.tabProbe.Controls.Add(this.lbTiltP);
            this.tabProbe.Controls.Add(this.lbU2P);
            this.tabProbe.Controls.Add(this.lbFsP);
            this.tabProbe.Controls.Add(this.lbQcP);
            this.tabProbe.Controls.Add(this.btnSelProbe);
            this.tabProbe.Location = new System.Drawing.Point(4, 32);
            this.tabProbe.Name = "tabProbe";
            this.tabProbe.Size = new System.Drawing.Size(790, 539);
            this.tabProbe.Text = "     PROBE     ";
            // 
            // tbTempe
            // 
            this.tbTempe.BackColor = System.Drawing.Color.White;
            this.tbTempe.Font = new System.Drawing.Font("Tahoma", 18F, System.Drawing.FontStyle.Regular);
            this.tbTempe.ForeColor = System.Drawing.Color.Red;
            this.tbTempe.Location = new System.Drawing.Point(498, 98);
            this.tbTempe.Name = "tbTempe";
            this.tbTempe.Size = new System.Drawing.Size(260, 32);
            this.tbTempe.Text = "---";
            // 
            // lbTempe
            // 
            this.lbTempe.Font = new System.Drawing.Font("Tahoma", 16F, System.Drawing.FontStyle.Regular);
            this.lbTempe.Location = new System.Drawing.Point(232, 97);
            this.lbTempe.Name = "lbTempe";
            this.lbTempe.Size = new System.Drawing.Size(260, 33);
            this.lbTempe.Text = "Temperature sensor";
            this.lbTempe.TextAlign = System.Drawing.ContentAlignment.TopRight;
            // 
            // tbDate
            // 
            this.tbDate.BackColor = System.Drawing.Color.White;
            this.tbDate.Font = new System.Drawing.Font("Tahoma", 18F, System.Drawing.FontStyle.Regular);
            this.tbDate.ForeColor = System.Drawing.Color.Red;
            this.tbDate.Location = new System.Drawing.Point(498, 371);
            this.tbDate.Name = "tbDate";
            this.tbDate.Size = new System.Drawing.Size(260, 32);
            this.tbDate.Text = "0";
            // 
            // tbSeismic
            // 
            this.tbSeismic.BackColor = System.Drawing.Color.White;
            this.tbSeismic.Font = new System.Drawing.Font("Tahoma", 18F, System.Drawing.FontStyle.Regular);
            this.tbSeismic.ForeColor = System.Drawing.Color.Red;
            this.tbSeismic.Location = new System.Drawing.Point(498, 56);
            this.tbSeismic.Name = "tbSeismic";
            this.tbSeismic.Size = new System.Drawing.Size(260, 32);
            this.tbSeismic.Text = "---";
            // 
            // tbCode
            // 
            this.tbCode.BackColor = System.Drawing.Color.White;
            this.tbCode.Font = new System.Drawing.Font("Tahoma", 18F, System.Drawing.FontStyle.Regular);
            this.tbCode.ForeColor = System.Drawing.Color.Red;
            this.tbCode.Location = new System.Drawing.Point(498, 139);
            this.tbCode.Name = "tbCode";
            this.tbCode.Size = new System.Drawing.Size(260, 32);
            this.tbCode.Text = "---";
            // 
            // tbTemp
            // 
            this.tbTemp.BackColor = System.Drawing.Color.White;
            this.tbTemp.Font = new System.Drawing.Font("Tahoma", 18F, System.Drawing.FontStyle.Regular);
            this.tbTemp.ForeColor = System.Drawing.Color.Red;
            this.tbTemp.Location = new System.Drawing.Point(498, 333);
            this.tbTemp.Name = "tbTemp";
            this.tbTemp.Size = new System.Drawing.Size(260, 32);
            this.tbTemp.Text = "0";
            // 
            // tbTilt
            // 
            this.tbTilt.BackColor = System.Drawing.Color.White;
            this.tbTilt.Font = new System.Drawing.Font("Tahoma", 18F, System.Drawing.FontStyle.Regular);
            this.tbTilt.ForeColor = System.Drawing.Color.Red;
            this.tbTilt.Location = new System.Drawing.Point(498, 294);
            this.tbTilt.Name = "tbTilt";
            this.tbTilt.Size = new System.Drawing.Size(260, 32);
            this.tbTilt.Text = "0";
            // 
            // tbU2
            // 
            this.tbU2.BackColor = System.Drawing.Color.White;
            this.tbU2.Font = new System.Drawing.Font("Tahoma", 18F, System.Drawing.FontStyle.Regular);
            this.tbU2.ForeColor = System.Drawing.Color.Red;
            this.tbU2.Location = new System.Drawing.Point(498, 256);
            this.tbU2.Name = "tbU2";
            this.tbU2.Size = new System.Drawing.Size(260, 32);
            this.tbU2.Text = "0";
            // 
            // tbFs
            // 
            this.tbFs.BackColor = System.Drawing.Color.White;
            this.tbFs.Font = new System.Drawing.Font("Tahoma", 18F, System.Drawing.FontStyle.Regular);
            this.tbFs.ForeColor = System.Drawing.Color.Red;
            this.tbFs.Location = new System.Drawing.Point(498, 217);
            this.tbFs.Name = "tbFs";
            this.tbFs.Size = new System.Drawing.Size(260, 32);
            this.tbFs.Text = "0";
            // 
            // tbQc
            // 
            this.tbQc.BackColor = System.Drawing.Color.White;
            this.tbQc.Font = new System.Drawing.Font("Tahoma", 18F, System.Drawing.FontStyle.Regular);
            this.tbQc.ForeColor = System.Drawing.Color.Red;
            this.tbQc.Location = new System.Drawing.Point(498, 178);
            this.tbQc.Name = "tbQc";
            this.tbQc.Size = new System.Drawing.Size(260, 32);
            this.tbQc.Text = "0";
            // 
            // lbSeis
            // 
            this.lbSeis.Font = new System.Drawing.Font("Tahoma", 16F, System.Drawing.FontStyle.Regular);
            this.lbSeis.Location = new System.Drawing.Point(330, 56);
            this.lbSeis.Name = "lbSeis";
            this.lbSeis.Size = new System.Drawing.Size(162, 33);
            this.lbSeis.Text = "Seismic module";
            this.lbSeis.TextAlign = System.Drawing.ContentAlignment.TopRight;
            // 
            // lbDate
            // 
            this.lbDate.Font = new System.Drawing.Font("Tahoma", 16F, System.Drawing.FontStyle.Regular);
            this.lbDate.Location = new System.Drawing.Point(152, 371);
            this.lbDate.Name = "lbDate";
            this.lbDate.Size = new System.Drawing.Size(340, 32);
            this.lbDate.Text = "Calibration date (mm/dd/yyyy)";
            this.lbDate.TextAlign = System.Drawing.ContentAlignment.TopRight;
            // 
            // btnTest
            // 
            this.btnTest.Font = new System.Drawing.Font("Tahoma", 16F, System.Drawing.FontStyle.Regular);
            this.btnTest.Location = new System.Drawing.Point(561, 486);
            this.btnTest.Name = "btnTest";
            this.btnTest.Size = new System.Drawing.Size(110, 50);
            this.btnTest.TabIndex = 210;
            this.btnTest.Text = "<< Test";
            this.btnTest.Click += new System.EventHandler(this.btnTest_Click);
            // 
            // lbTempP
            // 
            this.lbTempP.Font = new System.Drawing.Font("Tahoma", 16F, System.Drawing.FontStyle.Regular);
            this.lbTempP.Location = new System.Drawing.Point(426, 333);
            this.lbTempP.Name = "lbTempP";
            this.lbTempP.Size = new System.Drawing.Size(66, 33);
            this.lbTempP.Text = "Temp";
            this.lbTempP.TextAlign = System.Drawing.ContentAlignment.TopRight;
            // 
            // lbIDP
            // 
            this.lbIDP.Font = new System.Drawing.Font("Tahoma", 16F, System.Drawing.FontStyle.Regular);
            this.lbIDP.Location = new System.Drawing.Point(426, 139);
            this.lbIDP.Name = "lbIDP";
            this.lbIDP.Size = new System.Drawing.Size(66, 33);
            this.lbIDP.Text = "ID";
            this.lbIDP.TextAlign = System.Drawing.ContentAlignment.TopRight;
            // 
            // lbTiltP
            // 
            this.lbTiltP.Font = new System.Drawing.Font("Tahoma", 16F, System.Drawing.FontStyle.Regular);
            this.lbTiltP.Location = new System.Drawing.Point(404, 294);
            this.lbTiltP.Name = "lbTiltP";
            this.lbTiltP.Size = new System.Drawing.Size(88, 33);
            this.lbTiltP.Text = "Tilt/Sub";
            this.lbTiltP.TextAlign = System.Drawing.ContentAlignment.TopRight;
            // 
            // lbU2P
            // 
            this.lbU2P.Font = new System.Drawing.Font("Tahoma", 16F, System.Drawing.FontStyle.Regular);
            this.lbU2P.Location = new System.Drawing.Point(448, 255);
            this.lbU2P.Name = "lbU2P";
            this.lbU2P.Size = new System.Drawing.Size(44, 33);
            this.lbU2P.Text = "U2";
            this.lbU2P.TextAlign = System.Drawing.ContentAlignment.TopRight;
            // 
            // lbFsP
            // 
            this.lbFsP.Font = new System.Drawing.Font("Tahoma", 16F, System.Drawing.FontStyle.Regular);
            this.lbFsP.Location = new System.Drawing.Point(448, 216);
            this.lbFsP.Name = "lbFsP";
            this.lbFsP.Size = new System.Drawing.Size(44, 33);
            this.lbFsP.Text = "Fs";
            this.lbFsP.TextAlign = System.Drawing.ContentAlignment.TopRight;
            // 
            // lbQcP
            // 
            this.lbQcP.Font = new System.Drawing.Font("Tahoma", 16F, System.Drawing.FontStyle.Regular);
            this.lbQcP.Location = new System.Drawing.Point(448, 177);
            this.lbQcP.Name = "lbQcP";
            this.lbQcP.Size = new System.Drawing.Size(44, 33);
            this.lbQcP.Text = "Qc";
            this.lbQcP.TextAlign = System.Drawing.ContentAlignment.TopRight;
            // 
            // RS485
            // 
            this.RS485.PortName = "COM3";
            this.RS485.ReadTimeout = 2000;
            // 
            // TProbe
            // 
            this.TProbe.Interval = 500;
            this.TProbe.Tick += new System.EventHandler(this.TProbe_Tick);
            // 
            // tbDiaSleeve
            // 
            this.tbDiaSleeve.Font = new System.Drawing.Font("Tahoma", 16F, System.Drawing.FontStyle.Regular);
            this.tbDiaSleeve.Location = new System.Drawing.Point(600, 355);
            this.tbDiaSleeve.Name = "tbDiaSleeve";
            this.tbDiaSleeve.Size = new System.Drawing.Size(160, 32);
            this.tbDiaSleeve.TabIndex = 287;
            // 
            // New_Test
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
            this.AutoScroll = true;
            this.ClientSize = new System.Drawing.Size(798, 575);
            this.ControlBox = false;
            this.Controls.Add(this.tabTest);
            this.Font = new System.Drawing.Font("Tahoma", 12F, System.Drawing.FontStyle.Regular);
            this.Location = new System.Drawing.Point(240, 10);
            this.Name = "New_Test";
            this.Text = " New Test";
            this.TopMost = true;
            this.Closed += new System.EventHandler(this.New_Test_Closed);
            this.tabTest.ResumeLayout(false);
            this.tabProject.ResumeLayout(false);
            this.tabTestInfo.ResumeLayout(false);
            this.tabProbe.ResumeLayout(false);
            this.ResumeLayout(false);
        }

        private System.Windows.Forms.Label lbT9;
        private System.Windows.Forms.DateTimePicker dateTP;
        private System.Windows.Forms.Label lbT1;
        private System.Windows.Forms.TextBox tbName;
        private System.Windows.Forms.Label lbT6;
        private System.Windows.Forms.Label lbT12;
        private System.Windows.Forms.Label lbT10;
        private System.Windows.Forms.Label lbT11;
        private System.Windows.Forms.Label lbT7;
        private System.Windows.Forms.Label lbT8;
        private System.Windows.Forms.Label lbT5;
        private System.Windows.Forms.TextBox tbPreMod;
        private System.Windows.Forms.TextBox tbLoc;
        private System.Windows.Forms.TextBox tbComm;
        private System.Windows.Forms.Button btnOk;
        private System.Windows.Forms.Button btnSelProbe;
        private System.Windows.Forms.NumericUpDown udPrehole;
        private System.Windows.Forms.NumericUpDown udHydro;
        private System.Windows.Forms.NumericUpDown udGround;
        private System.Windows.Forms.ImageList imgList;
        private System.Windows.Forms.TabControl tabTest;
        private System.Windows.Forms.TabPage tabTestInfo;
        private System.Windows.Forms.TabPage tabProbe;
        private System.Windows.Forms.Label lbT4;
        private System.Windows.Forms.TextBox tbLon;
        private System.Windows.Forms.Label lbT3;
        private System.Windows.Forms.TextBox tbLat;
        private System.Windows.Forms.Label lbTempP;
        private System.Windows.Forms.Label lbIDP;
        private System.Windows.Forms.Label lbTiltP;
        private System.Windows.Forms.Label lbU2P;
        private System.Windows.Forms.Label lbFsP;
        private System.Windows.Forms.Label lbQcP;
        private System.Windows.Forms.TextBox tbOp;
        private System.Windows.Forms.Button btnTest;
        private System.Windows.Forms.Button btnCone;
        /// <summary>
        /// Opened only by btnSelProbe_Click. btnOk_Click and New_Test_Closed close it, and
        /// TProbe_Tick reads from it.
        /// </summary>
        private System.IO.Ports.SerialPort RS485;
        private System.Windows.Forms.Timer TProbe;
        private System.Windows.Forms.TabPage tabProject;
        private System.Windows.Forms.Button btnTestN;
        private System.Windows.Forms.Button btnSite;
        private System.Windows.Forms.Button btnCancel;
        private System.Windows.Forms.TextBox tbCliCom;
        private System.Windows.Forms.Label lbT2;
        private System.Windows.Forms.Label lbDate;
        private System.Windows.Forms.Label lbSeis;
        private System.Windows.Forms.Label lbasterix;
        /// <summary>
        /// These reading labels double as state. btnOk_Click treats the text "0" as a reading not
        /// yet received.
        /// </summary>
        private System.Windows.Forms.Label tbQc;
        private System.Windows.Forms.Label tbTemp;
        private System.Windows.Forms.Label tbTilt;
        private System.Windows.Forms.Label tbU2;
        private System.Windows.Forms.Label tbFs;
        private System.Windows.Forms.Label tbCode;
        /// <summary>
        /// Its text is also state for TProbe_Tick. "---" means not yet known, and entry 1 followed
        /// by " S3X" is the 115200 case set in btnSelProbe_Click.
        /// </summary>
        private System.Windows.Forms.Label tbSeismic;
        private System.Windows.Forms.Label tbDate;
        private System.Windows.Forms.Button btnNewSite;
        private System.Windows.Forms.TextBox tbSiteNew;
        private System.Windows.Forms.ListView sites;
        private System.Windows.Forms.Button btnDelSite;
        private System.Windows.Forms.Label lbSN;
        private System.Windows.Forms.Label lbOLN;
        private System.Windows.Forms.Label tbTempe;
        private System.Windows.Forms.Label lbTempe;
        private System.Windows.Forms.ListView tests;
        private System.Windows.Forms.Label lbT13;
        private System.Windows.Forms.TextBox tbDiaCone;
        private System.Windows.Forms.TextBox tbDiaSleeve;
    }
}
