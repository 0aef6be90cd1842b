/*
 * Runs one cone-penetration test at a time on a Windows CE unit and saves it. A new or opened test
 * goes through StartP and e_Start, which open the probe and encoder ports, start the CSV file and
 * enable two 200 ms timers. TProbe_Tick shows live probe values and alert colours. TEnc_Tick
 * writes one CSV row and one chart point per new centimetre of depth. Stop closes everything after
 * three clicks on the stop button. All state is shared through Dati, and the seismic page reuses
 * the RS485 port and a digital I/O pin to trigger boxes, then draws, stacks and exports the waves
 * they return.
 */
using System;
using System.IO;
using System.IO.Ports;
using System.Text;
using System.Threading;
using System.Windows.Forms;
using System.Drawing;
using Charts;
using Microsoft.WindowsCE.Forms;
using System.Diagnostics;
using System.Collections.Generic;

namespace PriviMex
{
    /// <summary>
    /// Holds a single test run: one CSV writer, one Encoder, one Punta and one RS485 port, so every
    /// entry point (New, Open, Start, tab changes, seismic shots) works on these same fields and
    /// depends on the order in which they were called.
    /// </summary>
    public class DCU : System.Windows.Forms.Form
    {
        /// <summary>
        /// Enc and Pun are created fresh by StartP for each run; PunS is the probe handed to Seis,
        /// or null when only saved seismic files are browsed, so SeisInit knows whether to close
        /// the probe port and wake the boxes.
        /// </summary>
        private Encoder Enc;
        private Punta Pun;
        private Punta PunS;

        private System.ComponentModel.IContainer components;

        /// <summary>
        /// TProbe and TEnc both tick every 200 ms once e_Start enables them; tstanby ticks every 30
        /// s and switches the backlight off.
        /// </summary>
        private System.Windows.Forms.Timer TProbe;
        private System.Windows.Forms.Timer TEnc;
        private System.Windows.Forms.Timer tstanby;

        #region control's variables

        private System.Windows.Forms.TabControl tabTestMain;
        private System.Windows.Forms.TabPage Charts;
        private System.Windows.Forms.TabPage DissTest;
        private System.Windows.Forms.TabPage TempTest;
        private System.Windows.Forms.TabPage Seismic;
        private System.Windows.Forms.TabPage Live;

        private Charts.DT DTD;
        private Charts.DT DTT;

        private Charts.ChartCptu CC1;
        private Charts.ChartCptu CC2;
        private Charts.ChartCptu CC3;
        private Charts.ChartCptu CC4;
        private Charts.ChartCptu CC5;

        private System.Windows.Forms.Panel pLeft;
        private System.Windows.Forms.Panel pTop;
        private System.Windows.Forms.Panel pChartFix;

        protected System.Windows.Forms.PictureBox pbScale1;
        protected System.Windows.Forms.PictureBox pbScale2;
        private System.Windows.Forms.PictureBox pbS2;
        private System.Windows.Forms.PictureBox pbS1;
        private System.Windows.Forms.PictureBox pBLive;
        private System.Windows.Forms.PictureBox pbBack;
        private System.Windows.Forms.PictureBox pbDist;
        private System.Windows.Forms.PictureBox pbLPF;
        private System.Windows.Forms.PictureBox pbAddNote;
        private System.Windows.Forms.PictureBox Stamp;
        private System.Windows.Forms.PictureBox btnAbout;

        protected System.Windows.Forms.Button cmdStop;
        protected System.Windows.Forms.Button cmdTrig;

        private System.Windows.Forms.Button cmdVPVS;
        private System.Windows.Forms.Button cmdREnc;
        private System.Windows.Forms.Button btnSettings;
        private System.Windows.Forms.Button btnTest;
        private System.Windows.Forms.Button btnClose;
        private System.Windows.Forms.Button btnStart;
        private System.Windows.Forms.Button btnOpen;
        private System.Windows.Forms.Button btnNew;
        private System.Windows.Forms.Button btnBack;
        private System.Windows.Forms.Button btnFS;
        private System.Windows.Forms.Button btnchk;
        private System.Windows.Forms.Button cmdMax;
        private System.Windows.Forms.Button cmdMin;
        private System.Windows.Forms.TextBox LtbValTemp;
        private System.Windows.Forms.TextBox LtbValSpeed;
        private System.Windows.Forms.TextBox LtbValDepth;
        private System.Windows.Forms.Label lbUnit3;
        private System.Windows.Forms.Label lbType3;
        private System.Windows.Forms.Label lbUnit2;
        private System.Windows.Forms.Label lbType2;
        private System.Windows.Forms.Label lbUnit1;
        private System.Windows.Forms.Label lbType1;
        private System.Windows.Forms.TextBox LtbValTime;
        private System.Windows.Forms.Label lbUnit4;
        private System.Windows.Forms.Label lbType4;
        private System.Windows.Forms.Label tbLiveSpeed;
        private System.Windows.Forms.Label tbLiveTilt;
        private System.Windows.Forms.Label tbLiveFs;
        private System.Windows.Forms.Label tbLiveU2;
        private System.Windows.Forms.Label tbLiveQc;
        private System.Windows.Forms.Label tbLiveTemp;
        private System.Windows.Forms.Label tbLiveDepth;
        private System.Windows.Forms.Label lbUMTemp;
        private System.Windows.Forms.Label lbUMTilt;
        private System.Windows.Forms.Label lbUMDepth;
        private System.Windows.Forms.Label lbUMSpeed;
        private System.Windows.Forms.Label lbUMU2;
        private System.Windows.Forms.Label lbUMFs;
        private System.Windows.Forms.Label lbUMQc;
        private System.Windows.Forms.Label lbWave;
        private System.Windows.Forms.Label lV1;
        private System.Windows.Forms.Label lV2;
        private System.Windows.Forms.NumericUpDown nudDist;
        private System.Windows.Forms.NumericUpDown nudFreqL;
        private System.Windows.Forms.NumericUpDown nudFreqH;
        private System.Windows.Forms.TextBox tbSDepth;

        private System.Windows.Forms.TreeView tvTests;
        private System.Windows.Forms.ListView lvTests;

        private Microsoft.WindowsCE.Forms.InputPanel InPan;

        #endregion

        private About Abt = new About();
        private LoadTest LT = new LoadTest();
        private Check chk;

        /// <summary>
        /// Defaults to COM3 at 115200 baud; the seismic code closes and reopens it at 9600 or
        /// 115200, and every write in this form is wrapped by raising and lowering DIO pin 2.
        /// </summary>
        protected System.IO.Ports.SerialPort RS485;

        /// <summary>
        /// DataLong is the sample count per trace and intervalms the sample spacing, set by
        /// SeisInit or cmdTrig_Click: 2400 and 0.25 for geophone S waves, 4800 and 0.0625 for
        /// geophone P waves, 18000 and 1/30 otherwise.
        /// </summary>
        private int DataLong;
        private double intervalms;
        /// <summary>
        /// Depth gap in cm between the two sensors of one box: 2 with geophones, 50 otherwise; it
        /// is subtracted from the shot depth in every exported file name.
        /// </summary>
        private int secondSensor;

        /// <summary>
        /// isOnAcq is true while a live run owns the ports and writer; ContinueAcq is set by
        /// btnOpen_Click so that the next start appends to the existing CSV and skips the zero
        /// dialog.
        /// </summary>
        private bool isOnAcq;
        private bool ContinueAcq;

        /// <summary>
        /// Depth of the last recorded row, checked by TEnc_Tick against the 10000-row limit.
        /// </summary>
        private int lastDepth = 1;
        /// <summary>
        /// Countdown for the three-click stop; its value is shown inside the stop button text.
        /// </summary>
        private int ClickButton = 3;
        /// <summary>
        /// Tab shown before the current one; used to strip its *** marker and to jump back when a
        /// tab may not be opened.
        /// </summary>
        private int OldSelectedIndex;
        private System.IO.TextWriter w1;
        private Settings Setting = new Settings();

        private bool standby;

        /// <summary>
        /// Each language takes a block of lines: 31 in langStr and 12 in langStrMsg, so a text is
        /// read at Language * 31 + k or Language * 12 + k.
        /// </summary>
        private string[] langStr;
        private string[] langStrMsg;

        /// <summary>
        /// Formats CSV numbers with the decimal separator from the file settings and no group
        /// separator, so the column separator is not broken by digit grouping.
        /// </summary>
        System.Globalization.NumberFormatInfo provider = new System.Globalization.NumberFormatInfo();

        private System.Diagnostics.Process print = new System.Diagnostics.Process();

        #region variabili seismic        

        Bitmap bmap1, bmap2, bmapScale;
        Graphics g1, g2, gScale;
        /// <summary>
        /// Trace buffers for the two sensors or boxes; for geophone S waves each list interleaves
        /// two components (even index, then odd), so it holds 2 * DataLong values. The Temp lists
        /// hold a new shot while stacking, and the F lists hold band-pass filtered copies.
        /// </summary>
        List<double> WaveG1 = new List<double>(0);
        List<double> WaveG2 = new List<double>(0);
        List<double> WaveG1F = new List<double>(0);
        List<double> WaveG2F = new List<double>(0);
        List<double> WaveG1Temp = new List<double>(0);
        List<double> WaveG2Temp = new List<double>(0);

        private SolidBrush bBrush = new SolidBrush(Color.Black);

        private Pen GridPen = new Pen(Color.Black);
        private Pen GridPenLight = new Pen(Color.Gray);
        private Pen ChartPen = new Pen(Color.Black, 2);
        private Pen ChartPen2 = new Pen(Color.Red, 2);
        private Pen Interval = new Pen(Color.Red);

        Font font = new System.Drawing.Font("Verdana", 8.0f, System.Drawing.FontStyle.Bold);
        /// <summary>
        /// GDScale is the vertical full scale times 100: a sample of GDScale / 100 reaches the edge
        /// of the grid. ratioScale turns a sample into pixels as (plot height - 60) / GDScale *
        /// 100, and it is halved when drawing around the mid line.
        /// </summary>
        private double GDScale = 1;
        private double ratioScale;
        private int SampleInt;
        private int SampleBegLabel;
        private int SampleIntLabel;

        /// <summary>
        /// writesbuff holds up to four command bytes, one per box channel; rispbuff holds their
        /// echoes; buffRaw receives a raw geophone frame, and buff1/buff2 hold it unpacked into 4
        /// header bytes, 4800 16-bit samples and 4 trailer bytes.
        /// </summary>
        byte[] writesbuff = new byte[4];
        byte[] readsbuff;
        byte[] rispbuff = new byte[7];
        byte[] buffRaw = new byte[14408 + 8];
        byte[] buff1 = new byte[9600 + 16];
        byte[] buff2 = new byte[9600 + 16];

        private string SelectedWave = "";
        private string SelectedPath = "";
        private int bytesRead;
        /// <summary>
        /// Shared idle-poll counter: read loops stop at 100, and VisWaves checks that it stayed
        /// below 100 to tell that the whole frame arrived.
        /// </summary>
        private int timeout;
        /// <summary>
        /// Set to 1 by ReadGeo when a box sent a full frame; DataS2OK also multiplies the second
        /// box's samples, so a silent second box gives a flat trace.
        /// </summary>
        private int DataS1OK;
        private int DataS2OK;
        /// <summary>
        /// Polarity multiplier, -1 or 1, applied to the first channel of a trace when drawing and
        /// exporting.
        /// </summary>
        private int Changepol = -1;
        /// <summary>
        /// Export choice from the settings: 1 writes RAV files, 2 writes SPAS files, 3 writes both;
        /// the combined G file is always written.
        /// </summary>
        private int SettFF;
        private IntPtr hDIO;

        private TreeNode PrevNode;

        private double mean1;
        private double mean2;

        #endregion

        #region Init

        /// <summary>
        /// The call order matters: InitializeComponent must create the controls before LangLoad
        /// writes their texts, and GetSettings must run before NSrods and the standby timer are
        /// read from Setting.
        /// </summary>
        public DCU(System.Windows.Forms.Form loading)
        {
            InitializeComponent();

            LangLoad(Dati.Language);

            LtbValTime.Text = "";

            // Turns the backlight on at start, which matches standby = false so that screen_on and
            // tstanby_Tick begin from a lit screen.
            new System.Diagnostics.Process()
            {
                StartInfo =
                {
                    FileName = "\\Windows\\ndcucfg.exe",
                    Arguments = "-c \"backlight on\"",
                    UseShellExecute = false
                }
            }.Start();
            standby = false;

            // The print process is set up once here; Stamp_Click closes any earlier instance and
            // starts it again.
            print.StartInfo.UseShellExecute = false;
            print.StartInfo.FileName = "\\FFSDISK\\sm.exe";

            WindowState = FormWindowState.Maximized;

            // No test is open yet, so Start and Stop are disabled and the rod-change counter
            // starts at zero.
            cmdREnc.Visible = false;
            btnStart.Enabled = false;
            btnClose.Enabled = false;
            Dati.Cambioasta = 0;

            Setting.GetSettings();

            Dati.NonStRods = Setting.NSrods;

            CC1.Init();
            CC2.Init();
            CC3.Init();
            CC4.Init();
            CC5.Init();
            CC1.Refreshing += new System.EventHandler(CC1_Refreshing);
            tstanby.Enabled = Setting.Sby;
            OldSelectedIndex = 0;

            // Refreshes the FFSDISK copy of sm.exe from the hard disk on every launch, overwriting
            // the old copy.
            if (File.Exists("\\Hard Disk\\sm.exe"))
            {
                File.Copy("\\Hard Disk\\sm.exe", "\\FFSDISK\\sm.exe", true);
            }

            // All test files live under \Storage Card; without that folder the first message pair
            // of the language is shown and the form closes.
            if (Directory.Exists("\\Storage Card"))
            {
                loading.Close();
            }
            else
            {
                loading.Close();
                MsgPP mPP = new MsgPP();
                mPP.setMsg(langStrMsg[Dati.Language * 12], langStrMsg[Dati.Language * 12 + 1], 1, true);
                mPP.ShowDialog();
                this.Close();
            }
        }
        #endregion

        #region local function

        /// <summary>
        /// Page interface languages text
        /// </summary>
        private void LangLoad(int Lang)
        {
            DTD.SetLang(Lang);
            DTT.SetLang(Lang);
            langStr = global::TGAS12.Properties.Resources.LangMain.Replace("\r", "").Split('\n');
            this.Text = langStr[Lang * 31];
            Charts.Text = langStr[Lang * 31 + 1];
            Live.Text = langStr[Lang * 31 + 2];
            DissTest.Text = langStr[Lang * 31 + 3];
            TempTest.Text = langStr[Lang * 31 + 4];
            Seismic.Text = langStr[Lang * 31 + 6];
            btnBack.Text = langStr[Lang * 31 + 8];
            btnSettings.Text = langStr[Lang * 31 + 9];
            btnOpen.Text = langStr[Lang * 31 + 10];
            btnFS.Text = langStr[Lang * 31 + 11];
            cmdREnc.Text = langStr[Lang * 31 + 12];
            btnchk.Text = langStr[Lang * 31 + 13];
            btnAbout.Text = langStr[Lang * 31 + 14];
            btnTest.Text = langStr[Lang * 31 + 15];
            btnNew.Text = langStr[Lang * 31 + 16];
            btnStart.Text = langStr[Lang * 31 + 17];
            // The stop button text is built from two pieces around the remaining click count, here
            // 3; btnClose_Click rebuilds it after each click.
            btnClose.Text = langStr[Lang * 31 + 18] + "3" + langStr[Lang * 31 + 19];
            lbType1.Text = langStr[Lang * 31 + 20];
            lbType2.Text = langStr[Lang * 31 + 21];
            lbType3.Text = langStr[Lang * 31 + 22];
            lbWave.Text = langStr[Lang * 31 + 23];
            cmdTrig.Text = langStr[Lang * 31 + 24];
            cmdStop.Text = langStr[Lang * 31 + 25];
            lV2.Text = langStr[Lang * 31 + 26];

            // Message lines use '|' to mark line breaks, which are turned into CR LF once here so
            // that MsgPP shows multi-line text.
            langStrMsg = global::TGAS12.Properties.Resources.LangMainMsg.Replace("\r", "").Split('\n');
            for (int i = 0; i < langStrMsg.Length; i++)
            {
                langStrMsg[i] = langStrMsg[i].Replace("|", "\r\n");
            }

            // Language 0 keeps the image loaded by InitializeComponent; only languages 1 to 3 swap
            // the live-page picture.
            if (Lang == 1)
            {
                pBLive.Image = global::TGAS12.Properties.Resources.schermata_piezocono_live_IT;
            }
            else if (Lang == 2)
            {
                pBLive.Image = global::TGAS12.Properties.Resources.schermata_piezocono_live_FR;
            }
            else if (Lang == 3)
            {
                pBLive.Image = global::TGAS12.Properties.Resources.schermata_piezocono_live_ES;
            }
        }

        /// <summary>
        /// Starts the acquisition, asking for the zero reading when a new test begins
        /// </summary>
        void StartP()
        {
            // A new Encoder and Punta are made for every start. A continued test starts at once; a
            // new one first needs the zero dialog to return OK, and it clears the depth box before
            // starting.
            Enc = new Encoder();
            Pun = new Punta();

            Dati.Cambioasta = 0;
            isOnAcq = true;
            if (ContinueAcq)
            {
                e_Start();
            }
            else
            {
                if (new Zero(false).ShowDialog() == DialogResult.OK)
                {
                    LtbValDepth.Text = "";
                    e_Start();
                }
            }
        }

        /// <summary>
        /// Stop,end
        /// </summary>
        void Stop()
        {
            // The timers are stopped before the ports close, so no tick can read from a closed
            // port.
            TProbe.Enabled = false;

            TEnc.Enabled = false;

            // Ports and writer are closed only when a run opened them; after Open without Start,
            // isOnAcq is false and only the screen is reset.
            if (isOnAcq)
            {
                Pun.RS485_Close();

                Enc.RS232_Close();
            }

            Text = "TELLAZA TGAS-12 S-CPTu SYSTEM";
            cmdREnc.Visible = false;
            btnTest.Enabled = btnSettings.Enabled = btnchk.Enabled = btnAbout.Enabled = btnFS.Enabled = true;
            btnStart.Enabled = btnClose.Enabled = false;

            // Ending a real run closes the CSV and shows the final zero dialog; ContinueAcq is
            // cleared so the next start writes a new file.
            if (isOnAcq) { w1.Close(); new Zero(true).ShowDialog(); LtbValSpeed.Text = "0"; }
            ContinueAcq = false;
            tabTestMain.Visible = false;
            LtbValTime.Text = "";

            CC1.ColAlert = CC2.ColAlert = CC3.ColAlert = CC5.ColAlert = tbLiveQc.BackColor = tbLiveFs.BackColor = tbLiveU2.BackColor = tbLiveTilt.BackColor = LtbValSpeed.BackColor = tbLiveSpeed.BackColor = Color.WhiteSmoke;

            BackColor = Color.Silver;

            if (isOnAcq) { isOnAcq = false; }
        }

        /// <summary>
        /// Initiate communication, integration acquisition
        /// </summary>
        private void e_Start()
        {
            if (Dati.Probe.TempOn == 1) { TempTest.Text = langStr[Dati.Language * 31 + 4]; } else { TempTest.Text = langStr[Dati.Language * 31 + 5]; }

            // The seismic page counts as present when the seismic baud setting is 115200 or any
            // geophone is configured; tabTest_SelectedIndexChanged uses the same test before
            // opening it.
            if (Dati.SSett.baudrate == 115200 || Dati.SSett.Geophone > 0) { Seismic.Text = langStr[Dati.Language * 31 + 6]; } else { Seismic.Text = langStr[Dati.Language * 31 + 7]; }

            tabTestMain.Visible = true; tabTestMain.SelectedIndex = 0;

            // Marks the shown tab with ***; tabTest_SelectedIndexChanged trims the marker from the
            // tab being left.
            if (!tabTestMain.TabPages[tabTestMain.SelectedIndex].Text.Contains("***"))
            {
                tabTestMain.TabPages[tabTestMain.SelectedIndex].Text = "***" + tabTestMain.TabPages[tabTestMain.SelectedIndex].Text + "***";
            }

            // The encoder reset button appears only for probes whose name contains "N" or when
            // non-standard rods are set.
            if (Dati.Probe.Name.Contains("N") || Dati.NonStRods) { cmdREnc.Visible = true; }

            btnStart.Enabled = btnTest.Enabled = btnchk.Enabled = btnAbout.Enabled = btnSettings.Enabled = btnFS.Enabled = false;

            ClickButton = 3;

            btnClose.Text = langStr[Dati.Language * 31 + 18] + ClickButton + langStr[Dati.Language * 31 + 19];

            btnClose.Enabled = true;

            // Pitch and roll are computed before the ports open, so the first readings use them.
            Calcola.calculatePitchRoll();

            // A new run overwrites the CSV and writes metadata lines, the zero values, then the
            // column header row; TimeStampLoad is reset so elapsed time starts at zero.
            if (!ContinueAcq)
            {
                provider.NumberDecimalSeparator = Dati.FileSett.floating;
                provider.NumberGroupSeparator = "";

                // The file is \Storage Card\<Site>\<Name>.CSV; StreamWriter does not create
                // folders, so the Site folder must already exist.
                w1 = new StreamWriter("\\Storage Card\\" + Dati.FileInfo.Site + "\\" + Dati.FileInfo.Name + ".CSV", false);

                w1.Write("Location:" + Dati.FileSett.divchar + Dati.FileInfo.Location + "\n");
                w1.Write("Date:" + Dati.FileSett.divchar + Dati.FileInfo.Date + "\n");
                w1.Write("Prehole Mode:" + Dati.FileSett.divchar + Dati.FileInfo.PreholeMode + "\n");
                w1.Write("Prehole Depth:" + Dati.FileSett.divchar + Dati.FileInfo.PreholeDepth + "\n");
                w1.Write("Hydrostatic Line:" + Dati.FileSett.divchar + Dati.FileInfo.Hydro + "\n");
                w1.Write("Probe Code:" + Dati.FileSett.divchar + Dati.FileInfo.ProbeCode + "\n");
                w1.Write("Ground Level:" + Dati.FileSett.divchar + Dati.FileInfo.GroundLevel + "\n");
                w1.Write("Lat.:" + Dati.FileSett.divchar + Dati.FileInfo.Lat + "\n");
                w1.Write("Lon.:" + Dati.FileSett.divchar + Dati.FileInfo.Lon + "\n");
                w1.Write("Comments:" + Dati.FileSett.divchar + Dati.FileInfo.Comments + "\n");
                w1.Write("Operator:" + Dati.FileSett.divchar + Dati.FileInfo.Operator + "\n");
                w1.Write("CompanyClient:" + Dati.FileSett.divchar + Dati.FileInfo.CompanyClient + "\n");
                w1.Write("SeisON:" + Dati.FileSett.divchar + Dati.SSett.baudrate + "\n");
                w1.Write("GeoON:" + Dati.FileSett.divchar + Dati.SSett.Geophone + "\n");
                w1.Write("TempON:" + Dati.FileSett.divchar + Dati.Probe.TempOn + "\n");

                w1.Write("P. Qc:" + Dati.FileSett.divchar + Dati.Probe.Qc + "\n");
                w1.Write("P. Fs:" + Dati.FileSett.divchar + Dati.Probe.Fs + "\n");
                w1.Write("P. U2:" + Dati.FileSett.divchar + Dati.Probe.U2 + "\n");
                w1.Write("P. Tilt:" + Dati.FileSett.divchar + Dati.Probe.Tilt + "\n");
                w1.Write("P. Temp:" + Dati.FileSett.divchar + Dati.Probe.Tempe + "\n");

                // Each zero line holds the raw value from ZeroV[0..3] and the matching ZeroV[4..7]
                // value formatted with the file's decimal separator.
                w1.Write("Z. Qc:" + Dati.FileSett.divchar + Dati.ZeroV[0] + Dati.FileSett.divchar + Convert.ToString(Dati.ZeroV[4], provider) + "\n");
                w1.Write("Z. Fs:" + Dati.FileSett.divchar + Dati.ZeroV[1] + Dati.FileSett.divchar + Convert.ToString(Dati.ZeroV[5], provider) + "\n");
                w1.Write("Z. U2:" + Dati.FileSett.divchar + Dati.ZeroV[2] + Dati.FileSett.divchar + Convert.ToString(Dati.ZeroV[6], provider) + "\n");
                w1.Write("Z. Tilt:" + Dati.FileSett.divchar + Dati.ZeroV[3] + Dati.FileSett.divchar + Convert.ToString(Dati.ZeroV[7], provider) + "\n");

                w1.Write("Depth" + Dati.FileSett.divchar + "Qc" + Dati.FileSett.divchar + "Fs" + Dati.FileSett.divchar + "U2" + Dati.FileSett.divchar + "Rf" + Dati.FileSett.divchar + "Temp" + Dati.FileSett.divchar + "Tilt" + Dati.FileSett.divchar + "Speed" + Dati.FileSett.divchar + "Qt" + Dati.FileSett.divchar + "Time\n");

                w1.Flush();

                Dati.DataElab.TimeStampLoad = 0;
            }
            else
            {
                provider.NumberDecimalSeparator = Dati.FileSett.floating;
                provider.NumberGroupSeparator = "";
                // A continued test appends to the same CSV and keeps whatever TimeStampLoad
                // already holds, so elapsed time carries on from it.
                w1 = new StreamWriter("\\Storage Card\\" + Dati.FileInfo.Site + "\\" + Dati.FileInfo.Name + ".CSV", true);
            }

            // Elapsed time in TProbe_Tick is measured from this moment and added to TimeStampLoad.
            Dati.DataElab.StartTimeStamp = DateTime.Now; 

            // Settings are reloaded on every start, so chart scales chosen in Settings take effect
            // for this run.
            Setting.GetSettings();

            CC1.ScaleX = Setting.AsQc;

            CC2.ScaleX = Setting.AsFs;

            CC3.ScaleX = Setting.AsU2;

            CC4.ScaleX = Setting.AsRf;

            CC5.ScaleX = Setting.AsTilt;

            // Ports are opened before the timers are enabled, because each tick reads from them.
            Pun.RS485_Open();

            Enc.RS232_Start();

            TProbe.Enabled = true;
           
            TEnc.Enabled = true;

            Focus();
        }

        #endregion

        #region My methods

        // Reads the probe and refreshes live values, charts and alerts
        private void TProbe_Tick(object sender, System.EventArgs e)
        {
            // Cambioasta becomes 2 through cmdREnc_Click; the green background stays until
            // TEnc_Tick records a centimetre and sets it back to Silver.
            if (Dati.Cambioasta == 2) { BackColor = Color.Green; }

            // The values shown below are taken from Dati.DataElabRT after this read.
            Pun.RS485_Read();

            // In raw mode the derived Rf and Qt are zeroed before display.
            if (Setting.Dtraw) { Dati.DataElabRT.Rf = 0; Dati.DataElabRT.Qt = 0; }

            CC1.WNumVal(Math.Round(Dati.DataElabRT.Qc, 2));
            CC2.WNumVal(Math.Round(Dati.DataElabRT.Fs, 2));
            CC3.WNumVal(Math.Round(Dati.DataElabRT.U2, 2));
            CC4.WNumVal(Math.Round(Dati.DataElabRT.Rf, 2));
            CC5.WNumVal(Math.Round(Dati.DataElabRT.Tilt, 2));

            tbLiveQc.Text = Math.Round(Dati.DataElabRT.Qc, 2).ToString();
            tbLiveFs.Text = Math.Round(Dati.DataElabRT.Fs, 2).ToString();
            tbLiveU2.Text = Math.Round(Dati.DataElabRT.U2, 2).ToString();
            tbLiveTilt.Text = Math.Round(Dati.DataElabRT.Tilt, 2).ToString();

            // If a temperature sensor is present show its value, otherwise dashes
            if (Dati.Probe.TempOn == 1)
            {
                tbLiveTemp.Text = Math.Round(Dati.DataElabRT.Tempe, 2).ToString();
                LtbValTemp.Text = Math.Round(Dati.DataElabRT.Tempe, 2).ToString();
            }
            else
            {
                tbLiveTemp.Text = "-----";
                LtbValTemp.Text = "-----";
            }

            // Elapsed time
            TimeSpan timeSpan = DateTime.Now.Subtract(Dati.DataElab.StartTimeStamp);
            // Seconds are summed from the hours, minutes and seconds of the span. For example, a
            // span of 1 h 2 min 5 s with TimeStampLoad 100 gives 3825, shown as 01:03:45.
            Dati.DataElab.TimeStamp = Dati.DataElab.TimeStampLoad + timeSpan.Hours * 3600 + timeSpan.Minutes * 60 + timeSpan.Seconds;
            long hours = Dati.DataElab.TimeStamp / 3600, minutes = (Dati.DataElab.TimeStamp - hours * 3600) / 60, seconds = Dati.DataElab.TimeStamp % 60;
            LtbValTime.Text = Convert.ToString(hours).PadLeft(2, '0') + ":" + Convert.ToString(minutes).PadLeft(2, '0') + ":" + Convert.ToString(seconds).PadLeft(2, '0');

            // The dissipation and temperature controls receive U2 and temperature on every tick,
            // even when their tab is hidden.
            DTD.SetValue(Dati.DataElabRT.U2);

            DTT.SetValue(Dati.DataElabRT.Tempe);

            // Alert colors
            if (Dati.DataElabRT.Qc > Setting.AlQc) { CC1.ColAlert = tbLiveQc.BackColor = Color.Red; }
            else if (Dati.DataElabRT.Qc > (Setting.AlQc * 0.90)) { CC1.ColAlert = tbLiveQc.BackColor = Color.Orange; }
            else { CC1.ColAlert = tbLiveQc.BackColor = Color.WhiteSmoke; }

            if (Dati.DataElabRT.Fs > Setting.AlFs) { CC2.ColAlert = tbLiveFs.BackColor = Color.Red; }
            else if (Dati.DataElabRT.Fs > (Setting.AlFs * 0.90)) { CC2.ColAlert = tbLiveFs.BackColor = Color.Orange; }
            else { CC2.ColAlert = tbLiveFs.BackColor = Color.WhiteSmoke; }

            if (Dati.DataElabRT.U2 > Setting.AlU2) { CC3.ColAlert = tbLiveU2.BackColor = Color.Red; }
            else if (Dati.DataElabRT.U2 > (Setting.AlU2 * 0.90)) { CC3.ColAlert = tbLiveU2.BackColor = Color.Orange; }
            else { CC3.ColAlert = tbLiveU2.BackColor = Color.WhiteSmoke; }

            if (Dati.DataElabRT.Tilt > Setting.AlTilt) { CC5.ColAlert = tbLiveTilt.BackColor = Color.Red; }
            else if (Dati.DataElabRT.Tilt > (Setting.AlTilt * 0.90)) { CC5.ColAlert = tbLiveTilt.BackColor = Color.Orange; }
            else { CC5.ColAlert = tbLiveTilt.BackColor = Color.WhiteSmoke; }
        }

        // Reads the encoder and records a row for every new centimetre
        private void TEnc_Tick(object sender, System.EventArgs e)
        {
            // Hydrostatic value passed with U2 to the pore-pressure chart; it stays 0 above the
            // water line.
            double Wd = 0;

            Enc.RS232_Read();
            // Catches up one centimetre per pass, so a fast push can write several rows in one
            // tick. The loop ends only when DataElab.Depth reaches the raw depth plus the offset,
            // so each pass must advance it, as the rod-change branch does with ++.
            while ((Dati.dataRaw.Depth + Dati.DepthOffset > Dati.DataElab.Depth))
            {
                // Stops the run once 10000 rows have been recorded past the prehole; for example,
                // with an offset of 100, this happens when lastDepth reaches 10099.
                if (lastDepth - Dati.DepthOffset + 1 >= 10000)
                {
                    this.Stop();
                    return;
                }

                // During a rod change the next Cambioasta centimetres are skipped without
                // elaboration, and the rows written for them reuse the previous elaborated values.
                if (Dati.Cambioasta > 0) { Dati.DataElab.Depth++; Dati.Cambioasta--; }
                else
                {
                    Calcola.ElabData();
                    if (Setting.Dtraw) { Dati.DataElab.Rf = 0; Dati.DataElab.Qt = 0; }
                }

                lastDepth = Dati.DataElab.Depth;
                LtbValDepth.Text = Dati.DataElab.Depth.ToString();
                LtbValSpeed.Text = Dati.DataElab.Speed.ToString();

                if (w1 != null)
                {
                    w1.Write(
                        Convert.ToString(Dati.DataElab.Depth, provider) + Dati.FileSett.divchar +
                        Convert.ToString(Math.Round(Dati.DataElab.Qc, 2), provider) + Dati.FileSett.divchar +
                        Convert.ToString(Math.Round(Dati.DataElab.Fs, 2), provider) + Dati.FileSett.divchar +
                        Convert.ToString(Math.Round(Dati.DataElab.U2, 2), provider) + Dati.FileSett.divchar +
                        Convert.ToString(Math.Round(Dati.DataElab.Rf, 2), provider) + Dati.FileSett.divchar +
                        Convert.ToString(Math.Round(Dati.DataElab.Tempe, 2), provider) + Dati.FileSett.divchar +
                        Convert.ToString(Math.Round(Dati.DataElab.Tilt, 2), provider) + Dati.FileSett.divchar +
                        Convert.ToString(Math.Round(Dati.DataElab.Speed, 2), provider) + Dati.FileSett.divchar +
                        Convert.ToString(Math.Round(Dati.DataElab.Qt, 2), provider) + Dati.FileSett.divchar +
                        Convert.ToString(Dati.DataElab.TimeStamp, provider) + "\n");
                    // The writer is flushed only at depths that are multiples of 20, so up to 19
                    // rows can still be buffered between flushes.
                    if ((Dati.DataElab.Depth % 20) == 0) { w1.Flush(); }
                }

                // Push speed bands in cm/s: above 2.5 is red, above 2.2 or below 1.8 is orange,
                // and 1.8 to 2.2 is normal.
                if (Dati.DataElab.Speed > 2.5) { LtbValSpeed.BackColor = tbLiveSpeed.BackColor = Color.Red; } else if (Dati.DataElab.Speed > 2.2 || Dati.DataElab.Speed < 1.8) { LtbValSpeed.BackColor = tbLiveSpeed.BackColor = Color.Orange; } else { LtbValSpeed.BackColor = tbLiveSpeed.BackColor = Color.WhiteSmoke; }

                tbLiveDepth.Text = Dati.DataElab.Depth.ToString();

                tbLiveSpeed.Text = Dati.DataElab.Speed.ToString();

                BackColor = Color.Silver;

                // Below the water line Wd = (Depth - Hydro) * 0.098; for example, Depth 300 and
                // Hydro 100 give 19.6. Exactly at the line, -100000 is passed instead.
                if (Dati.DataElab.Depth > Dati.FileInfo.Hydro) { Wd = (Dati.DataElab.Depth - Dati.FileInfo.Hydro) * 0.098; }

                if (Dati.DataElab.Depth == Dati.FileInfo.Hydro) { Wd = -100000; }

                // Each chart stores the row's value first and then redraws.
                CC1.MemValChart(Dati.DataElab.Qc, 0);
                CC1.DrawValChart();

                CC2.MemValChart(Dati.DataElab.Fs, 0);
                CC2.DrawValChart();

                CC3.MemValChart(Dati.DataElab.U2, Wd);
                CC3.DrawValChart();

                CC4.MemValChart(Dati.DataElab.Rf, 0);
                CC4.DrawValChart();

                CC5.MemValChart(Dati.DataElab.Tilt, 0);
                CC5.DrawValChart();
            }
        }
        #endregion

        #region AddEvents

        /// <summary>
        /// The backlight is held on while the dialog is open. On OK, depth and offset start at the
        /// prehole depth, the charts are cleared and marked with the prehole, and StartP runs; on
        /// cancel, only the toolbar and standby timer are restored.
        /// </summary>
        private void btnNew_Click(object sender, System.EventArgs e)
        {
            screen_on(false);

            if (new New_Test(Setting).ShowDialog() == DialogResult.OK)
            {
                Dati.DataElab.Depth = Dati.FileInfo.PreholeDepth;

                Dati.DepthOffset = Dati.FileInfo.PreholeDepth;

                CC1.Init();
                CC2.Init();
                CC3.Init();
                CC4.Init();
                CC5.Init();

                CC1.SetPrehole(Dati.FileInfo.PreholeDepth);
                CC2.SetPrehole(Dati.FileInfo.PreholeDepth);
                CC3.SetPrehole(Dati.FileInfo.PreholeDepth);
                CC4.SetPrehole(Dati.FileInfo.PreholeDepth);
                CC5.SetPrehole(Dati.FileInfo.PreholeDepth);

                Text = "TELLAZA TGAS-12 S-CPTu SYSTEM" + " - " + Dati.FileInfo.Name;

                Charts.Enabled = Live.Enabled = DissTest.Enabled = TempTest.Enabled = Seismic.Enabled = true;

                btnBack_Click(sender, e);

                StartP();
            }
            else
            {
                btnBack_Click(sender, e);

                screen_on(Setting.Sby);
            }
        }

        /// <summary>
        /// A splash form is shown, and DoEvents paints it, while LoadTest fills the charts and test
        /// controls from the chosen file.
        /// </summary>
        private void btnOpen_Click(object sender, System.EventArgs e)
        {
            screen_on(false);

            Open Ofrm = new Open();

            Ofrm.SetRootDir();

            if (Ofrm.ShowDialog() == DialogResult.OK)
            {
                Init fInit = new Init();

                fInit.Show(); Application.DoEvents();

                LT.SetLoadTest(Ofrm.GetTestName(), CC1, CC2, CC3, CC4, CC5, DTD, DTT);

                // After a successful load the form waits in continue mode: no live run,
                // ContinueAcq set, Start enabled. Stop stays enabled too; since isOnAcq is false,
                // it only resets the screen.
                if (LT.LoadT())
                {
                    btnBack_Click(sender, e);

                    btnTest.Enabled = btnSettings.Enabled = btnchk.Enabled = btnAbout.Enabled = btnFS.Enabled = false;

                    isOnAcq = false; ContinueAcq = true;

                    Text = "TELLAZA TGAS-12 S-CPTu SYSTEM" + " - " + Dati.FileInfo.Name;

                    btnStart.Enabled = true;

                    ClickButton = 3;

                    btnClose.Text = langStr[Dati.Language * 31 + 18] + ClickButton + langStr[Dati.Language * 31 + 19];

                    btnClose.Enabled = true;

                    if (Dati.Probe.TempOn == 1) { TempTest.Text = langStr[Dati.Language * 31 + 4]; } else { TempTest.Text = langStr[Dati.Language * 31 + 5]; }

                    if (Dati.SSett.baudrate == 115200 || Dati.SSett.Geophone > 0) { Seismic.Text = langStr[Dati.Language * 31 + 6]; } else { Seismic.Text = langStr[Dati.Language * 31 + 7]; }

                    tabTestMain.Visible = true; tabTestMain.SelectedIndex = 0;

                    if (!tabTestMain.TabPages[tabTestMain.SelectedIndex].Text.Contains("***"))
                    {
                        tabTestMain.TabPages[tabTestMain.SelectedIndex].Text = "***" + tabTestMain.TabPages[tabTestMain.SelectedIndex].Text + "***";
                    }
                }
                // The splash closes whether or not loading succeeded.
                fInit.Close();
            }
            else
            {
                screen_on(Setting.Sby);
            }
        }

        /// <summary>
        /// Settings are reloaded after the dialog closes, so the standby timer follows the new Sby
        /// value.
        /// </summary>
        private void btnSettings_Click(object sender, System.EventArgs e)
        {
            screen_on(false);

            Sett Settf = new Sett();

            Settf.ShowDialog();

            Setting.GetSettings();

            screen_on(Setting.Sby);
        }

        private void btnStart_Click(object sender, System.EventArgs e)
        {
            StartP();
        }

        //Stop acquisition
        private void btnClose_Click(object sender, System.EventArgs e)
        {
            // Each click lowers the countdown; the third click stops the run and resets the
            // countdown to 3.
            ClickButton--; btnClose.Text = langStr[Dati.Language * 31 + 18] + ClickButton + langStr[Dati.Language * 31 + 19];

            if (ClickButton == 0) { Stop(); screen_on(Setting.Sby); ClickButton = 3; btnClose.Text = langStr[Dati.Language * 31 + 18] + ClickButton + langStr[Dati.Language * 31 + 19]; }
        }

        //test page
        private void btnTest_Click(object sender, System.EventArgs e)
        {
            // Switches the top bar to the file menu (New, Open, Back, Files) and hides Start,
            // Settings and Stop; btnBack_Click reverses every one of these settings.
            btnTest.Enabled = btnchk.Enabled = btnAbout.Enabled = false;

            btnFS.Enabled = true;

            btnNew.Visible = btnOpen.Visible = btnBack.Visible = btnFS.Visible = true;

            btnStart.Visible = btnSettings.Visible = Seismic.Enabled = btnClose.Visible = false;
        }

        private void btnBack_Click(object sender, System.EventArgs e)
        {
            btnTest.Enabled = btnchk.Enabled = btnAbout.Enabled = true;

            btnFS.Enabled = false;

            btnStart.Visible = btnSettings.Visible = Seismic.Enabled = btnClose.Visible = true;

            btnNew.Visible = btnOpen.Visible = btnBack.Visible = btnFS.Visible = false;
        }

        /// <summary>
        /// Tabs 0 to 4 follow the order set in InitializeComponent. An allowed tab gets the ***
        /// marker, which is trimmed from the old one. A refused tab is undone by setting
        /// OldSelectedIndex with this handler detached, so the undo does not call this method
        /// again.
        /// </summary>
        private void tabTest_SelectedIndexChanged(object sender, System.EventArgs e)
        {
            if (tabTestMain.SelectedIndex == 0 || tabTestMain.SelectedIndex == 1)
            {
                if (Charts.Enabled && Live.Enabled)
                {
                    screen_on(false);
                    tabTestMain.TabPages[tabTestMain.SelectedIndex].Text = "***" + tabTestMain.TabPages[tabTestMain.SelectedIndex].Text + "***";
                    tabTestMain.TabPages[OldSelectedIndex].Text = tabTestMain.TabPages[OldSelectedIndex].Text.Trim('*');

                    // Coming back to Charts or Live during a run restarts the three-click stop and
                    // reopens the probe port and timers that the seismic page stopped.
                    if (isOnAcq)
                    {
                        ClickButton = 3;
                        btnClose.Text = langStr[Dati.Language * 31 + 18] + ClickButton + langStr[Dati.Language * 31 + 19]; btnClose.Enabled = true;
                        Pun.RS485_Open(); TProbe.Enabled = TEnc.Enabled = true;
                    }
                }
                else { tabTestMain.SelectedIndexChanged -= new EventHandler(this.tabTest_SelectedIndexChanged); tabTestMain.SelectedIndex = OldSelectedIndex; tabTestMain.SelectedIndexChanged += new EventHandler(this.tabTest_SelectedIndexChanged); }
            }

            if (tabTestMain.SelectedIndex == 2)
            {
                if (DissTest.Enabled && Charts.Enabled)
                {
                    screen_on(false);
                    tabTestMain.TabPages[tabTestMain.SelectedIndex].Text = "***" + tabTestMain.TabPages[tabTestMain.SelectedIndex].Text + "***";
                    tabTestMain.TabPages[OldSelectedIndex].Text = tabTestMain.TabPages[OldSelectedIndex].Text.Trim('*');

                    // During a run the dissipation test takes over: other tabs and Stop are
                    // disabled, and DTD receives the tab pages so it can enable them again.
                    // Outside a run the saved tests are only browsed.
                    if (isOnAcq)
                    {
                        screen_on(Setting.Sby); Charts.Enabled = Live.Enabled = TempTest.Enabled = Seismic.Enabled = btnClose.Enabled = false; Pun.RS485_Open(); TProbe.Enabled = TEnc.Enabled = true; 
                        DTD.SetTabPages(Charts, Live, TempTest, Seismic, tabTestMain);
                        DTD.DTI(false, Dati.FileInfo.Site, Dati.FileInfo.Name, Dati.FileSett.divchar, Dati.DataElab.Depth, true, Dati.FileInfo.Hydro);
                    }
                    else
                    {
                        DTD.TestSelect(false, Dati.FileInfo.Site, Dati.FileInfo.Name, Dati.FileSett.divchar, true);
                    }
                }
                else { tabTestMain.SelectedIndexChanged -= new EventHandler(this.tabTest_SelectedIndexChanged); tabTestMain.SelectedIndex = OldSelectedIndex; tabTestMain.SelectedIndexChanged += new EventHandler(this.tabTest_SelectedIndexChanged); }
            }

            if (tabTestMain.SelectedIndex == 3)
            {
                // The temperature test also needs a probe with a temperature sensor.
                if (TempTest.Enabled && Charts.Enabled && Dati.Probe.TempOn == 1)
                {
                    screen_on(false);
                    tabTestMain.TabPages[tabTestMain.SelectedIndex].Text = "***" + tabTestMain.TabPages[tabTestMain.SelectedIndex].Text + "***";
                    tabTestMain.TabPages[OldSelectedIndex].Text = tabTestMain.TabPages[OldSelectedIndex].Text.Trim('*');

                    if (isOnAcq)
                    {
                        Charts.Enabled = Live.Enabled = DissTest.Enabled = Seismic.Enabled = btnClose.Enabled = false; Pun.RS485_Open(); TProbe.Enabled = TEnc.Enabled = true;
                        DTT.SetTabPages(Charts, Live, DissTest, Seismic, tabTestMain);
                        DTT.DTI(false, Dati.FileInfo.Site, Dati.FileInfo.Name, Dati.FileSett.divchar, Dati.DataElab.Depth, false, Dati.FileInfo.Hydro);
                    }
                    else
                    {
                        DTT.TestSelect(false, Dati.FileInfo.Site, Dati.FileInfo.Name, Dati.FileSett.divchar, false);
                    }
                }
                else { tabTestMain.SelectedIndexChanged -= new EventHandler(this.tabTest_SelectedIndexChanged); tabTestMain.SelectedIndex = OldSelectedIndex; tabTestMain.SelectedIndexChanged += new EventHandler(this.tabTest_SelectedIndexChanged); }
            }

            if (tabTestMain.SelectedIndex == 4)
            {
                if (Seismic.Enabled && Charts.Enabled)
                {
                    if (Dati.SSett.baudrate == 115200 || Dati.SSett.Geophone > 0)
                    {
                        screen_on(false);
                        tabTestMain.TabPages[tabTestMain.SelectedIndex].Text = "***" + tabTestMain.TabPages[tabTestMain.SelectedIndex].Text + "***";
                        tabTestMain.TabPages[OldSelectedIndex].Text = tabTestMain.TabPages[OldSelectedIndex].Text.Trim('*');

                        // The probe timers stop because the seismic boxes use the same RS485 port;
                        // outside a run, the saved -SW folder of the test is browsed instead.
                        if (isOnAcq) {
                            Charts.Enabled = Live.Enabled = DissTest.Enabled = TempTest.Enabled = btnClose.Enabled = false;

                            TProbe.Enabled = TEnc.Enabled = false;

                            Seis(Pun, Setting);
                        }
                        else { Seis("\\Storage Card\\" + Dati.FileInfo.Site + "\\" + Dati.FileInfo.Name + "-SW"); }
                    }
                    else { tabTestMain.SelectedIndexChanged -= new EventHandler(this.tabTest_SelectedIndexChanged); tabTestMain.SelectedIndex = OldSelectedIndex; tabTestMain.SelectedIndexChanged += new EventHandler(this.tabTest_SelectedIndexChanged); }
                }
                else { tabTestMain.SelectedIndexChanged -= new EventHandler(this.tabTest_SelectedIndexChanged); tabTestMain.SelectedIndex = OldSelectedIndex; tabTestMain.SelectedIndexChanged += new EventHandler(this.tabTest_SelectedIndexChanged); }
            }

            // Recorded after any undo, so it always matches the tab now shown.
            OldSelectedIndex = tabTestMain.SelectedIndex;
        }

        /// <summary>
        /// Keeps the vertical scroll of all charts aligned with the first one.
        /// </summary>
        private void CC1_Refreshing(object sender, System.EventArgs e)
        {
            // Each time the first chart refreshes, its scroll position is copied to the other four
            // charts.
            CC2.VsbValue = CC1.VsbValue;

            CC3.VsbValue = CC1.VsbValue;

            CC4.VsbValue = CC1.VsbValue;

            CC5.VsbValue = CC1.VsbValue;
        }

        private void cmdREnc_Click(object sender, System.EventArgs e)
        {
            // The next two centimetres are recorded without elaboration (see TEnc_Tick), and the
            // encoder is restarted.
            Dati.Cambioasta = 2;
            Enc.RS232_Start();
        }

        private void pbBack_Click(object sender, System.EventArgs e)
        {
            screen_on(Setting.Sby);
        }

        private void tstanby_Tick(object sender, System.EventArgs e)
        {
            // The standby flag keeps the backlight-off command from being sent again on later
            // ticks.
            if (!standby)
            {
                new System.Diagnostics.Process()
                {
                    StartInfo =
                    {
                        FileName = "\\Windows\\ndcucfg.exe",
                        Arguments = "-c \"backlight off\"",
                        UseShellExecute = false
                    }
                }.Start();
                standby = true;
            }
        }

        private void screen_on(bool sb)
        {
            // Turns the backlight on only if standby turned it off. Disabling and re-enabling the
            // timer restarts its 30 s count, and passing false holds the screen on.
            if (standby)
            {
                new System.Diagnostics.Process()
                {
                    StartInfo =
                    {
                        FileName = "\\Windows\\ndcucfg.exe",
                        Arguments = "-c \"backlight on\"",
                        UseShellExecute = false
                    }
                }.Start();
                standby = false;
            }
            tstanby.Enabled = false;
            tstanby.Enabled = sb;
        }

        private void btnFS_Click(object sender, System.EventArgs e)
        {
            screen_on(false);

            FileSys sf = new FileSys();

            sf.SetRootDir();

            sf.ShowDialog(); sf.Dispose();

            screen_on(Setting.Sby);
        }

        private void btnchk_Click(object sender, System.EventArgs e)
        {
            screen_on(false);

            // An earlier Check form is disposed before a new one is shown.
            if (chk != null && !chk.IsDisposed) { chk.Dispose(); }

            chk = new Check();
            chk.ShowDialog();

            screen_on(Setting.Sby);
        }

        private void DTD_Click(object sender, System.EventArgs e)
        {
            screen_on(Setting.Sby);
        }

        /// <summary>
        /// Stop the seismic test, it sends the stop signal to the geophone box. Stop test.
        /// </summary>
        private void cmdStop_Click(object sender, EventArgs e)
        {
            // For geophone runs, the stop byte is sent three times, 100 ms apart, and the port is
            // left closed and set to 9600 baud. Going back to tab 0 then runs the tab handler,
            // which reopens the probe port and timers.
            if (Dati.SSett.Geophone > 0 && isOnAcq)
            {
                hDIO = ADIO.OpenPort("DIO1:");
                writesbuff[0] = 40;
                ADIO.UpPIN(2, hDIO);
                Thread.Sleep(1);
                RS485.Write(writesbuff, 0, 1);
                Thread.Sleep(100);
                RS485.Write(writesbuff, 0, 1);
                Thread.Sleep(100);
                RS485.Write(writesbuff, 0, 1);
                Thread.Sleep(100);
                ADIO.DownPIN(2, hDIO);
                ADIO.ClosePort(hDIO);

                if (RS485.IsOpen)
                {
                    // Busy-waits until the port reports closed before its baud rate is changed.
                    RS485.Close(); do { } while (RS485.IsOpen);
                }

                RS485.BaudRate = 9600;
            }

            Charts.Enabled = Live.Enabled = DissTest.Enabled = TempTest.Enabled = true;

            tabTestMain.SelectedIndex = 0;
        }

        private void btnAbout_Click(object sender, System.EventArgs e)
        {
            Abt.ShowDialog();
        }

        private void pbS1_Click(object sender, System.EventArgs e) { InPan.Enabled = false; }

        private void pbS2_Click(object sender, System.EventArgs e) { InPan.Enabled = false; }

        private void pbAddNote_Click(object sender, System.EventArgs e)
        {
            Note NT = new Note(LtbValDepth.Text); NT.ShowDialog();
        }

        private void Stamp_Click(object sender, System.EventArgs e)
        {
            // Closing an instance that was never started throws; the exception is ignored so the
            // program can always be started again.
            try
            {
                print.CloseMainWindow();
                print.Close();
            }
            catch (Exception) { }
            print.Start();
        }
        #endregion

        #region Designer

        /// <summary>
        /// Releases the components container, which holds the serial port and input panel.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Builds every control and sets its layout. It also fixes the timer intervals, the serial
        /// port defaults and the tab order that gives the indices used by
        /// tabTest_SelectedIndexChanged.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(DCU));
            this.btnBack = new System.Windows.Forms.Button();
            this.btnOpen = new System.Windows.Forms.Button();
            this.btnNew = new System.Windows.Forms.Button();
            this.btnClose = new System.Windows.Forms.Button();
            this.btnStart = new System.Windows.Forms.Button();
            this.btnSettings = new System.Windows.Forms.Button();
            this.btnTest = new System.Windows.Forms.Button();
            this.pbBack = new System.Windows.Forms.PictureBox();
            this.TProbe = new System.Windows.Forms.Timer();
            this.TEnc = new System.Windows.Forms.Timer();
            this.cmdREnc = new System.Windows.Forms.Button();
            this.tstanby = new System.Windows.Forms.Timer();
            this.btnFS = new System.Windows.Forms.Button();
            this.btnchk = new System.Windows.Forms.Button();
            this.tabTestMain = new System.Windows.Forms.TabControl();
            this.Charts = new System.Windows.Forms.TabPage();
            this.lbUnit4 = new System.Windows.Forms.Label();
            this.lbType4 = new System.Windows.Forms.Label();
            this.LtbValTime = new System.Windows.Forms.TextBox();
            this.pbAddNote = new System.Windows.Forms.PictureBox();
            this.lbUnit3 = new System.Windows.Forms.Label();
            this.lbType3 = new System.Windows.Forms.Label();
            this.lbUnit2 = new System.Windows.Forms.Label();
            this.lbType2 = new System.Windows.Forms.Label();
            this.lbUnit1 = new System.Windows.Forms.Label();
            this.lbType1 = new System.Windows.Forms.Label();
            this.LtbValTemp = new System.Windows.Forms.TextBox();
            this.LtbValSpeed = new System.Windows.Forms.TextBox();
            this.LtbValDepth = new System.Windows.Forms.TextBox();
            this.CC1 = new Charts.ChartCptu();
            this.CC5 = new Charts.ChartCptu();
            this.CC4 = new Charts.ChartCptu();
            this.CC2 = new Charts.ChartCptu();
            this.CC3 = new Charts.ChartCptu();
            this.Live = new System.Windows.Forms.TabPage();
            this.lbUMU2 = new System.Windows.Forms.Label();
            this.lbUMFs = new System.Windows.Forms.Label();
            this.lbUMQc = new System.Windows.Forms.Label();
            this.lbUMTemp = new System.Windows.Forms.Label();
            this.lbUMTilt = new System.Windows.Forms.Label();
            this.lbUMDepth = new System.Windows.Forms.Label();
            this.lbUMSpeed = new System.Windows.Forms.Label();
            this.tbLiveFs = new System.Windows.Forms.Label();
            this.tbLiveU2 = new System.Windows.Forms.Label();
            this.tbLiveQc = new System.Windows.Forms.Label();
            this.tbLiveTemp = new System.Windows.Forms.Label();
            this.tbLiveDepth = new System.Windows.Forms.Label();
            this.tbLiveTilt = new System.Windows.Forms.Label();
            this.tbLiveSpeed = new System.Windows.Forms.Label();
            this.pBLive = new System.Windows.Forms.PictureBox();
            this.DissTest = new System.Windows.Forms.TabPage();
            this.DTD = new Charts.DT();
            this.TempTest = new System.Windows.Forms.TabPage();
            this.DTT = new Charts.DT();
            this.Seismic = new System.Windows.Forms.TabPage();
            this.lvTests = new System.Windows.Forms.ListView();
            this.pChartFix = new System.Windows.Forms.Panel();
            this.pbS2 = new System.Windows.Forms.PictureBox();
            this.pbS1 = new System.Windows.Forms.PictureBox();
            this.pLeft = new System.Windows.Forms.Panel();
            this.pbScale2 = new System.Windows.Forms.PictureBox();
            this.pbScale1 = new System.Windows.Forms.PictureBox();
            this.tvTests = new System.Windows.Forms.TreeView();
            this.pTop = new System.Windows.Forms.Panel();
            this.nudFreqL = new System.Windows.Forms.NumericUpDown();
            this.nudFreqH = new System.Windows.Forms.NumericUpDown();
            this.pbLPF = new System.Windows.Forms.PictureBox();
            this.pbDist = new System.Windows.Forms.PictureBox();
            this.nudDist = new System.Windows.Forms.NumericUpDown();
            this.cmdMax = new System.Windows.Forms.Button();
            this.cmdMin = new System.Windows.Forms.Button();
            this.lbWave = new System.Windows.Forms.Label();
            this.lV1 = new System.Windows.Forms.Label();
            this.lV2 = new System.Windows.Forms.Label();
            this.tbSDepth = new System.Windows.Forms.TextBox();
            this.cmdStop = new System.Windows.Forms.Button();
            this.cmdVPVS = new System.Windows.Forms.Button();
            this.cmdTrig = new System.Windows.Forms.Button();
            this.RS485 = new System.IO.Ports.SerialPort(this.components);
            this.InPan = new Microsoft.WindowsCE.Forms.InputPanel(this.components);
            this.Stamp = new System.Windows.Forms.PictureBox();
            this.btnAbout = new System.Windows.Forms.PictureBox();
            this.tabTestMain.SuspendLayout();
            this.Charts.SuspendLayout();
            this.Live.SuspendLayout();
            this.DissTest.SuspendLayout();
            this.TempTest.SuspendLayout();
            this.Seismic.SuspendLayout();
            this.pChartFix.SuspendLayout();
            this.pLeft.SuspendLayout();
            this.pTop.SuspendLayout();
            this.SuspendLayout();
            // 
            // btnBack
            // 
            this.btnBack.Font = new System.Drawing.Font("Tahoma", 16F, System.Drawing.FontStyle.Regular);
            this.btnBack.Location = new System.Drawing.Point(3, 0);
            this.btnBack.Name = "btnBack";
            this.btnBack.Size = new System.Drawing.Size(160, 35);
            this.btnBack.TabIndex = 8;
            this.btnBack.Text = "<< Back";
            this.btnBack.Visible = false;
            this.btnBack.Click += new System.EventHandler(this.btnBack_Click);
            // 
            // btnOpen
            // 
            this.btnOpen.Font = new System.Drawing.Font("Tahoma", 16F, System.Drawing.FontStyle.Regular);
            this.btnOpen.Location = new System.Drawing.Point(335, 0);
            this.btnOpen.Name = "btnOpen";
            this.btnOpen.Size = new System.Drawing.Size(160, 35);
            this.btnOpen.TabIndex = 6;
            this.btnOpen.Text = "Open...";
            this.btnOpen.Visible = false;
            this.btnOpen.Click += new System.EventHandler(this.btnOpen_Click);
            // 
            // btnNew
            // 
            this.btnNew.Font = new System.Drawing.Font("Tahoma", 16F, System.Drawing.FontStyle.Regular);
            this.btnNew.Location = new System.Drawing.Point(169, 0);
            this.btnNew.Name = "btnNew";
            this.btnNew.Size = new System.Drawing.Size(160, 35);
            this.btnNew.TabIndex = 5;
            this.btnNew.Text = "New...";
            this.btnNew.Visible = false;
            this.btnNew.Click += new System.EventHandler(this.btnNew_Click);
            // 
            // btnClose
            // 
            this.btnClose.Font = new System.Drawing.Font("Tahoma", 16F, System.Drawing.FontStyle.Regular);
            this.btnClose.Location = new System.Drawing.Point(501, 0);
            this.btnClose.Name = "btnClose";
            this.btnClose.Size = new System.Drawing.Size(160, 35);
            this.btnClose.TabIndex = 4;
            this.btnClose.Text = "Stop (3 click)";
            this.btnClose.Click += new System.EventHandler(this.btnClose_Click);
            // 
            // btnStart
            // 
            this.btnStart.Font = new System.Drawing.Font("Tahoma", 16F, System.Drawing.FontStyle.Regular);
            this.btnStart.Location = new System.Drawing.Point(335, 0);
            this.btnStart.Name = "btnStart";
            this.btnStart.Size = new System.Drawing.Size(160, 35);
            this.btnStart.TabIndex = 2;
            this.btnStart.Text = "Start";
            this.btnStart.Click += new System.EventHandler(this.btnStart_Click);
            // 
            // btnSettings
            // 
            this.btnSettings.Font = new System.Drawing.Font("Tahoma", 16F, System.Drawing.FontStyle.Regular);
            this.btnSettings.Location = new System.Drawing.Point(169, 0);
            this.btnSettings.Name = "btnSettings";
            this.btnSettings.Size = new System.Drawing.Size(160, 35);
            this.btnSettings.TabIndex = 1;
            this.btnSettings.Text = "Settings";
            this.btnSettings.Click += new System.EventHandler(this.btnSettings_Click);
            // 
            // btnTest
            // 
            this.btnTest.Font = new System.Drawing.Font("Tahoma", 16F, System.Drawing.FontStyle.Regular);
            this.btnTest.Location = new System.Drawing.Point(3, 0);
            this.btnTest.Name = "btnTest";
            this.btnTest.Size = new System.Drawing.Size(160, 35);
            this.btnTest.TabIndex = 0;
            this.btnTest.Text = "Test";
            this.btnTest.Click += new System.EventHandler(this.btnTest_Click);
            // 
            // pbBack
            // 
            this.pbBack.Image = ((System.Drawing.Image)(resources.GetObject("pbBack.Image")));
            this.pbBack.Location = new System.Drawing.Point(0, 35);
            this.pbBack.Name = "pbBack";
            this.pbBack.Size = new System.Drawing.Size(1278, 740);
            this.pbBack.Click += new System.EventHandler(this.pbBack_Click);
            // 
            // TProbe
            // 
            this.TProbe.Interval = 200;
            this.TProbe.Tick += new System.EventHandler(this.TProbe_Tick);
            // 
            // TEnc
            // 
            this.TEnc.Interval = 200;
            this.TEnc.Tick += new System.EventHandler(this.TEnc_Tick);
            // 
            // cmdREnc
            // 
            this.cmdREnc.Font = new System.Drawing.Font("Tahoma", 16F, System.Drawing.FontStyle.Regular);
            this.cmdREnc.Location = new System.Drawing.Point(868, 0);
            this.cmdREnc.Name = "cmdREnc";
            this.cmdREnc.Size = new System.Drawing.Size(140, 35);
            this.cmdREnc.TabIndex = 31;
            this.cmdREnc.Text = "Reset - Enc";
            this.cmdREnc.Click += new System.EventHandler(this.cmdREnc_Click);
            // 
            // tstanby
            // 
            this.tstanby.Interval = 30000;
            this.tstanby.Tick += new System.EventHandler(this.tstanby_Tick);
            // 
            // btnFS
            // 
            this.btnFS.Enabled = false;
            this.btnFS.Font = new System.Drawing.Font("Tahoma", 16F, System.Drawing.FontStyle.Regular);
            this.btnFS.Location = new System.Drawing.Point(501, 0);
            this.btnFS.Name = "btnFS";
            this.btnFS.Size = new System.Drawing.Size(160, 35);
            this.btnFS.TabIndex = 40;
            this.btnFS.Text = "Files";
            this.btnFS.Visible = false;
            this.btnFS.Click += new System.EventHandler(this.btnFS_Click);
            // 
            // btnchk
            // 
            this.btnchk.Font = new System.Drawing.Font("Tahoma", 16F, System.Drawing.FontStyle.Regular);
            this.btnchk.Location = new System.Drawing.Point(1014, 0);
            this.btnchk.Name = "btnchk";
            this.btnchk.Size = new System.Drawing.Size(140, 35);
            this.btnchk.TabIndex = 44;
            this.btnchk.Text = "Check";
            this.btnchk.Click += new System.EventHandler(this.btnchk_Click);
            // 
            // tabTestMain
            // 
            this.tabTestMain.Controls.Add(this.Charts);
            this.tabTestMain.Controls.Add(this.Live);
            this.tabTestMain.Controls.Add(this.DissTest);
            this.tabTestMain.Controls.Add(this.TempTest);
            this.tabTestMain.Controls.Add(this.Seismic);
            this.tabTestMain.Font = new System.Drawing.Font("Tahoma", 18F, System.Drawing.FontStyle.Regular);
            this.tabTestMain.Location = new System.Drawing.Point(0, 35);
            this.tabTestMain.Name = "tabTestMain";
            this.tabTestMain.SelectedIndex = 0;
            this.tabTestMain.Size = new System.Drawing.Size(1278, 740);
            this.tabTestMain.TabIndex = 48;
            this.tabTestMain.Visible = false;
            this.tabTestMain.SelectedIndexChanged += new System.EventHandler(this.tabTest_SelectedIndexChanged);
            // 
            // Charts
            // 
            this.Charts.BackColor = System.Drawing.Color.WhiteSmoke;
            this.Charts.Controls.Add(this.lbUnit4);
            this.Charts.Controls.Add(this.lbType4);
            this.Charts.Controls.Add(this.LtbValTime);
            this.Charts.Controls.Add(this.pbAddNote);
            this.Charts.Controls.Add(this.lbUnit3);
            this.Charts.Controls.Add(this.lbType3);
            this.Charts.Controls.Add(this.lbUnit2);
            this.Charts.Controls.Add(this.lbType2);
            this.Charts.Controls.Add(this.lbUnit1);
            this.Charts.Controls.Add(this.lbType1);
            this.Charts.Controls.Add(this.LtbValTemp);
            this.Charts.Controls.Add(this.LtbValSpeed);
            this.Charts.Controls.Add(this.LtbValDepth);
            this.Charts.Controls.Add(this.CC1);
            this.Charts.Controls.Add(this.CC5);
            this.Charts.Controls.Add(this.CC4);
            this.Charts.Controls.Add(this.CC2);
            this.Charts.Controls.Add(this.CC3);
            this.Charts.Location = new System.Drawing.Point(4, 38);
            this.Charts.Name = "Charts";
            this.Charts.Size = new System.Drawing.Size(1270, 698);
            this.Charts.Text = "***   Charts   ***";
            // 
            // lbUnit4
            // 
            this.lbUnit4.Font = new System.Drawing.Font("Tahoma", 10F, System.Drawing.FontStyle.Bold);
            this.lbUnit4.Location = new System.Drawing.Point(97, 27);
            this.lbUnit4.Name = "lbUnit4";
            this.lbUnit4.Size = new System.Drawing.Size(100, 20);
            this.lbUnit4.Text = "[hh:mm:ss]";
            this.lbUnit4.TextAlign = System.Drawing.ContentAlignment.TopRight;
            // 
            // lbType4
            // 
            this.lbType4.Font = new System.Drawing.Font("Tahoma", 10F, System.Drawing.FontStyle.Bold);
            this.lbType4.Location = new System.Drawing.Point(97, 6);
            this.lbType4.Name = "lbType4";
            this.lbType4.Size = new System.Drawing.Size(100, 20);
            this.lbType4.Text = "Elapsed time";
            this.lbType4.TextAlign = System.Drawing.ContentAlignment.TopRight;
            // 
            // LtbValTime
            // 
            this.LtbValTime.BackColor = System.Drawing.Color.WhiteSmoke;
            this.LtbValTime.Font = new System.Drawing.Font("Arial", 22F, System.Drawing.FontStyle.Regular);
            this.LtbValTime.Location = new System.Drawing.Point(203, 6);
            this.LtbValTime.Name = "LtbValTime";
            this.LtbValTime.ReadOnly = true;
            this.LtbValTime.Size = new System.Drawing.Size(160, 40);
            this.LtbValTime.TabIndex = 71;
            // 
            // pbAddNote
            // 
            this.pbAddNote.Image = ((System.Drawing.Image)(resources.GetObject("pbAddNote.Image")));
            this.pbAddNote.Location = new System.Drawing.Point(3, 3);
            this.pbAddNote.Name = "pbAddNote";
            this.pbAddNote.Size = new System.Drawing.Size(50, 50);
            this.pbAddNote.SizeMode = System.Windows.Forms.PictureBoxSizeMode.StretchImage;
            this.pbAddNote.Click += new System.EventHandler(this.pbAddNote_Click);
            // 
            // lbUnit3
            // 
            this.lbUnit3.Font = new System.Drawing.Font("Tahoma", 10F, System.Drawing.FontStyle.Bold);
            this.lbUnit3.Location = new System.Drawing.Point(1041, 26);
            this.lbUnit3.Name = "lbUnit3";
            this.lbUnit3.Size = new System.Drawing.Size(60, 19);
            this.lbUnit3.Text = "[°C]";
            this.lbUnit3.TextAlign = System.Drawing.ContentAlignment.TopRight;
            // 
            // lbType3
            // 
            this.lbType3.Font = new System.Drawing.Font("Tahoma", 10F, System.Drawing.FontStyle.Bold);
            this.lbType3.Location = new System.Drawing.Point(1001, 5);
            this.lbType3.Name = "lbType3";
            this.lbType3.Size = new System.Drawing.Size(100, 20);
            this.lbType3.Text = "Temperature";
            this.lbType3.TextAlign = System.Drawing.ContentAlignment.TopRight;
            // 
            // lbUnit2
            // 
            this.lbUnit2.Font = new System.Drawing.Font("Tahoma", 10F, System.Drawing.FontStyle.Bold);
            this.lbUnit2.Location = new System.Drawing.Point(711, 26);
            this.lbUnit2.Name = "lbUnit2";
            this.lbUnit2.Size = new System.Drawing.Size(60, 20);
            this.lbUnit2.Text = "[cm/s]";
            this.lbUnit2.TextAlign = System.Drawing.ContentAlignment.TopRight;
            // 
            // lbType2
            // 
            this.lbType2.Font = new System.Drawing.Font("Tahoma", 10F, System.Drawing.FontStyle.Bold);
            this.lbType2.Location = new System.Drawing.Point(691, 5);
            this.lbType2.Name = "lbType2";
            this.lbType2.Size = new System.Drawing.Size(80, 20);
            this.lbType2.Text = "Speed";
            this.lbType2.TextAlign = System.Drawing.ContentAlignment.TopRight;
            // 
            // lbUnit1
            // 
            this.lbUnit1.Font = new System.Drawing.Font("Tahoma", 10F, System.Drawing.FontStyle.Bold);
            this.lbUnit1.Location = new System.Drawing.Point(411, 26);
            this.lbUnit1.Name = "lbUnit1";
            this.lbUnit1.Size = new System.Drawing.Size(60, 20);
            this.lbUnit1.Text = "[cm]";
            this.lbUnit1.TextAlign = System.Drawing.ContentAlignment.TopRight;
            // 
            // lbType1
            // 
            this.lbType1.Font = new System.Drawing.Font("Tahoma", 10F, System.Drawing.FontStyle.Bold);
            this.lbType1.Location = new System.Drawing.Point(391, 5);
            this.lbType1.Name = "lbType1";
            this.lbType1.Size = new System.Drawing.Size(80, 20);
            this.lbType1.Text = "Depth";
            this.lbType1.TextAlign = System.Drawing.ContentAlignment.TopRight;
            // 
            // LtbValTemp
            // 
            this.LtbValTemp.BackColor = System.Drawing.Color.WhiteSmoke;
            this.LtbValTemp.Font = new System.Drawing.Font("Arial", 22F, System.Drawing.FontStyle.Regular);
            this.LtbValTemp.Location = new System.Drawing.Point(1107, 5);
            this.LtbValTemp.Name = "LtbValTemp";
            this.LtbValTemp.ReadOnly = true;
            this.LtbValTemp.Size = new System.Drawing.Size(160, 40);
            this.LtbValTemp.TabIndex = 68;
            // 
            // LtbValSpeed
            // 
            this.LtbValSpeed.BackColor = System.Drawing.Color.WhiteSmoke;
            this.LtbValSpeed.Font = new System.Drawing.Font("Arial", 22F, System.Drawing.FontStyle.Regular);
            this.LtbValSpeed.Location = new System.Drawing.Point(777, 5);
            this.LtbValSpeed.Name = "LtbValSpeed";
            this.LtbValSpeed.ReadOnly = true;
            this.LtbValSpeed.Size = new System.Drawing.Size(160, 40);
            this.LtbValSpeed.TabIndex = 67;
            // 
            // LtbValDepth
            // 
            this.LtbValDepth.BackColor = System.Drawing.Color.WhiteSmoke;
            this.LtbValDepth.Font = new System.Drawing.Font("Arial", 22F, System.Drawing.FontStyle.Regular);
            this.LtbValDepth.Location = new System.Drawing.Point(477, 5);
            this.LtbValDepth.Name = "LtbValDepth";
            this.LtbValDepth.ReadOnly = true;
            this.LtbValDepth.Size = new System.Drawing.Size(160, 40);
            this.LtbValDepth.TabIndex = 66;
            // 
            // CC1
            // 
            this.CC1.BackColor = System.Drawing.Color.WhiteSmoke;
            this.CC1.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.CC1.ColAlert = System.Drawing.Color.WhiteSmoke;
            this.CC1.Complete = true;
            this.CC1.DData = false;
            this.CC1.Location = new System.Drawing.Point(1, 56);
            this.CC1.MaxScale = 200;
            this.CC1.Name = "CC1";
            this.CC1.Negative = false;
            this.CC1.ScaleX = new decimal(new int[] { 10, 0, 0, 0 });
            this.CC1.ScaleXInc = new decimal(new int[] { 1, 0, 0, 0 });
            this.CC1.Size = new System.Drawing.Size(300, 647);
            this.CC1.TabIndex = 9;
            this.CC1.Type = "Qc";
            this.CC1.Unit = "[MPa]";
            this.CC1.VsbValue = 0;
            // 
            // CC5
            // 
            this.CC5.BackColor = System.Drawing.Color.WhiteSmoke;
            this.CC5.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.CC5.ColAlert = System.Drawing.Color.WhiteSmoke;
            this.CC5.Complete = false;
            this.CC5.DData = false;
            this.CC5.Location = new System.Drawing.Point(1028, 56);
            this.CC5.MaxScale = 30;
            this.CC5.Name = "CC5";
            this.CC5.Negative = false;
            this.CC5.ScaleX = new decimal(new int[] { 10, 0, 0, 0 });
            this.CC5.ScaleXInc = new decimal(new int[] { 1, 0, 0, 0 });
            this.CC5.Size = new System.Drawing.Size(240, 647);
            this.CC5.TabIndex = 12;
            this.CC5.Type = "Tilt";
            this.CC5.Unit = "[°]";
            this.CC5.VsbValue = 0;
            // 
            // CC4
            // 
            this.CC4.BackColor = System.Drawing.Color.WhiteSmoke;
            this.CC4.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.CC4.ColAlert = System.Drawing.Color.WhiteSmoke;
            this.CC4.Complete = false;
            this.CC4.DData = false;
            this.CC4.Location = new System.Drawing.Point(786, 56);
            this.CC4.MaxScale = 10;
            this.CC4.Name = "CC4";
            this.CC4.Negative = false;
            this.CC4.ScaleX = new decimal(new int[] { 4, 0, 0, 0 });
            this.CC4.ScaleXInc = new decimal(new int[] { 1, 0, 0, 0 });
            this.CC4.Size = new System.Drawing.Size(240, 647);
            this.CC4.TabIndex = 13;
            this.CC4.Type = "RF";
            this.CC4.Unit = "[%]";
            this.CC4.VsbValue = 0;
            // 
            // CC2
            // 
            this.CC2.BackColor = System.Drawing.Color.WhiteSmoke;
            this.CC2.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.CC2.ColAlert = System.Drawing.Color.WhiteSmoke;
            this.CC2.Complete = false;
            this.CC2.DData = false;
            this.CC2.Location = new System.Drawing.Point(302, 56);
            this.CC2.MaxScale = 2000;
            this.CC2.Name = "CC2";
            this.CC2.Negative = false;
            this.CC2.ScaleX = new decimal(new int[] { 200, 0, 0, 0 });
            this.CC2.ScaleXInc = new decimal(new int[] { 10, 0, 0, 0 });
            this.CC2.Size = new System.Drawing.Size(240, 647);
            this.CC2.TabIndex = 10;
            this.CC2.Type = "Fs";
            this.CC2.Unit = "[kPa]";
            this.CC2.VsbValue = 0;
            // 
            // CC3
            // 
            this.CC3.BackColor = System.Drawing.Color.WhiteSmoke;
            this.CC3.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.CC3.ColAlert = System.Drawing.Color.WhiteSmoke;
            this.CC3.Complete = false;
            this.CC3.DData = true;
            this.CC3.Location = new System.Drawing.Point(544, 56);
            this.CC3.MaxScale = 3000;
            this.CC3.Name = "CC3";
            this.CC3.Negative = true;
            this.CC3.ScaleX = new decimal(new int[] { 400, 0, 0, 0 });
            this.CC3.ScaleXInc = new decimal(new int[] { 10, 0, 0, 0 });
            this.CC3.Size = new System.Drawing.Size(240, 647);
            this.CC3.TabIndex = 11;
            this.CC3.Type = "U2";
            this.CC3.Unit = "[kPa]";
            this.CC3.VsbValue = 0;
            // 
            // Live
            // 
            this.Live.Controls.Add(this.lbUMU2);
            this.Live.Controls.Add(this.lbUMFs);
            this.Live.Controls.Add(this.lbUMQc);
            this.Live.Controls.Add(this.lbUMTemp);
            this.Live.Controls.Add(this.lbUMTilt);
            this.Live.Controls.Add(this.lbUMDepth);
            this.Live.Controls.Add(this.lbUMSpeed);
            this.Live.Controls.Add(this.tbLiveFs);
            this.Live.Controls.Add(this.tbLiveU2);
            this.Live.Controls.Add(this.tbLiveQc);
            this.Live.Controls.Add(this.tbLiveTemp);
            this.Live.Controls.Add(this.tbLiveDepth);
            this.Live.Controls.Add(this.tbLiveTilt);
            this.Live.Controls.Add(this.tbLiveSpeed);
            this.Live.Controls.Add(this.pBLive);
            this.Live.Location = new System.Drawing.Point(4, 38);
            this.Live.Name = "Live";
            this.Live.Size = new System.Drawing.Size(1270, 698);
            this.Live.Text = "   Live   ";
            // 
            // lbUMU2
            // 
            this.lbUMU2.BackColor = System.Drawing.Color.WhiteSmoke;
            this.lbUMU2.Font = new System.Drawing.Font("Tahoma", 20F, System.Drawing.FontStyle.Regular);
            this.lbUMU2.Location = new System.Drawing.Point(1099, 430);
            this.lbUMU2.Name = "lbUMU2";
            this.lbUMU2.Size = new System.Drawing.Size(82, 37);
            this.lbUMU2.Text = "kPa";
            // 
            // lbUMFs
            // 
            this.lbUMFs.BackColor = System.Drawing.Color.WhiteSmoke;
            this.lbUMFs.Font = new System.Drawing.Font("Tahoma", 20F, System.Drawing.FontStyle.Regular);
            this.lbUMFs.Location = new System.Drawing.Point(1099, 243);
            this.lbUMFs.Name = "lbUMFs";
            this.lbUMFs.Size = new System.Drawing.Size(82, 37);
            this.lbUMFs.Text = "kPa";
            // 
            // lbUMQc
            // 
            this.lbUMQc.BackColor = System.Drawing.Color.WhiteSmoke;
            this.lbUMQc.Font = new System.Drawing.Font("Tahoma", 20F, System.Drawing.FontStyle.Regular);
            this.lbUMQc.Location = new System.Drawing.Point(945, 589);
            this.lbUMQc.Name = "lbUMQc";
            this.lbUMQc.Size = new System.Drawing.Size(82, 37);
            this.lbUMQc.Text = "MPa";
            // 
            // lbUMTemp
            // 
            this.lbUMTemp.BackColor = System.Drawing.Color.WhiteSmoke;
            this.lbUMTemp.Font = new System.Drawing.Font("Tahoma", 20F, System.Drawing.FontStyle.Regular);
            this.lbUMTemp.Location = new System.Drawing.Point(416, 608);
            this.lbUMTemp.Name = "lbUMTemp";
            this.lbUMTemp.Size = new System.Drawing.Size(82, 37);
            this.lbUMTemp.Text = "°C";
            // 
            // lbUMTilt
            // 
            this.lbUMTilt.BackColor = System.Drawing.Color.WhiteSmoke;
            this.lbUMTilt.Font = new System.Drawing.Font("Tahoma", 20F, System.Drawing.FontStyle.Regular);
            this.lbUMTilt.Location = new System.Drawing.Point(416, 456);
            this.lbUMTilt.Name = "lbUMTilt";
            this.lbUMTilt.Size = new System.Drawing.Size(82, 37);
            this.lbUMTilt.Text = "°";
            // 
            // lbUMDepth
            // 
            this.lbUMDepth.BackColor = System.Drawing.Color.WhiteSmoke;
            this.lbUMDepth.Font = new System.Drawing.Font("Tahoma", 20F, System.Drawing.FontStyle.Regular);
            this.lbUMDepth.Location = new System.Drawing.Point(416, 305);
            this.lbUMDepth.Name = "lbUMDepth";
            this.lbUMDepth.Size = new System.Drawing.Size(82, 37);
            this.lbUMDepth.Text = "cm";
            // 
            // lbUMSpeed
            // 
            this.lbUMSpeed.BackColor = System.Drawing.Color.WhiteSmoke;
            this.lbUMSpeed.Font = new System.Drawing.Font("Tahoma", 20F, System.Drawing.FontStyle.Regular);
            this.lbUMSpeed.Location = new System.Drawing.Point(415, 161);
            this.lbUMSpeed.Name = "lbUMSpeed";
            this.lbUMSpeed.Size = new System.Drawing.Size(82, 37);
            this.lbUMSpeed.Text = "cm/s";
            // 
            // tbLiveFs
            // 
            this.tbLiveFs.BackColor = System.Drawing.Color.WhiteSmoke;
            this.tbLiveFs.Font = new System.Drawing.Font("Tahoma", 30F, System.Drawing.FontStyle.Regular);
            this.tbLiveFs.Location = new System.Drawing.Point(893, 233);
            this.tbLiveFs.Name = "tbLiveFs";
            this.tbLiveFs.Size = new System.Drawing.Size(184, 55);
            // 
            // tbLiveU2
            // 
            this.tbLiveU2.BackColor = System.Drawing.Color.WhiteSmoke;
            this.tbLiveU2.Font = new System.Drawing.Font("Tahoma", 30F, System.Drawing.FontStyle.Regular);
            this.tbLiveU2.Location = new System.Drawing.Point(893, 421);
            this.tbLiveU2.Name = "tbLiveU2";
            this.tbLiveU2.Size = new System.Drawing.Size(184, 55);
            // 
            // tbLiveQc
            // 
            this.tbLiveQc.BackColor = System.Drawing.Color.WhiteSmoke;
            this.tbLiveQc.Font = new System.Drawing.Font("Tahoma", 30F, System.Drawing.FontStyle.Regular);
            this.tbLiveQc.Location = new System.Drawing.Point(742, 580);
            this.tbLiveQc.Name = "tbLiveQc";
            this.tbLiveQc.Size = new System.Drawing.Size(184, 55);
            // 
            // tbLiveTemp
            // 
            this.tbLiveTemp.BackColor = System.Drawing.Color.WhiteSmoke;
            this.tbLiveTemp.Font = new System.Drawing.Font("Tahoma", 30F, System.Drawing.FontStyle.Regular);
            this.tbLiveTemp.Location = new System.Drawing.Point(211, 599);
            this.tbLiveTemp.Name = "tbLiveTemp";
            this.tbLiveTemp.Size = new System.Drawing.Size(184, 55);
            // 
            // tbLiveDepth
            // 
            this.tbLiveDepth.BackColor = System.Drawing.Color.WhiteSmoke;
            this.tbLiveDepth.Font = new System.Drawing.Font("Tahoma", 30F, System.Drawing.FontStyle.Regular);
            this.tbLiveDepth.Location = new System.Drawing.Point(211, 295);
            this.tbLiveDepth.Name = "tbLiveDepth";
            this.tbLiveDepth.Size = new System.Drawing.Size(184, 55);
            // 
            // tbLiveTilt
            // 
            this.tbLiveTilt.BackColor = System.Drawing.Color.WhiteSmoke;
            this.tbLiveTilt.Font = new System.Drawing.Font("Tahoma", 30F, System.Drawing.FontStyle.Regular);
            this.tbLiveTilt.Location = new System.Drawing.Point(211, 447);
            this.tbLiveTilt.Name = "tbLiveTilt";
            this.tbLiveTilt.Size = new System.Drawing.Size(184, 55);
            // 
            // tbLiveSpeed
            // 
            this.tbLiveSpeed.BackColor = System.Drawing.Color.WhiteSmoke;
            this.tbLiveSpeed.Font = new System.Drawing.Font("Tahoma", 30F, System.Drawing.FontStyle.Regular);
            this.tbLiveSpeed.Location = new System.Drawing.Point(211, 152);
            this.tbLiveSpeed.Name = "tbLiveSpeed";
            this.tbLiveSpeed.Size = new System.Drawing.Size(183, 55);
            // 
            // pBLive
            // 
            this.pBLive.Dock = System.Windows.Forms.DockStyle.Fill;
            this.pBLive.Image = ((System.Drawing.Image)(resources.GetObject("pBLive.Image")));
            this.pBLive.Location = new System.Drawing.Point(0, 0);
            this.pBLive.Name = "pBLive";
            this.pBLive.Size = new System.Drawing.Size(1270, 698);
            this.pBLive.SizeMode = System.Windows.Forms.PictureBoxSizeMode.StretchImage;
            // 
            // DissTest
            // 
            this.DissTest.Controls.Add(this.DTD);
            this.DissTest.Location = new System.Drawing.Point(4, 38);
            this.DissTest.Name = "DissTest";
            this.DissTest.Size = new System.Drawing.Size(1270, 698);
            this.DissTest.Text = " Dissipation test ";
            // 
            // DTD
            // 
            this.DTD.Dock = System.Windows.Forms.DockStyle.Fill;
            this.DTD.Location = new System.Drawing.Point(0, 0);
            this.DTD.Name = "DTD";
            this.DTD.Size = new System.Drawing.Size(1270, 698);
            this.DTD.TabIndex = 0;
            this.DTD.Click += new System.EventHandler(this.DTD_Click);
            // 
            // TempTest
            // 
            this.TempTest.Controls.Add(this.DTT);
            this.TempTest.Location = new System.Drawing.Point(4, 38);
            this.TempTest.Name = "TempTest";
            this.TempTest.Size = new System.Drawing.Size(1270, 698);
            this.TempTest.Text = " Temperature test ";
            // 
            // DTT
            // 
            this.DTT.Dock = System.Windows.Forms.DockStyle.Fill;
            this.DTT.Location = new System.Drawing.Point(0, 0);
            this.DTT.Name = "DTT";
            this.DTT.Size = new System.Drawing.Size(1270, 698);
            this.DTT.TabIndex = 0;
            // 
            // Seismic
            // 
            this.Seismic.Controls.Add(this.lvTests);
            this.Seismic.Controls.Add(this.pChartFix);
            this.Seismic.Controls.Add(this.pLeft);
            this.Seismic.Controls.Add(this.tvTests);
            this.Seismic.Controls.Add(this.pTop);
            this.Seismic.Location = new System.Drawing.Point(4, 38);
            this.Seismic.Name = "Seismic";
            this.Seismic.Size = new System.Drawing.Size(1270, 698);
            this.Seismic.Text = "   Seismic   ";
            // 
            // lvTests
            // 
            this.lvTests.Font = new System.Drawing.Font("Tahoma", 16F, System.Drawing.FontStyle.Regular);
            this.lvTests.FullRowSelect = true;
            this.lvTests.Location = new System.Drawing.Point(0, 360);
            this.lvTests.Name = "lvTests";
            this.lvTests.Size = new System.Drawing.Size(220, 338);
            this.lvTests.TabIndex = 4;
            this.lvTests.View = System.Windows.Forms.View.List;
            this.lvTests.SelectedIndexChanged += new System.EventHandler(this.lvTests_SelectedIndexChanged);
            // 
            // pChartFix
            // 
            this.pChartFix.AutoScroll = true;
            this.pChartFix.Controls.Add(this.pbS2);
            this.pChartFix.Controls.Add(this.pbS1);
            this.pChartFix.Location = new System.Drawing.Point(295, 45);
            this.pChartFix.Name = "pChartFix";
            this.pChartFix.Size = new System.Drawing.Size(979, 651);
            // 
            // pbS2
            // 
            this.pbS2.Location = new System.Drawing.Point(0, 315);
            this.pbS2.Name = "pbS2";
            this.pbS2.Size = new System.Drawing.Size(1240, 315);
            this.pbS2.Click += new System.EventHandler(this.pbS2_Click);
            // 
            // pbS1
            // 
            this.pbS1.Location = new System.Drawing.Point(0, 0);
            this.pbS1.Name = "pbS1";
            this.pbS1.Size = new System.Drawing.Size(1240, 315);
            this.pbS1.Click += new System.EventHandler(this.pbS1_Click);
            // 
            // pLeft
            // 
            this.pLeft.BackColor = System.Drawing.Color.White;
            this.pLeft.Controls.Add(this.pbScale2);
            this.pLeft.Controls.Add(this.pbScale1);
            this.pLeft.Location = new System.Drawing.Point(221, 45);
            this.pLeft.Name = "pLeft";
            this.pLeft.Size = new System.Drawing.Size(73, 653);
            // 
            // pbScale2
            // 
            this.pbScale2.Location = new System.Drawing.Point(0, 315);
            this.pbScale2.Name = "pbScale2";
            this.pbScale2.Size = new System.Drawing.Size(73, 315);
            // 
            // pbScale1
            // 
            this.pbScale1.Location = new System.Drawing.Point(0, 0);
            this.pbScale1.Name = "pbScale1";
            this.pbScale1.Size = new System.Drawing.Size(73, 315);
            // 
            // tvTests
            // 
            this.tvTests.Font = new System.Drawing.Font("Tahoma", 16F, System.Drawing.FontStyle.Regular);
            this.tvTests.Location = new System.Drawing.Point(0, 45);
            this.tvTests.Name = "tvTests";
            this.tvTests.Size = new System.Drawing.Size(220, 315);
            this.tvTests.TabIndex = 2;
            this.tvTests.AfterSelect += new System.Windows.Forms.TreeViewEventHandler(this.tvTests_AfterSelect);
            // 
            // pTop
            // 
            this.pTop.BackColor = System.Drawing.Color.White;
            this.pTop.Controls.Add(this.nudFreqL);
            this.pTop.Controls.Add(this.nudFreqH);
            this.pTop.Controls.Add(this.pbLPF);
            this.pTop.Controls.Add(this.pbDist);
            this.pTop.Controls.Add(this.nudDist);
            this.pTop.Controls.Add(this.cmdMax);
            this.pTop.Controls.Add(this.cmdMin);
            this.pTop.Controls.Add(this.lbWave);
            this.pTop.Controls.Add(this.lV1);
            this.pTop.Controls.Add(this.lV2);
            this.pTop.Controls.Add(this.tbSDepth);
            this.pTop.Controls.Add(this.cmdStop);
            this.pTop.Controls.Add(this.cmdVPVS);
            this.pTop.Controls.Add(this.cmdTrig);
            this.pTop.Dock = System.Windows.Forms.DockStyle.Top;
            this.pTop.Location = new System.Drawing.Point(0, 0);
            this.pTop.Name = "pTop";
            this.pTop.Size = new System.Drawing.Size(1270, 45);
            // 
            // nudFreqL
            // 
            this.nudFreqL.Enabled = false;
            this.nudFreqL.Font = new System.Drawing.Font("Tahoma", 18F, System.Drawing.FontStyle.Regular);
            this.nudFreqL.Location = new System.Drawing.Point(488, 4);
            this.nudFreqL.Maximum = new decimal(new int[] { 499, 0, 0, 0 });
            this.nudFreqL.Name = "nudFreqL";
            this.nudFreqL.Size = new System.Drawing.Size(70, 36);
            this.nudFreqL.TabIndex = 86;
            this.nudFreqL.Value = new decimal(new int[] { 20, 0, 0, 0 });
            this.nudFreqL.ValueChanged += new System.EventHandler(this.nudFreqL_ValueChanged);
            // 
            // nudFreqH
            // 
            this.nudFreqH.Enabled = false;
            this.nudFreqH.Font = new System.Drawing.Font("Tahoma", 18F, System.Drawing.FontStyle.Regular);
            this.nudFreqH.Location = new System.Drawing.Point(564, 4);
            this.nudFreqH.Maximum = new decimal(new int[] { 500, 0, 0, 0 });
            this.nudFreqH.Minimum = new decimal(new int[] { 1, 0, 0, 0 });
            this.nudFreqH.Name = "nudFreqH";
            this.nudFreqH.Size = new System.Drawing.Size(70, 36);
            this.nudFreqH.TabIndex = 80;
            this.nudFreqH.Value = new decimal(new int[] { 60, 0, 0, 0 });
            this.nudFreqH.ValueChanged += new System.EventHandler(this.nudFreqH_ValueChanged);
            // 
            // pbLPF
            // 
            this.pbLPF.Enabled = false;
            this.pbLPF.Image = ((System.Drawing.Image)(resources.GetObject("pbLPF.Image")));
            this.pbLPF.Location = new System.Drawing.Point(446, 4);
            this.pbLPF.Name = "pbLPF";
            this.pbLPF.Size = new System.Drawing.Size(36, 36);
            this.pbLPF.SizeMode = System.Windows.Forms.PictureBoxSizeMode.StretchImage;
            // 
            // pbDist
            // 
            this.pbDist.Enabled = false;
            this.pbDist.Image = ((System.Drawing.Image)(resources.GetObject("pbDist.Image")));
            this.pbDist.Location = new System.Drawing.Point(298, 4);
            this.pbDist.Name = "pbDist";
            this.pbDist.Size = new System.Drawing.Size(66, 36);
            this.pbDist.SizeMode = System.Windows.Forms.PictureBoxSizeMode.StretchImage;
            // 
            // nudDist
            // 
            this.nudDist.Enabled = false;
            this.nudDist.Font = new System.Drawing.Font("Tahoma", 18F, System.Drawing.FontStyle.Regular);
            this.nudDist.Increment = new decimal(new int[] { 10, 0, 0, 0 });
            this.nudDist.Location = new System.Drawing.Point(370, 4);
            this.nudDist.Maximum = new decimal(new int[] { 600, 0, 0, 0 });
            this.nudDist.Name = "nudDist";
            this.nudDist.Size = new System.Drawing.Size(70, 36);
            this.nudDist.TabIndex = 75;
            this.nudDist.Value = new decimal(new int[] { 200, 0, 0, 0 });
            // 
            // cmdMax
            // 
            this.cmdMax.Enabled = false;
            this.cmdMax.Font = new System.Drawing.Font("Tahoma", 16F, System.Drawing.FontStyle.Regular);
            this.cmdMax.Location = new System.Drawing.Point(260, 4);
            this.cmdMax.Name = "cmdMax";
            this.cmdMax.Size = new System.Drawing.Size(32, 36);
            this.cmdMax.TabIndex = 71;
            this.cmdMax.Text = "+";
            this.cmdMax.Click += new System.EventHandler(this.cmdMax_Click);
            // 
            // cmdMin
            // 
            this.cmdMin.Enabled = false;
            this.cmdMin.Font = new System.Drawing.Font("Tahoma", 16F, System.Drawing.FontStyle.Regular);
            this.cmdMin.Location = new System.Drawing.Point(222, 4);
            this.cmdMin.Name = "cmdMin";
            this.cmdMin.Size = new System.Drawing.Size(32, 36);
            this.cmdMin.TabIndex = 70;
            this.cmdMin.Text = "-";
            this.cmdMin.Click += new System.EventHandler(this.cmdMin_Click);
            // 
            // lbWave
            // 
            this.lbWave.Font = new System.Drawing.Font("Tahoma", 16F, System.Drawing.FontStyle.Regular);
            this.lbWave.Location = new System.Drawing.Point(5, 8);
            this.lbWave.Name = "lbWave";
            this.lbWave.Size = new System.Drawing.Size(211, 30);
            this.lbWave.Text = "Signals";
            this.lbWave.TextAlign = System.Drawing.ContentAlignment.TopCenter;
            // 
            // lV1
            // 
            this.lV1.Font = new System.Drawing.Font("Tahoma", 10F, System.Drawing.FontStyle.Bold);
            this.lV1.Location = new System.Drawing.Point(709, 20);
            this.lV1.Name = "lV1";
            this.lV1.Size = new System.Drawing.Size(100, 20);
            this.lV1.Text = "[cm]";
            this.lV1.TextAlign = System.Drawing.ContentAlignment.TopRight;
            // 
            // lV2
            // 
            this.lV2.Font = new System.Drawing.Font("Tahoma", 10F, System.Drawing.FontStyle.Bold);
            this.lV2.Location = new System.Drawing.Point(709, 4);
            this.lV2.Name = "lV2";
            this.lV2.Size = new System.Drawing.Size(100, 20);
            this.lV2.Text = "Depth";
            this.lV2.TextAlign = System.Drawing.ContentAlignment.TopRight;
            // 
            // tbSDepth
            // 
            this.tbSDepth.BackColor = System.Drawing.Color.White;
            this.tbSDepth.Font = new System.Drawing.Font("Tahoma", 18F, System.Drawing.FontStyle.Regular);
            this.tbSDepth.Location = new System.Drawing.Point(815, 4);
            this.tbSDepth.Name = "tbSDepth";
            this.tbSDepth.ReadOnly = true;
            this.tbSDepth.Size = new System.Drawing.Size(120, 35);
            this.tbSDepth.TabIndex = 69;
            this.tbSDepth.Text = "0";
            // 
            // cmdStop
            // 
            this.cmdStop.Font = new System.Drawing.Font("Tahoma", 16F, System.Drawing.FontStyle.Regular);
            this.cmdStop.Location = new System.Drawing.Point(1107, 4);
            this.cmdStop.Name = "cmdStop";
            this.cmdStop.Size = new System.Drawing.Size(160, 36);
            this.cmdStop.TabIndex = 12;
            this.cmdStop.Text = "Stop";
            this.cmdStop.Click += new System.EventHandler(this.cmdStop_Click);
            // 
            // cmdVPVS
            // 
            this.cmdVPVS.Enabled = false;
            this.cmdVPVS.Font = new System.Drawing.Font("Tahoma", 16F, System.Drawing.FontStyle.Regular);
            this.cmdVPVS.Location = new System.Drawing.Point(640, 3);
            this.cmdVPVS.Name = "cmdVPVS";
            this.cmdVPVS.Size = new System.Drawing.Size(63, 36);
            this.cmdVPVS.TabIndex = 10;
            this.cmdVPVS.Text = "Vs";
            this.cmdVPVS.Click += new System.EventHandler(this.cmdVPVS_Click);
            // 
            // cmdTrig
            // 
            this.cmdTrig.Font = new System.Drawing.Font("Tahoma", 16F, System.Drawing.FontStyle.Regular);
            this.cmdTrig.Location = new System.Drawing.Point(941, 4);
            this.cmdTrig.Name = "cmdTrig";
            this.cmdTrig.Size = new System.Drawing.Size(160, 36);
            this.cmdTrig.TabIndex = 2;
            this.cmdTrig.Text = "Begin acq.";
            this.cmdTrig.Click += new System.EventHandler(this.cmdTrig_Click);
            // 
            // RS485
            // 
            this.RS485.BaudRate = 115200;
            this.RS485.PortName = "COM3";
            // 
            // Stamp
            // 
            this.Stamp.Image = ((System.Drawing.Image)(resources.GetObject("Stamp.Image")));
            this.Stamp.Location = new System.Drawing.Point(1180, 0);
            this.Stamp.Name = "Stamp";
            this.Stamp.Size = new System.Drawing.Size(35, 35);
            this.Stamp.SizeMode = System.Windows.Forms.PictureBoxSizeMode.StretchImage;
            this.Stamp.Click += new System.EventHandler(this.Stamp_Click);
            // 
            // btnAbout
            // 
            this.btnAbout.Image = ((System.Drawing.Image)(resources.GetObject("btnAbout.Image")));
            this.btnAbout.Location = new System.Drawing.Point(1240, 0);
            this.btnAbout.Name = "btnAbout";
            this.btnAbout.Size = new System.Drawing.Size(35, 35);
            this.btnAbout.SizeMode = System.Windows.Forms.PictureBoxSizeMode.StretchImage;
            this.btnAbout.Click += new System.EventHandler(this.btnAbout_Click);
            // 
            // DCU
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
            this.AutoScroll = true;
            this.BackColor = System.Drawing.Color.Silver;
            this.ClientSize = new System.Drawing.Size(1278, 775);
            this.ControlBox = false;
            this.Controls.Add(this.btnAbout);
            this.Controls.Add(this.Stamp);
            this.Controls.Add(this.btnFS);
            this.Controls.Add(this.tabTestMain);
            this.Controls.Add(this.btnchk);
            this.Controls.Add(this.cmdREnc);
            this.Controls.Add(this.btnBack);
            this.Controls.Add(this.btnTest);
            this.Controls.Add(this.btnOpen);
            this.Controls.Add(this.btnSettings);
            this.Controls.Add(this.btnNew);
            this.Controls.Add(this.btnStart);
            this.Controls.Add(this.btnClose);
            this.Controls.Add(this.pbBack);
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "DCU";
            this.Text = "TELLAZA TGAS-12 S-CPTu SYSTEM";
            this.tabTestMain.ResumeLayout(false);
            this.Charts.ResumeLayout(false);
            this.Live.ResumeLayout(false);
            this.DissTest.ResumeLayout(false);
            this.TempTest.ResumeLayout(false);
            this.Seismic.ResumeLayout(false);
            this.pChartFix.ResumeLayout(false);
            this.pLeft.ResumeLayout(false);
            this.pTop.ResumeLayout(false);
            this.ResumeLayout(false);
        }

        #endregion

        #region other
        /// <summary>
        /// One seismic shot: set the depth, ask for settings, open the boxes, arm the trigger pin,
        /// send the start byte when the trigger arrives, read the data, then display it and offer
        /// to save.
        /// </summary>
        private void cmdTrig_Click(object sender, EventArgs e)
        {
            EnableVPVS(false);

            this.Text = langStr[Dati.Language * 31 + 27];

            int RSOKs = 0;

            // With geophones the shot depth is 50 cm above the cone depth.
            Dati.SSett.Depth = Dati.DataElab.Depth;

            if (Dati.SSett.Geophone > 0) { Dati.SSett.Depth = Dati.SSett.Depth - 50; }

            tbSDepth.Text = Dati.SSett.Depth.ToString();

            // Yes stacks the new shot onto the waves already held; OK clears them and starts a
            // fresh record.
            DialogResult result = new SettS().ShowDialog();

            if (result == DialogResult.Yes || result == DialogResult.OK)
            {
                // Polarity is reversed only for S waves recorded without geophones.
                if (Dati.SSett.Type.Contains("S") && Dati.SSett.Geophone == 0) { Changepol = -1; } else { Changepol = 1; }

                if (result == DialogResult.OK) { WaveG1.Clear(); WaveG2.Clear(); }

                bytesRead = 0;

                DrawGrid();

                this.Refresh();

                if (Dati.SSett.Geophone > 0) { if (Dati.SSett.Type.Contains("S")) { DataLong = 2400; intervalms = 0.25; } else { DataLong = 4800; intervalms = 0.0625; } }

                // The open step returns the number of boxes that answered: 0, 1 or 2 with
                // geophones, and 0 or 1 otherwise. With 0, the shot is abandoned before the wait
                // message appears.
                if (Dati.SSett.Geophone > 0) { RSOKs = RS485G_Open(Dati.SSett.Type, Dati.SSett.gain); } else { RSOKs = RS485S_Open(Dati.SSett.Type, Dati.SSett.nsamplew, Dati.SSett.gain); }

                MsgPP mPP = new MsgPP();

                mPP.setMsg(langStrMsg[Dati.Language * 12 + 2], langStrMsg[Dati.Language * 12 + 3], 0, false);

                if (RSOKs > 0) { mPP.Show(); } else { return; }

                // With geophones the start byte is 116; otherwise it is the byte RS485S_Open left
                // in writesbuff[0].
                if (Dati.SSett.Geophone > 0) writesbuff[0] = 116;

                Application.DoEvents();

                // The first IntON/IntOFF pair with timeout 0 clears any pending event. The second
                // IntON waits with 30000 as its timeout. The start byte is sent only when it
                // returns 0, and data is read only when both calls return 0.
                ADIO.UpPIN(2, hDIO);
                ADIO.IntON(hDIO, 3, 0);

                ADIO.IntOFF(hDIO);

                int dwRet1 = ADIO.IntON(hDIO, 3, 30000);

                if (dwRet1 == 0)
                {
                    RS485.Write(writesbuff, 0, 1);
                }

                int dwRet2 = ADIO.IntOFF(hDIO);
                ADIO.DownPIN(2, hDIO);
                mPP.Close();

                Application.DoEvents();

                if (dwRet2 == 0 && dwRet1 == 0)
                {
                    if (Dati.SSett.Geophone > 0)
                    {
                        DataS1OK = 0;
                        DataS2OK = 0;

                        // Each box gets 10 s to answer. A box that stays silent leaves DataS1OK at
                        // 0, so VisWavesGeo reports the failed shot.
                        try
                        {
                            timeout = 0;
                            while (RS485.BytesToRead == 0 && timeout++ < 100)
                            {
                                Thread.Sleep(100);
                            }
                            // The box's reply byte replaces writesbuff[0] (and writesbuff[1] for
                            // the second box), and ReadGeo later sends these bytes.
                            writesbuff[0] = (byte)RS485.ReadChar();

                            if (RSOKs > 1) 
                            {
                                timeout = 0;
                                while (RS485.BytesToRead == 0 && timeout++ < 100)
                                {
                                    Thread.Sleep(100);
                                }
                                writesbuff[1] = (byte)RS485.ReadChar();
                            }

                            DataS1OK = ReadGeo(buff1, 0);

                            if (RSOKs > 1) { DataS2OK = ReadGeo(buff2, 1); }
                        }
                        catch (TimeoutException) { }

                        VisWavesGeo();
                    }
                    else
                    {
                        // Reads the 72014-byte record; the idle counter resets on every chunk, so
                        // the loop gives up after about 100 empty 20 ms polls. The title shows
                        // progress, for example 36007 bytes gives 50%.
                        timeout = 0; bytesRead = 0; while ((bytesRead < 72014) && (timeout < 100))
                        {
                            if (RS485.BytesToRead > 0)
                            {
                                timeout = 0; bytesRead = bytesRead + RS485.Read(readsbuff, bytesRead, (72014 - bytesRead));
                            }

                            this.Text = langStr[Dati.Language * 31 + 28] + " " + (bytesRead * 100 / 72014).ToString() + "%";

                            Thread.Sleep(20); timeout++;
                        }

                        // VisWaves uses the timeout value left here to tell whether the record is
                        // complete.
                        VisWaves();

                        RS485S_Close();
                    }

                    // Offered even when the read failed; Save refuses traces shorter than
                    // DataLong.
                    Save(RSOKs);
                }
            }
        }

        /// <summary>
        /// save seismic test files
        /// </summary>
        private void SC1RAV(string dir1, string DT, int RSOKss)
        {
            // File path is <dir>\<first letter of Pol>\<depth as 5 digits>-R<Type><Pol
            // letter><DT>.txt; for example, depth 1250, type S and a polarity starting with L give
            // L\01250-RSL<DT>.txt. Six header lines are followed by one sample per line.
            StreamWriter writer1 = new StreamWriter(dir1 + "\\" + Dati.SSett.Pol.Substring(0, 1) + "\\" + Dati.SSett.Depth.ToString("00000") + "-R" + Dati.SSett.Type + Dati.SSett.Pol.Substring(0, 1) + DT + ".txt", false, Encoding.Default, 1024 * 1024);

            writer1.WriteLine(intervalms);

            writer1.WriteLine(Dati.SSett.nsamplew);

            writer1.WriteLine(Dati.SSett.Depth / 100.0);

            writer1.WriteLine(Dati.SSett.sro / 100.0);

            writer1.WriteLine(Dati.SSett.sd / 100.0);

            writer1.WriteLine("ASCII");

            if (Dati.SSett.Geophone > 0)
            {
                // Geophone S traces interleave two components: even values, with polarity, go to
                // the file at the shot depth, and odd values go to a second file secondSensor cm
                // higher.
                if (Dati.SSett.Type.Contains("S"))
                {
                    StreamWriter writer2 = new StreamWriter(dir1 + "\\" + Dati.SSett.Pol.Substring(0, 1) + "\\" + (Dati.SSett.Depth - secondSensor).ToString("00000") + "-R" + Dati.SSett.Type + Dati.SSett.Pol.Substring(0, 1) + DT + ".txt", false, Encoding.Default, 1024 * 1024);

                    writer2.WriteLine(intervalms);

                    writer2.WriteLine(Dati.SSett.nsamplew);

                    writer2.WriteLine((Dati.SSett.Depth - secondSensor) / 100.0);

                    writer2.WriteLine(Dati.SSett.sro / 100.0);

                    writer2.WriteLine(Dati.SSett.sd / 100.0);

                    writer2.WriteLine("ASCII");

                    for (int j = 0; j < (DataLong * 2); j = j + 2)
                    {
                        writer1.WriteLine(Changepol * WaveG1[j]);

                        writer2.WriteLine(WaveG1[j + 1]);
                    }

                    writer2.Close();
                }
                else
                {
                    for (int j = 0; j < DataLong; j++) { writer1.WriteLine(Changepol * WaveG1[j]); }
                }
            }
            else
            {
                // Without geophones, WaveG1 goes to the shot depth and WaveG2 to the file 50 cm
                // higher.
                StreamWriter writer2 = new StreamWriter(dir1 + "\\" + Dati.SSett.Pol.Substring(0, 1) + "\\" + (Dati.SSett.Depth - secondSensor).ToString("00000") + "-R" + Dati.SSett.Type + Dati.SSett.Pol.Substring(0, 1) + DT + ".txt", false, Encoding.Default, 1024 * 1024);

                writer2.WriteLine(intervalms);

                writer2.WriteLine(Dati.SSett.nsamplew);

                writer2.WriteLine((Dati.SSett.Depth - secondSensor) / 100.0);

                writer2.WriteLine(Dati.SSett.sro / 100.0);

                writer2.WriteLine(Dati.SSett.sd / 100.0);

                writer2.WriteLine("ASCII");

                for (int j = 0; j < DataLong; j++)
                {
                    writer1.WriteLine(Changepol * WaveG1[j]);

                    writer2.WriteLine(WaveG2[j]);
                }

                writer2.Close();
            }

            writer1.Close();

            // A second geophone box sits 50 cm above the first, so its WaveG2 data is written with
            // the same layout at Depth - 50.
            if (Dati.SSett.Geophone > 0 && RSOKss > 1)
            {
                writer1 = new StreamWriter(dir1 + "\\" + Dati.SSett.Pol.Substring(0, 1) + "\\" + (Dati.SSett.Depth - 50).ToString("00000") + "-R" + Dati.SSett.Type + Dati.SSett.Pol.Substring(0, 1) + DT + ".txt", false, Encoding.Default, 1024 * 1024);
                writer1.WriteLine(intervalms);
                writer1.WriteLine(Dati.SSett.nsamplew);
                writer1.WriteLine((Dati.SSett.Depth - 50) / 100.0);
                writer1.WriteLine(Dati.SSett.sro / 100.0);
                writer1.WriteLine(Dati.SSett.sd / 100.0);
                writer1.WriteLine("ASCII");

                if (Dati.SSett.Type.Contains("S"))
                {
                    StreamWriter writer2 = new StreamWriter(dir1 + "\\" + Dati.SSett.Pol.Substring(0, 1) + "\\" + (Dati.SSett.Depth - 50 - secondSensor).ToString("00000") + "-R" + Dati.SSett.Type + Dati.SSett.Pol.Substring(0, 1) + DT + ".txt", false, Encoding.Default, 1024 * 1024);

                    writer2.WriteLine(intervalms);

                    writer2.WriteLine(Dati.SSett.nsamplew);

                    writer2.WriteLine((Dati.SSett.Depth - 50 - secondSensor) / 100.0);

                    writer2.WriteLine(Dati.SSett.sro / 100.0);

                    writer2.WriteLine(Dati.SSett.sd / 100.0);

                    writer2.WriteLine("ASCII");

                    for (int j = 0; j < (DataLong * 2); j = j + 2)
                    {
                        writer1.WriteLine(Changepol * WaveG2[j]);

                        writer2.WriteLine(WaveG2[j + 1]);
                    }

                    writer2.Close();
                }
                else
                {
                    for (int j = 0; j < DataLong; j++) { writer1.WriteLine(Changepol * WaveG2[j]); }
                }
                writer1.Close();
            }
        }

        private void SPAS(string dir1, string DT, int RSOKss)
        {
            // Same folders and names as SC1RAV, but with -A. Each line is "time sample", with time
            // = nsamplew + index * intervalms; for example, a P trace at j = 3 with 0.0625 ms
            // gives nsamplew + 0.25.
            StreamWriter writer1 = new StreamWriter(dir1 + "\\" + Dati.SSett.Pol.Substring(0, 1) + "\\" + Dati.SSett.Depth.ToString("00000") + "-A" + Dati.SSett.Type + Dati.SSett.Pol.Substring(0, 1) + DT + ".txt", false, Encoding.Default, 1024 * 1024);
            writer1.WriteLine("Depth = " + Convert.ToString(Dati.SSett.Depth / 100.0) + " m");

            if (Dati.SSett.Geophone > 0)
            {
                if (Dati.SSett.Type.Contains("S"))
                {
                    StreamWriter writer2 = new StreamWriter(dir1 + "\\" + Dati.SSett.Pol.Substring(0, 1) + "\\" + (Dati.SSett.Depth - secondSensor).ToString("00000") + "-A" + Dati.SSett.Type + Dati.SSett.Pol.Substring(0, 1) + DT + ".txt", false, Encoding.Default, 1024 * 1024);

                    writer2.WriteLine("Depth = " + Convert.ToString((Dati.SSett.Depth - secondSensor) / 100.0) + " m");

                    for (int j = 0; j < (DataLong * 2); j = j + 2)
                    {
                        // For S pairs the first component's times start at nsamplew, and the
                        // second component's times start one interval later.
                        writer1.WriteLine(Convert.ToString(Dati.SSett.nsamplew + (j / 2) * intervalms) + " " + Convert.ToString(Changepol * WaveG1[j]));

                        writer2.WriteLine(Convert.ToString(Dati.SSett.nsamplew + ((j / 2) + 1) * intervalms) + " " + Convert.ToString(WaveG1[j + 1]));
                    }

                    writer2.Close();
                }
                else
                {
                    for (int j = 0; j < DataLong; j++) { writer1.WriteLine(Convert.ToString(Dati.SSett.nsamplew + (j + 1) * intervalms) + " " + Convert.ToString(Changepol * WaveG1[j])); }
                }
            }
            else
            {
                StreamWriter writer2 = new StreamWriter(dir1 + "\\" + Dati.SSett.Pol.Substring(0, 1) + "\\" + (Dati.SSett.Depth - secondSensor).ToString("00000") + "-A" + Dati.SSett.Type + Dati.SSett.Pol.Substring(0, 1) + DT + ".txt", false, Encoding.Default, 1024 * 1024);
                writer2.WriteLine("Depth = " + Convert.ToString((Dati.SSett.Depth - secondSensor) / 100.0) + " m");

                for (int j = 0; j < DataLong; j++)
                {
                    writer1.WriteLine(Convert.ToString(Dati.SSett.nsamplew + (j + 1) * intervalms) + " " + Convert.ToString(Changepol * WaveG1[j]));
                    writer2.WriteLine(Convert.ToString(Dati.SSett.nsamplew + (j + 1) * intervalms) + " " + Convert.ToString(WaveG2[j]));
                }

                writer2.Close();
            }

            writer1.Close();

            if (Dati.SSett.Geophone > 0 && RSOKss > 1)
            {
                writer1 = new StreamWriter(dir1 + "\\" + Dati.SSett.Pol.Substring(0, 1) + "\\" + (Dati.SSett.Depth - 50).ToString("00000") + "-A" + Dati.SSett.Type + Dati.SSett.Pol.Substring(0, 1) + DT + ".txt", false, Encoding.Default, 1024 * 1024);

                writer1.WriteLine("Depth = " + Convert.ToString((Dati.SSett.Depth - 50) / 100.0) + " m");

                if (Dati.SSett.Type.Contains("S"))
                {
                    StreamWriter writer2 = new StreamWriter(dir1 + "\\" + Dati.SSett.Pol.Substring(0, 1) + "\\" + (Dati.SSett.Depth - 50 - secondSensor).ToString("00000") + "-A" + Dati.SSett.Type + Dati.SSett.Pol.Substring(0, 1) + DT + ".txt", false, Encoding.Default, 1024 * 1024);

                    writer2.WriteLine("Depth = " + Convert.ToString((Dati.SSett.Depth - 50 - secondSensor) / 100.0) + " m");
                    for (int j = 0; j < (DataLong * 2); j = j + 2)
                    {
                        writer1.WriteLine(Convert.ToString(Dati.SSett.nsamplew + (j / 2) * intervalms) + " " + Convert.ToString(Changepol * WaveG2[j]));

                        writer2.WriteLine(Convert.ToString(Dati.SSett.nsamplew + ((j / 2) + 1) * intervalms) + " " + Convert.ToString(WaveG2[j + 1]));
                    }
                    writer2.Close();
                }
                else
                {
                    for (int j = 0; j < DataLong; j++) { writer1.WriteLine(Convert.ToString(Dati.SSett.nsamplew + (j + 1) * intervalms) + " " + Convert.ToString(Changepol * WaveG2[j])); }
                }

                writer1.Close();
            }
        }

        private void SEG2(string dir1, string DT)
        {
            // One combined file per shot in the depth folder, named G<Type><Pol letter><DT>.txt.
            // The header holds the trace depths in metres, then each line holds time in seconds
            // and the samples; openSeisWaves reads this layout back.
            StreamWriter writer1 = new StreamWriter(dir1 + "\\G" + Dati.SSett.Type + Dati.SSett.Pol.Substring(0, 1) + DT + ".txt", false, Encoding.Default, 1024 * 1024);

            if (Dati.SSett.Geophone > 0)
            {
                writer1.WriteLine("VVVVV>>>>>  " + ((Dati.SSett.Depth - secondSensor) / 100.0).ToString("#0.000000") + ", " + (Dati.SSett.Depth / 100.0).ToString("#0.000000") + ", " + ((Dati.SSett.Depth - 50 - secondSensor) / 100.0).ToString("#0.000000") + ", " + ((Dati.SSett.Depth - 50) / 100.0).ToString("#0.000000"));

                if (Dati.SSett.Type.Contains("S"))
                {
                    // Column order for S: WaveG1 odd, WaveG1 even with polarity, WaveG2 odd,
                    // WaveG2 even with polarity. For example, with nsamplew 0 and 0.25 ms, the
                    // first time is 0.000250.
                    for (int j = 0; j < (DataLong * 2); j = j + 2) { writer1.WriteLine(Math.Round(Dati.SSett.nsamplew + ((j / 2) + 1) * (intervalms / 1000.0), 6).ToString("#0.000000") + ", " + WaveG1[j + 1].ToString("#0.000000") + ", " + (Changepol * WaveG1[j]).ToString("#0.000000") + ", " + WaveG2[j + 1].ToString("#0.000000") + ", " + (Changepol * WaveG2[j]).ToString("#0.000000")); }
                }
                else
                {
                    // P geophone traces have a single component, so each box's value is written
                    // into both of its columns.
                    for (int j = 0; j < DataLong; j++) { writer1.WriteLine(Math.Round(Dati.SSett.nsamplew + (j + 1) * (intervalms / 1000.0), 6).ToString("#0.000000") + ", " + WaveG1[j].ToString("#0.000000") + ", " + WaveG1[j].ToString("#0.000000") + ", " + WaveG2[j].ToString("#0.000000") + ", " + WaveG2[j].ToString("#0.000000")); }
                }
            }
            else
            {
                writer1.WriteLine("VVVVV>>>>>  " + ((Dati.SSett.Depth - secondSensor) / 100.0).ToString("#0.000000") + ", " + (Dati.SSett.Depth / 100.0).ToString("#0.000000"));

                for (int j = 0; j < DataLong; j++) { writer1.WriteLine(Math.Round(Dati.SSett.nsamplew + (j + 1) * (intervalms / 1000.0), 6).ToString("#0.000000") + ", " + WaveG2[j].ToString("#0.000000") + ", " + (Changepol * WaveG1[j]).ToString("#0.000000")); }
            }

            writer1.Close();
        }

        private void Save(int RSOKs)
        {
            MsgPP mPP = new MsgPP();

            string SDir = "\\Storage Card\\" + Dati.FileInfo.Site + "\\" + Dati.FileInfo.Name + "-SW\\" + Dati.SSett.Depth.ToString("00000");

            string dir1RAV = "\\Storage Card\\" + Dati.FileInfo.Site + "\\" + Dati.FileInfo.Name + "-SW\\EXP\\RAV\\";

            string dirSPAS = "\\Storage Card\\" + Dati.FileInfo.Site + "\\" + Dati.FileInfo.Name + "-SW\\EXP\\SPAS\\";

            // A trace shorter than DataLong, such as after a failed read, is refused with a
            // message and nothing is written.
            if (WaveG1.Count < DataLong || WaveG2.Count < DataLong)
            {
                mPP.setMsg(langStrMsg[Dati.Language * 12 + 4], langStrMsg[Dati.Language * 12 + 5], 1, true);
                mPP.ShowDialog();
                return;
            }
            else
            {
                // DT joins day, month and time of day, with ':' and '/' changed to '-'; for
                // example, 14:05:09.12 becomes 14-05-09.12, so names from the same day stay
                // unique.
                string DT = DateTime.Now.Day.ToString() + "-" + DateTime.Now.Month.ToString() + "-" + DateTime.Now.TimeOfDay.ToString();
                DT = DT.Replace('/', '-');
                DT = DT.Replace(':', '-');
                mPP.setMsg(langStrMsg[Dati.Language * 12 + 6], langStrMsg[Dati.Language * 12 + 7], 2, false);

                if (mPP.ShowDialog() == DialogResult.Yes)
                {
                    this.Text = langStr[Dati.Language * 31 + 30];
                    Application.DoEvents();
                    Directory.CreateDirectory(SDir);
                    Directory.CreateDirectory(dir1RAV + "\\L\\");
                    Directory.CreateDirectory(dir1RAV + "\\R\\");
                    Directory.CreateDirectory(dir1RAV + "\\N\\");

                    Directory.CreateDirectory(dirSPAS + "\\L\\");
                    Directory.CreateDirectory(dirSPAS + "\\R\\");
                    Directory.CreateDirectory(dirSPAS + "\\N\\");
                    SEG2(SDir, DT);
                    // The G file is always written; SettFF adds RAV, SPAS or both.
                    if (SettFF == 1) { SC1RAV(dir1RAV, DT, RSOKs); }
                    else if (SettFF == 2) { SPAS(dirSPAS, DT, RSOKs); }
                    else if (SettFF == 3)
                    {
                        SC1RAV(dir1RAV, DT, RSOKs);
                        SPAS(dirSPAS, DT, RSOKs);
                    }
                            
                    mPP.setMsg(langStrMsg[Dati.Language * 12 + 8], langStrMsg[Dati.Language * 12 + 9], 1, false);
                    mPP.ShowDialog();
                }
            }

            this.Text = langStr[Dati.Language * 31 + 27];

            PopulateTreeView();

            // Selecting the last depth folder fills the file list in write-time order. Selecting
            // the last (newest) item then opens it, if its name contains G.
            if (tvTests.Nodes.Count > 0) { tvTests.SelectedNode = tvTests.Nodes[0].Nodes[(tvTests.Nodes[0].Nodes.Count - 1)]; lvTests.Items[(lvTests.Items.Count - 1)].Selected = true; }
        }

        private int RS485S_Open(string wavetype, int nsampw, int gain)
        {
            // Busy-waits until the port is closed before reopening it.
            if (RS485.IsOpen) { RS485.Close(); do { } while (RS485.IsOpen); }

            RS485.Open();

            hDIO = ADIO.OpenPort("DIO1:");

            readsbuff = new byte[72014];
            writesbuff[0] = 48;

            // Sends the reset byte every 600 ms, discarding input each time, and repeats while the
            // box is still sending, so the exchange starts from a quiet line.
            do
            {
                ADIO.UpPIN(2, hDIO);
                Thread.Sleep(1);
                RS485.Write(writesbuff, 0, 1);
                ADIO.DownPIN(2, hDIO);
                RS485.DiscardInBuffer();

                Thread.Sleep(600);
            } while (RS485.BytesToRead > 0);

            if (wavetype.Contains("S")) { writesbuff[0] = 115; } else { writesbuff[0] = 112; }

            ADIO.UpPIN(2, hDIO);
            Thread.Sleep(1);
            RS485.Write(writesbuff, 0, 1);
            ADIO.DownPIN(2, hDIO);
            Thread.Sleep(10);

            // Gain is sent as 60 + gain; for example, gain 3 sends 63, followed by a 500 ms pause.
            writesbuff[0] = (byte)(60 + gain);

            ADIO.UpPIN(2, hDIO);
            Thread.Sleep(1);
            RS485.Write(writesbuff, 0, 1);
            ADIO.DownPIN(2, hDIO);
            Thread.Sleep(500);

            writesbuff[0] = 120;

            ADIO.UpPIN(2, hDIO);
            Thread.Sleep(1);
            RS485.Write(writesbuff, 0, 1);
            ADIO.DownPIN(2, hDIO);
            Thread.Sleep(10);

            RS485.Read(rispbuff, 0, 7);

            // The box counts as ready only if the 7 reply bytes contain 120. It then gets the
            // window byte 50 + nsampw / 100 (300 gives 53) and the wave-type byte, and
            // writesbuff[0] is left at 120 as the start byte for cmdTrig_Click.
            if (Array.IndexOf<byte>(rispbuff, 120) != -1)
            {
                writesbuff[0] = (byte)(50 + nsampw / 100);

                ADIO.UpPIN(2, hDIO);
                Thread.Sleep(1);
                RS485.Write(writesbuff, 0, 1);
                ADIO.DownPIN(2, hDIO);
                Thread.Sleep(10);

                if (wavetype.Contains("S")) { writesbuff[0] = 83; } else { writesbuff[0] = 80; }

                ADIO.UpPIN(2, hDIO);
                Thread.Sleep(1);
                RS485.Write(writesbuff, 0, 1);
                ADIO.DownPIN(2, hDIO);
                Thread.Sleep(10);

                writesbuff[0] = 120;

                RS485.DiscardInBuffer();

                return 1;
            }

            return 0;
        }

        private int RS485G_Open(string wavetype, int gain)
        {
            // Buffer sized for a geophone frame; ReadGeo itself fills buffRaw.
            readsbuff = new byte[14416];

            // One byte per channel is built from the gain; S and P swap the order of each pair.
            // For example, gain 3 for S gives 11, 27, 75 and 91.
            if (wavetype.Contains("S"))
            {
                Dati.SSett.mms = Dati.SSett.mmss;

                writesbuff[0] = (byte)(8 + gain);
                writesbuff[1] = (byte)(24 + gain);
                writesbuff[2] = (byte)(72 + gain);
                writesbuff[3] = (byte)(88 + gain);
            }
            else
            {
                Dati.SSett.mms = Dati.SSett.mmsp;

                writesbuff[0] = (byte)(24 + gain);
                writesbuff[1] = (byte)(8 + gain);
                writesbuff[2] = (byte)(88 + gain);
                writesbuff[3] = (byte)(72 + gain);
            }

            for (int xi = 0; xi < 4; xi++)
            {
                int timesLoop = 0;

                // Each byte is sent up to three times until the box echoes it; input is drained,
                // so the last byte received is the one compared. A read timeout counts as no echo.
                do
                {
                    rispbuff[xi] = 0;

                    RS485.DiscardInBuffer();

                    ADIO.UpPIN(2, hDIO);
                    Thread.Sleep(1);
                    RS485.Write(writesbuff, xi, 1);
                    ADIO.DownPIN(2, hDIO);
 
                    try
                    {
                        do
                        {
                            RS485.Read(rispbuff, xi, 1);

                        } while (RS485.BytesToRead > 0);
                    }
                    catch (TimeoutException) { rispbuff[xi] = 0; }

                    timesLoop++;

                } while ((rispbuff[xi] != writesbuff[xi]) && (timesLoop < 3));

                Thread.Sleep(200);
            }

            // Returns 2 when all four bytes were echoed (two boxes), 1 when only the first two
            // were (one box), and 0 otherwise.
            if (rispbuff[0] == writesbuff[0] && rispbuff[1] == writesbuff[1])
            {
                RS485.DiscardInBuffer();
                if (rispbuff[2] == writesbuff[2] && rispbuff[3] == writesbuff[3]) { return 2; } else { return 1; }
            }
            return 0;
        }

        private void RS485S_Close()
        {
            // Sends the stop byte three times, then releases the DIO handle and closes the port.
            writesbuff[0] = 49;

            ADIO.UpPIN(2, hDIO);
            Thread.Sleep(1);
            RS485.Write(writesbuff, 0, 1);
            Thread.Sleep(10);
            RS485.Write(writesbuff, 0, 1);
            Thread.Sleep(10);
            RS485.Write(writesbuff, 0, 1);
            ADIO.DownPIN(2, hDIO);
            ADIO.ClosePort(hDIO);
            if (RS485.IsOpen) { RS485.Close(); do { } while (RS485.IsOpen); }
        }
        #endregion

        #region tab3 seismic
        #region myFunctions

        public void Seis(Punta SCone, Settings SFF)
        {
            // PunS is set before SeisInit so that it closes the probe port and wakes the geophone
            // boxes; with geophones the shown depth is 50 cm above the cone.
            PunS = SCone;

            SettFF = SFF.SeismicFF;

            cmdTrig.Visible = true;

            tbSDepth.Visible = true;

            SeisInit();

            DrawGrid();

            PopulateTreeView();

            tbSDepth.Text = Dati.DataElab.Depth.ToString();

            if (Dati.SSett.Geophone > 0) { tbSDepth.Text = (Dati.DataElab.Depth - 50).ToString(); }
        }

        public void Seis(string FileName)
        {
            // With PunS null, SeisInit leaves the ports alone, and the trigger button is hidden
            // because only saved shots are viewed.
            PunS = null;

            SeisInit();

            cmdTrig.Visible = false;

            tbSDepth.Visible = true;

            PopulateTreeView();
        }

        private void EnableVPVS(bool Enable)
        {
            pbDist.Enabled = Enable;

            nudDist.Enabled = Enable;

            pbLPF.Enabled = Enable;

            nudFreqL.Enabled = Enable;

            nudFreqH.Enabled = Enable;

            cmdVPVS.Enabled = Enable;
        }

        private void EnableMinMax(bool Enable)
        {
            cmdMin.Enabled = Enable;

            cmdMax.Enabled = Enable;
        }
  
        /// <summary>
        /// Returns the largest absolute value seen so far; for example, (-0.3, 0.2, 0.25) gives
        /// 0.3.
        /// </summary>
        private double AutoScaleChart(double W1, double W2, double MAXOLD)
        {
            W1 = Math.Abs(W1);

            W2 = Math.Abs(W2);

            return Math.Max(Math.Max(MAXOLD, W1), W2);
        }

        /// <summary>
        /// With one geophone only pbS2 and pbScale2 stay visible, at the full 630-pixel height;
        /// otherwise the two charts are stacked, 315 pixels each.
        /// </summary>
        private void secondChart(bool SC)
        {
            pbScale1.Visible = SC;

            pbS1.Visible = SC;

            if (SC == true)
            {
                pbScale2.Location = new Point(0, 315); pbScale2.Size = new Size(73, 315);

                pbScale1.Location = new Point(0, 0); pbScale1.Size = new Size(73, 315);

                pbS2.Location = new Point(0, 315); pbS2.Size = new Size(1240, 315);

                pbS1.Location = new Point(0, 0); pbS1.Size = new Size(1240, 315);
            }
            else
            {
                pbScale2.Location = new Point(0, 0); pbScale2.Size = new Size(73, 630);

                pbScale1.Location = new Point(0, 0); pbScale1.Size = new Size(73, 630);

                pbS2.Location = new Point(0, 0); pbS2.Size = new Size(1240, 630);

                pbS1.Location = new Point(0, 0); pbS1.Size = new Size(1240, 630);
            }
        }

        /// <summary>
        /// Resets the page for a new shot or file: controls off, old drawing surfaces disposed and
        /// rebuilt at the current picture size, full scale 1.0 (GDScale 100). For example, a
        /// 315-pixel chart gives ratioScale 255.
        /// </summary>
        private void SeisInit()
        {
            EnableVPVS(false);

            EnableMinMax(false);
            
            tbSDepth.Text = "0";

            SampleIntLabel = 12;

            if (Dati.SSett.Geophone == 1) { secondChart(false); } else { secondChart(true); }

            pbScale1.Image = pbScale2.Image = null; pbS1.Image = pbS2.Image = null;

            if (g1 != null) { g1.Dispose(); } if (gScale != null) { gScale.Dispose(); }
            if (bmap1 != null) { bmap1.Dispose(); } if (bmap2 != null) { bmap2.Dispose(); } if (bmapScale != null) { bmapScale.Dispose(); }

            Dati.SSett.Depth = Dati.DataElab.Depth;

            bmap1 = new Bitmap(pbS1.Width, pbS1.Height); bmapScale = new Bitmap(pbScale1.Width, pbScale1.Height);
            gScale = Graphics.FromImage(bmapScale);

            g1 = Graphics.FromImage(bmap1);

            GDScale = 100;

            ratioScale = (Convert.ToDouble(pbS1.Height) - 60) / GDScale * 100;

            if (PunS != null) { PunS.RS485_Close(); }

            // Geophone setup: shot depth 50 cm above the cone, 2400 samples at 0.25 ms, sensors 2
            // cm apart. During a live run the boxes receive a wake byte three times at 9600 baud,
            // and the port reopens at 115200 with a 300 ms read timeout.
            if (Dati.SSett.Geophone > 0)
            {
                Dati.SSett.Depth = Dati.SSett.Depth - 50;

                DataLong = 2400;
                intervalms = 0.25;
                secondSensor = 2;
                if (PunS != null)
                {
                    if (RS485.IsOpen) { RS485.Close(); do { } while (RS485.IsOpen); }

                    RS485.ReadTimeout = 300; RS485.BaudRate = 9600; RS485.Open();

                    hDIO = ADIO.OpenPort("DIO1:");

                    writesbuff[0] = 41;
                    ADIO.UpPIN(2, hDIO);
                    Thread.Sleep(1);
                    RS485.Write(writesbuff, 0, 1);
                    Thread.Sleep(100);
                    RS485.Write(writesbuff, 0, 1);
                    Thread.Sleep(100);
                    RS485.Write(writesbuff, 0, 1);
                    Thread.Sleep(100);
                    ADIO.DownPIN(2, hDIO);

                    if (RS485.IsOpen) { RS485.Close(); do { } while (RS485.IsOpen); }

                    RS485.BaudRate = 115200; RS485.Open();
                }
            }
            else
            {
                // Accelerometer setup: 18000 samples at 1/30 ms, sensors 50 cm apart.
                DataLong = 18000;
                intervalms = 0.03333333333333333;
                secondSensor = 50;
            }
        }

        #region tree view

        /// <summary>
        /// Loads all the seismic tests of the current file
        /// </summary>
        private void PopulateTreeView()
        {
            // The root is the test's -SW folder. Its depth folders have 5-digit names, so ordinal
            // sorting also sorts them by depth, and PrevNode starts at the root so the first
            // selection has a node to recolour.
            tvTests.Nodes.Clear();

            TreeNode rootNode;

            DirectoryInfo info = new DirectoryInfo("Storage Card/" + Dati.FileInfo.Site + "/" + Dati.FileInfo.Name + "-SW");

            if (info.Exists)
            {
                rootNode = new TreeNode(info.Name);
                rootNode.Tag = info;
                GetDirectories(info.GetDirectories(), rootNode);
                tvTests.Nodes.Add(rootNode);
                PrevNode = rootNode;
            }

            tvTests.ExpandAll();
        }

        private void GetDirectories(DirectoryInfo[] subDirs, TreeNode nodeToAddTo)
        {
            Array.Sort(subDirs, (a, b) => string.CompareOrdinal(a.Name, b.Name));
            TreeNode aNode;

            DirectoryInfo[] subSubDirs;

            foreach (DirectoryInfo subDir in subDirs)
            {
                aNode = new TreeNode(subDir.Name);

                aNode.Tag = subDir;

                subSubDirs = subDir.GetDirectories(); if (subSubDirs.Length != 0) { GetDirectories(subSubDirs, aNode); }

                // EXP folders are still walked but never added, so exported RAV and SPAS files are
                // hidden from the tree.
                if (!aNode.Text.Contains("EXP")) { nodeToAddTo.Nodes.Add(aNode); }
            }
        }

        private void tvTests_AfterSelect(object sender, TreeViewEventArgs e)
        {
            lvTests.Items.Clear();

            EnableVPVS(false);

            // The previous node returns to normal colour and the new one turns red.
            PrevNode.ForeColor = SystemColors.ControlText;
            tvTests.SelectedNode.ForeColor = Color.Red;

            PrevNode = tvTests.SelectedNode;

            try
            {
                // FullPath starts with the root folder name, so the path resolves under the Site
                // folder. Files are listed oldest first by write time, and an IO error leaves the
                // list empty.
                string[] files = Directory.GetFiles("\\Storage Card/" + Dati.FileInfo.Site + "/" + tvTests.SelectedNode.FullPath);
                Array.Sort(files, (a, b) => File.GetLastWriteTime(a).CompareTo(File.GetLastWriteTime(b)));
                foreach (string f in files)
                {
                    ListViewItem lvi = new ListViewItem(Path.GetFileNameWithoutExtension(f));
                    lvi.Tag = f;

                    lvTests.Items.Add(lvi);
                }
            }
            catch (IOException) { }
        }

        private void lvTests_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (lvTests.SelectedIndices.Count > 0)
            {
                SelectedWave = lvTests.Items[lvTests.SelectedIndices[0]].Text;

                SelectedPath = tvTests.SelectedNode.FullPath;

                // Only names containing G are opened, which matches the combined files written by
                // SEG2.
                if (SelectedWave.Contains("G")) { Application.DoEvents(); openSeisWaves("Storage Card\\" + Dati.FileInfo.Site + "\\" + SelectedPath + "\\" + SelectedWave + ".txt"); }
            }
        }

        #region open waves function

        /// <summary>
        /// Open and read wave file.
        /// </summary>
        private void openSeisWaves(string WaveFileName)
        {
            double Auto = 0;

            int i = 0;

            SeisInit();

            WaveG1.Clear(); WaveG2.Clear();

            // Names containing PN are read as P waves and all others as S; polarity is reversed
            // for S files recorded without geophones.
            if (!WaveFileName.Contains("PN") && Dati.SSett.Geophone == 0) { Changepol = -1; } else { Changepol = 1; }
  
            if (WaveFileName.Contains("PN")) { Dati.SSett.Type = "P"; } else { Dati.SSett.Type = "S"; }

            StreamReader file = new StreamReader(WaveFileName);

            // The second value in the header is the shot depth in metres; for example, 12.500000
            // gives 1250 cm. The first data line's time, floored, gives back nsamplew.
            string[] data = file.ReadLine().Split(',');

            Dati.SSett.Depth = Convert.ToInt32(Math.Round(Convert.ToDouble(data[1]) * 100));

            data = file.ReadLine().Split(',');

            Dati.SSett.nsamplew = Convert.ToInt32(Math.Floor(Convert.ToDouble(data[0])));
        
            // Rebuilds the lists as SEG2 wrote them. Column 2 (with polarity) and column 1 go to
            // WaveG1, and columns 4 and 3 go to WaveG2; for S waves both are interleaved as pairs,
            // while other types keep only columns 2 and 4.
            if (Dati.SSett.Geophone > 0)
            {
                WaveG1.Add(Convert.ToDouble(data[2]) * Changepol);
                if (Dati.SSett.Type == "S") { WaveG1.Add(Convert.ToDouble(data[1])); }

                WaveG2.Add(Convert.ToDouble(data[4])); if (Dati.SSett.Type == "S") { WaveG2.Add(Convert.ToDouble(data[3])); }

                Auto = AutoScaleChart(WaveG1[i], WaveG2[i], Auto); i++; if (Dati.SSett.Type == "S") { Auto = AutoScaleChart(WaveG1[i], WaveG2[i], Auto); i++; }

                while (!file.EndOfStream)
                {
                    data = file.ReadLine().Split(',');

                    WaveG1.Add(Convert.ToDouble(data[2]) * Changepol);
                    if (Dati.SSett.Type == "S") { WaveG1.Add(Convert.ToDouble(data[1])); }

                    WaveG2.Add(Convert.ToDouble(data[4]));
                    if (Dati.SSett.Type == "S") { WaveG2.Add(Convert.ToDouble(data[3])); }

                    Auto = AutoScaleChart(WaveG1[i], WaveG2[i], Auto); i++; if (Dati.SSett.Type == "S") { Auto = AutoScaleChart(WaveG1[i], WaveG2[i], Auto); i++; }
                }
            }
            else
            {
                WaveG1.Add(Convert.ToDouble(data[2]) * Changepol);
                WaveG2.Add(Convert.ToDouble(data[1]));

                Auto = AutoScaleChart(WaveG1[i], WaveG2[i], Auto); i++;

                while (!file.EndOfStream)
                {
                    data = file.ReadLine().Split(',');

                    WaveG1.Add(Convert.ToDouble(data[2]) * Changepol);
                    WaveG2.Add(Convert.ToDouble(data[1]));

                    Auto = AutoScaleChart(WaveG1[i], WaveG2[i], Auto); i++;
                }
            }

            if (Dati.SSett.Geophone == 1) { Auto = Auto * 2; }

            // Full scale is rounded up: below 0.1 to the next 0.01, otherwise to the next 0.1. For
            // example, 0.37 gives GDScale 40 and 0.053 gives 6; a single geophone's peak is
            // doubled first.
            if (Auto < 0.1) { GDScale = Math.Ceiling(Auto * 100); } else { GDScale = Math.Ceiling(Auto * 10) * 10; }
            ratioScale = (Convert.ToDouble(pbS1.Height) - 60) / GDScale * 100;

            file.Close();

            SetXScale();

            DrawGrid();

            if (Dati.SSett.Geophone > 0) { DrawChartGeo(); } else { SampleInt = 15; DrawChart(); }

            SetImageChart();

            tbSDepth.Text = Dati.SSett.Depth.ToString();

            // Velocity tools are enabled only for S waves from two geophone boxes, because
            // cmdVPVS_Click compares the two boxes.
            if (Dati.SSett.Type == "S" && Dati.SSett.Geophone == 2) { EnableVPVS(true); }

            EnableMinMax(true);
        }
        #endregion
        #endregion

        #region drawcharts
        private void DrawGrid()
        {
            // The vertical labels run from 10 * step down to -10 * step on every other line, with
            // step = GDScale / 1000; for example, GDScale 40 gives 0.4, 0.32 ... 0 ... -0.4.
            double bandHeight, labelValue, labelStep; 

            labelStep = GDScale / 1000;

            // The plot area keeps 30-pixel margins top and bottom and splits the rest into 20
            // bands; the mid line is drawn darker.
            bandHeight = ((bmap1.Height - 60) / 20.0); 

            gScale.Clear(Color.White);
            g1.Clear(Color.White);
            if (Dati.SSett.Geophone > 0) { gScale.DrawString("V [mm/s]", font, bBrush, 10, 10); } else { gScale.DrawString("A [m/s^2]", font, bBrush, 10, 10); }

            gScale.DrawString("Time [ms]", font, bBrush, 10, bmapScale.Height - 20);

            for (int i = 0, j = 10; i <= 20; i++)
            {
                if (i == 10) { g1.DrawLine(GridPen, 20, (int)Math.Round(30 + bandHeight * i), bmap1.Width - 20, (int)Math.Round(30 + bandHeight * i)); } else { g1.DrawLine(GridPenLight, 20, (int)Math.Round(30 + bandHeight * i), bmap1.Width - 20, (int)Math.Round(30 + bandHeight * i)); }

                if (i % 2 == 0)
                {
                    labelValue = j * labelStep; j = j - 2;
                    gScale.DrawString(Convert.ToString(labelValue), font, bBrush, bmapScale.Width - g1.MeasureString(Convert.ToString(labelValue), font).Width, (float)(25 + bandHeight * i));
                }
            }

            for (int i = 0; i <= 50; i++)
            {
                g1.DrawLine(GridPenLight, 20 + 24 * i, 30, 20 + 24 * i, bmap1.Height - 30);
                if (i % 2 == 0) { g1.DrawString(Convert.ToString(i * SampleIntLabel + SampleBegLabel), font, bBrush, 10 + 24 * i, bmap1.Height - 20); }
            }

            // bmap2 is rebuilt from bmap1 every time, and the old one and its Graphics are
            // disposed first.
            if (g2 != null) { g2.Dispose(); }
            if (bmap2 != null) { bmap2.Dispose(); }
            bmap2 = (Bitmap)bmap1.Clone();
            g2 = Graphics.FromImage(bmap2);

            pbS1.Image = bmap1;
            pbS2.Image = bmap2;

            pbScale1.Image = bmapScale;
            pbScale2.Image = bmapScale;
        }

        private void DrawChart()
        {
            // Draws one pixel column per SampleInt samples. With 15, 1199 segments cover 17985
            // samples; pbS1 shows WaveG2 and pbS2 shows WaveG1 with polarity.
            for (int i = SampleInt; i < SampleInt * 1200; i = i + SampleInt)
            {
                g1.DrawLine(ChartPen, 19 + i / SampleInt, (int)Math.Round(bmap1.Height / 2 + WaveG2[i - SampleInt] * (ratioScale / 2)), 20 + i / SampleInt, (int)Math.Round(bmap1.Height / 2 + WaveG2[i] * (ratioScale / 2)));
                g2.DrawLine(ChartPen, 19 + i / SampleInt, (int)Math.Round(bmap2.Height / 2 + Changepol * (WaveG1[i - SampleInt] * (ratioScale / 2))), 20 + i / SampleInt, (int)Math.Round(bmap2.Height / 2 + Changepol * (WaveG1[i] * (ratioScale / 2))));
            }
        }

        private void DrawChartGeo()
        {
            // P traces use every 8th sample over 4800 values. S traces step by 4 through the
            // interleaved pairs, drawing the even component in black (with polarity) and the odd
            // one in red; for example, i = 4 joins values 0 to 4 and 1 to 5.
            if (Dati.SSett.Type == "P") {
                SampleInt = 8;

                for (int i = SampleInt; i < SampleInt * 600; i = i + SampleInt)
                {
                    g2.DrawLine(ChartPen, 19 + i / SampleInt, (int)Math.Round(bmap2.Height / 2 + Changepol * (WaveG1[i - SampleInt] * (ratioScale / 2))), 20 + i / SampleInt, (int)Math.Round(bmap2.Height / 2 + Changepol * (WaveG1[i] * (ratioScale / 2))));
                    g1.DrawLine(ChartPen, 19 + i / SampleInt, (int)Math.Round(bmap1.Height / 2 + WaveG2[i - SampleInt] * (ratioScale / 2)), 20 + i / SampleInt, (int)Math.Round(bmap1.Height / 2 + WaveG2[i] * (ratioScale / 2)));
                }
            }
            else {
                SampleInt = 4;
                for (int i = SampleInt; i < SampleInt * 1200; i = i + SampleInt)
                {
                    g2.DrawLine(ChartPen, 19 + i / SampleInt, (int)Math.Round(bmap2.Height / 2 + Changepol * (WaveG1[i - SampleInt] * (ratioScale / 2))), 20 + i / SampleInt, (int)Math.Round(bmap2.Height / 2 + Changepol * (WaveG1[i] * (ratioScale / 2))));
                    g2.DrawLine(ChartPen2, 19 + i / SampleInt, (int)Math.Round(bmap2.Height / 2 + WaveG1[i - SampleInt + 1] * (ratioScale / 2)), 20 + i / SampleInt, (int)Math.Round(bmap2.Height / 2 + WaveG1[i + 1] * (ratioScale / 2)));

                    g1.DrawLine(ChartPen, 19 + i / SampleInt, (int)Math.Round(bmap1.Height / 2 + Changepol * (WaveG2[i - SampleInt] * (ratioScale / 2))), 20 + i / SampleInt, (int)Math.Round(bmap1.Height / 2 + Changepol * (WaveG2[i] * (ratioScale / 2))));
                    g1.DrawLine(ChartPen2, 19 + i / SampleInt, (int)Math.Round(bmap1.Height / 2 + WaveG2[i - SampleInt + 1] * (ratioScale / 2)), 20 + i / SampleInt, (int)Math.Round(bmap1.Height / 2 + WaveG2[i + 1] * (ratioScale / 2)));
                }
            }
        }

        private void SetImageChart() { pbS1.Refresh(); pbS2.Refresh(); }

        /// <summary>
        /// Gives a label step of 600 / 50 = 12 and a sample step of 600 / 40 = 15, with labels
        /// starting at nsamplew; DrawChartGeo then replaces the sample step with 8 or 4.
        /// </summary>
        private void SetXScale()
        {
            SampleBegLabel = Dati.SSett.nsamplew;
            SampleInt = 600; SampleIntLabel = SampleInt / 50; SampleInt = SampleInt / 40;
        }
        #endregion

        private void VisWavesGeo()
        {
            double P1 = 0;
            double P2 = 0; 
            double Auto = 0;

            // A failed first box only puts a message in the title, and the waves already held are
            // kept.
            if (DataS1OK == 1)
            {
                if (WaveG1.Count > 0 && WaveG2.Count > 0)
                {
                    mean1 = 0; mean2 = 0; WaveG1Temp.Clear(); WaveG2Temp.Clear();
                    for (int i = 0; i < 9600; i = i + 2)
                    {
                        // Each sample is a big-endian signed 16-bit value starting at byte 4. For
                        // example, bytes 255 and 246 give 65526 - 65536 = -10, which is then
                        // scaled by mms.
                        if (buff1[i + 4] > 127) { P1 = buff1[i + 4] * 256 + buff1[i + 5] - 65536; } else { P1 = buff1[i + 4] * 256 + buff1[i + 5]; }
                        mean1 = mean1 + P1; WaveG1Temp.Add(P1 * Dati.SSett.mms);

                        if (buff2[i + 4] > 127) { P2 = buff2[i + 4] * 256 + buff2[i + 5] - 65536; } else { P2 = buff2[i + 4] * 256 + buff2[i + 5]; }
                        mean2 = mean2 + P2; WaveG2Temp.Add(P2 * Dati.SSett.mms * DataS2OK);
                    }

                    // The mean over 4800 values is removed from each trace. When stacking, the new
                    // shot minus its mean is added onto the stored trace.
                    mean1 = mean1 / 4800 * Dati.SSett.mms; mean2 = mean2 / 4800 * Dati.SSett.mms;

                    for (int i = 0; i < 4800; i++)
                    {
                        WaveG1[i] = WaveG1[i] + (WaveG1Temp[i] - mean1); WaveG2[i * DataS2OK] = WaveG2[i * DataS2OK] + (WaveG2Temp[i] - mean2) * DataS2OK;

                        Auto = AutoScaleChart(WaveG1[i], WaveG2[i], Auto);
                    }    
                }
                else {
                    mean1 = 0; mean2 = 0;
                    for (int i = 0; i < 9600; i = i + 2)
                    {
                        if (buff1[i + 4] > 127) { P1 = buff1[i + 4] * 256 + buff1[i + 5] - 65536; } else { P1 = buff1[i + 4] * 256 + buff1[i + 5]; }
                        mean1 = mean1 + P1; WaveG1.Add(P1 * Dati.SSett.mms);

                        if (buff2[i + 4] > 127) { P2 = buff2[i + 4] * 256 + buff2[i + 5] - 65536; } else { P2 = buff2[i + 4] * 256 + buff2[i + 5]; }
                        mean2 = mean2 + P2; WaveG2.Add(P2 * Dati.SSett.mms * DataS2OK);
                    } 

                    mean1 = mean1 / 4800 * Dati.SSett.mms; mean2 = mean2 / 4800 * Dati.SSett.mms;

                    for (int i = 0; i < 4800; i++)
                    {
                        WaveG1[i] = WaveG1[i] - mean1; WaveG2[i * DataS2OK] = WaveG2[i * DataS2OK] - mean2;

                        Auto = AutoScaleChart(WaveG1[i], WaveG2[i], Auto);
                    }
                }

                // Same full-scale rounding as openSeisWaves, then the grid and traces are redrawn.
                if (Dati.SSett.Geophone == 1) { Auto = Auto * 2; }
                if (Auto < 0.1) { GDScale = Math.Ceiling(Auto * 100); } else { GDScale = Math.Ceiling(Auto * 10) * 10; }
                ratioScale = (Convert.ToDouble(pbS1.Height) - 60) / GDScale * 100;

                SetXScale();

                DrawGrid();

                DrawChartGeo();

                SetImageChart();
            }
            else { this.Text = langStr[Dati.Language * 31 + 29]; }
        }

        private void VisWaves()
        {
            // Runs only if the read loop in cmdTrig_Click did not time out.
            if (timeout < 100)
            {
                double Auto = 0;

                // Each sensor's data sits in a 36000-byte ring. k and l are taken from stored word
                // positions doubled to bytes; for example, word 100 starts at byte 200 and wraps
                // at 36000. g and h are subtracted from every sample of their sensor.
                int k = readsbuff[36005] * 256 + readsbuff[36006]; k = k * 2;
                int l = readsbuff[72009] * 256 + readsbuff[72010]; l = l * 2;

                int g = readsbuff[36003] * 256 + readsbuff[36004];
                int h = readsbuff[72007] * 256 + readsbuff[72008];

                // Non-empty lists mean a Yes from the settings dialog, so the new shot is added
                // sample by sample onto the old one.
                if (WaveG1.Count > 0 && WaveG2.Count > 0)
                {
                    for (int i = 0; i < 18000; i++)
                    {
                        WaveG1[i] = WaveG1[i] + (readsbuff[k + 3] * 256 + readsbuff[k + 4] - g) * Dati.SSett.ms2;
                        WaveG2[i] = WaveG2[i] + (readsbuff[l + 36007] * 256 + readsbuff[l + 36008] - h) * Dati.SSett.ms2;
                        k = k + 2; k = k % 36000;
                        l = l + 2; l = l % 36000;
                        Auto = AutoScaleChart(WaveG1[i], WaveG2[i], Auto);
                    }
                }
                else
                {
                    for (int i = 0; i < 18000; i++)
                    {
                        WaveG1.Add((readsbuff[k + 3] * 256 + readsbuff[k + 4] - g) * Dati.SSett.ms2);
                        WaveG2.Add((readsbuff[l + 36007] * 256 + readsbuff[l + 36008] - h) * Dati.SSett.ms2);
                        k = k + 2; k = k % 36000;
                        l = l + 2; l = l % 36000;
                        Auto = AutoScaleChart(WaveG1[i], WaveG2[i], Auto);
                    }
                }

                if (Auto < 0.1) { GDScale = Math.Ceiling(Auto * 100); } else { GDScale = Math.Ceiling(Auto * 10) * 10; }
                ratioScale = (Convert.ToDouble(pbS1.Height) - 60) / GDScale * 100;

                SetXScale();

                DrawGrid();

                DrawChart();

                SetImageChart();
            }
            else { this.Text = langStr[Dati.Language * 31 + 29]; }
        }

        /// <summary>
        /// Sends this box's byte from writesbuff, then reads up to 14408 bytes; the idle counter
        /// resets on every chunk, so the read gives up after about 100 empty 10 ms polls.
        /// </summary>
        private int ReadGeo(byte[] buff, int box)
        {
            int ReadIndex = 0;
            ADIO.UpPIN(2, hDIO);
            Thread.Sleep(10);
            // Sends writesbuff[box]. cmdTrig has overwritten this byte with the box's own reply,
            // so each box is asked with what it answered.
            RS485.Write(writesbuff, box, 1);
            ADIO.DownPIN(2, hDIO);
            Thread.Sleep(100);
            timeout = 0;
            bytesRead = 0;
            while ((bytesRead < 14408) && (timeout < 100))
            {
                if (RS485.BytesToRead > 0)
                {
                    timeout = 0;
                    bytesRead = bytesRead + RS485.Read(buffRaw, bytesRead, RS485.BytesToRead);
                }
                this.Text = langStr[Dati.Language * 31 + 28] + " " + (bytesRead * 100 / 14408).ToString() + "%";
                Thread.Sleep(10); timeout++;
            }

            if (timeout < 100)
            {
                //address
                buff[0] = buffRaw[0];
                //function
                buff[1] = buffRaw[1];
                // No. data 
                buff[2] = buffRaw[2];
                buff[3] = buffRaw[3];

                // Example unpack: bytes 1, 2, 14 give a high byte of 1 * 4 + 3 = 7 and a low byte
                // of 2 * 4 + 2 = 10. 4800 samples take 14400 bytes after the 4-byte header, and
                // the last 4 bytes are copied as the trailer.
                ReadIndex = 4;

                // every 3 received bytes carry one 16-bit sample
                for (int i = 4; i < 9604; i = i + 2)
                {
                    buff[i]     = (byte)((buffRaw[ReadIndex] % 64) * 4 + (buffRaw[ReadIndex + 2] / 4) % 4);
                    buff[i + 1] = (byte)((buffRaw[ReadIndex + 1] % 64) * 4 + buffRaw[ReadIndex + 2] % 4);
                    ReadIndex = ReadIndex + 3;
                }

                buff[9604] = buffRaw[14404];
                buff[9605] = buffRaw[14405];
                buff[9606] = buffRaw[14406];
                buff[9607] = buffRaw[14407];
                return 1;
            }
            else { return 0; }
        }

        private void cmdVPVS_Click(object sender, EventArgs e)
        {
            // Estimates wave speed between two boxes 50 cm apart from the first 2400 interleaved
            // values of each trace, using the lag of the best cross-correlation.
            int samples = 2400;
            double maxCorr = 0;
            double corr;
            double lag = 0;
            double dist1 = 0;
            double dist2 = 0;
            double speed1 = 0;
            double speed2 = 0;
            int noImprove = 0;

            // Each of the four channels gets its own filter, since a filter carries state from
            // sample to sample; the rate argument 4000 matches one sample per 0.25 ms.
            DSP.BandpassFilterButterworthImplementation filter1 = new DSP.BandpassFilterButterworthImplementation((double)nudFreqL.Value, (double)nudFreqH.Value, 2, 4000);
            DSP.BandpassFilterButterworthImplementation filter2 = new DSP.BandpassFilterButterworthImplementation((double)nudFreqL.Value, (double)nudFreqH.Value, 2, 4000);
            DSP.BandpassFilterButterworthImplementation filter3 = new DSP.BandpassFilterButterworthImplementation((double)nudFreqL.Value, (double)nudFreqH.Value, 2, 4000);
            DSP.BandpassFilterButterworthImplementation filter4 = new DSP.BandpassFilterButterworthImplementation((double)nudFreqL.Value, (double)nudFreqH.Value, 2, 4000);

            WaveG1F.Clear();
            WaveG2F.Clear();

            MsgPP mPP;

            // The filtered lists keep the interleaved order: even values are one component, odd
            // values the other.
            for (int i = 0; i < samples; i = i + 2)
            {
                WaveG2F.Add(filter1.compute(WaveG2[i]));
                WaveG1F.Add(filter2.compute(WaveG1[i]));
                WaveG2F.Add(filter3.compute(WaveG2[i + 1]));
                WaveG1F.Add(filter4.compute(WaveG1[i + 1]));
            }

            mPP = new MsgPP();

            // Difference of the slant distances from the source to the two depths, in cm, times 10
            // to give mm. For example, depth 1000 and distance 200 give 1019.80 - 970.82 = 48.98
            // cm, so 489.8 mm.
            dist1 = Math.Sqrt(Math.Pow(Dati.SSett.Depth, 2) + Math.Pow((double)nudDist.Value, 2)) - Math.Sqrt(Math.Pow(Dati.SSett.Depth - 50, 2) + Math.Pow((double)nudDist.Value, 2));
            dist1 = dist1 * 10;

            // The second component's sensor sits 2 cm higher, so its depths are shifted by 2.
            dist2 = Math.Sqrt(Math.Pow(Dati.SSett.Depth - 2, 2) + Math.Pow((double)nudDist.Value, 2)) - Math.Sqrt(Math.Pow(Dati.SSett.Depth - 52, 2) + Math.Pow((double)nudDist.Value, 2));
            dist2 = dist2 * 10;

            // cross-correlation between the two sensors, first channel
            for (int shift = 0; shift < samples && noImprove < 300; shift = shift + 2)
            {
                corr = 0;
                for (int j = 0; j < samples - shift; j = j + 2)
                {
                    corr = corr + WaveG2F[j] * WaveG1F[j + shift];
                }
                if (corr > maxCorr) { maxCorr = corr; lag = shift; noImprove = 0; } else { noImprove++; }
            }

            // The lag counts interleaved values, 2 per 0.25 ms step, so lag / 8 is in ms and mm/ms
            // equals m/s. For example, 489.8 mm with lag 80 (10 ms) gives 48.98 m/s.
            speed1 = Math.Round(dist1 / (lag / 8), 2);

            lag = 0;
            noImprove = 0;
            maxCorr = 0;

            // cross-correlation between the two sensors, second channel
            for (int shift = 0; shift < samples && noImprove < 300; shift = shift + 2)
            {
                corr = 0;
                for (int j = 1; j < samples - shift; j = j + 2)
                {
                    corr = corr + WaveG2F[j] * WaveG1F[j + shift];
                }
                if (corr > maxCorr) { maxCorr = corr; lag = shift; noImprove = 0; } else { noImprove++; }
            }

            speed2 = Math.Round(dist2 / (lag / 8), 2);

            tbSDepth.Text = Dati.SSett.Depth.ToString();

            mPP.setMsg(langStrMsg[Dati.Language * 12 + 10], langStrMsg[Dati.Language * 12 + 11] + "\r\n[" + speed1 + " m/s - " + speed2 + " m/s]", 2, false);

            // On Yes, both speeds are appended to EXP\WSpeed.txt with their depth interval,
            // distance and filter band.
            if (mPP.ShowDialog() == DialogResult.Yes)
            {
                StreamWriter writer = new StreamWriter("\\Storage Card\\" + Dati.FileInfo.Site + "\\" + Dati.FileInfo.Name + "-SW\\EXP\\WSpeed.txt", true);
                writer.WriteLine("Depth interval: " + (Dati.SSett.Depth - 50) + " cm - " + Dati.SSett.Depth + " cm | Horizontal distance from source: " + nudDist.Value + " cm | Band pass filter: " + nudFreqL.Value + " - " + nudFreqH.Value + " Hz | Speed: " + speed1 + " m/s");
                writer.WriteLine("Depth interval: " + (Dati.SSett.Depth - 52) + " cm - " + (Dati.SSett.Depth - 2) + " cm | Horizontal distance from source: " + nudDist.Value + " cm | Band pass filter: " + nudFreqL.Value + " - " + nudFreqH.Value + " Hz | Speed: " + speed2 + " m/s");
                writer.Close();
            }
        }

        private void nudFreqL_ValueChanged(object sender, EventArgs e)
        {
            // Keeps the low cut below the high cut; for example, raising low to 60 while high is
            // 60 moves high to 61.
            if (nudFreqL.Value >= nudFreqH.Value) { nudFreqH.Value = nudFreqL.Value + 1; }
        }

        private void nudFreqH_ValueChanged(object sender, EventArgs e)
        {
            if (nudFreqL.Value >= nudFreqH.Value) { nudFreqL.Value = nudFreqH.Value - 1; }
        }

        private void cmdMax_Click(object sender, EventArgs e)
        {
            // A larger full scale makes the trace smaller. The step is 10 above 9 and 1 below, so
            // 5 goes to 6 and 10 goes to 20.
            if (GDScale > 9) { GDScale = GDScale + 10; } else { GDScale++; }

            ratioScale = (Convert.ToDouble(pbS1.Height) - 60) / GDScale * 100;

            DrawGrid();

            if (Dati.SSett.Geophone > 0) { DrawChartGeo(); } else { SampleInt = 15; DrawChart(); }

            SetImageChart();
        }

        private void cmdMin_Click(object sender, EventArgs e)
        {
            // Never goes below 1: 20 goes to 10, 10 to 9, and 2 to 1, after which the chart is
            // redrawn at the new scale.
            if (GDScale > 1)
            {
                if (GDScale > 10) { GDScale = GDScale - 10; } else { GDScale--; }

                ratioScale = (Convert.ToDouble(pbS1.Height) - 60) / GDScale * 100;

                DrawGrid();

                if (Dati.SSett.Geophone > 0) { DrawChartGeo(); } else { SampleInt = 15; DrawChart(); }

                SetImageChart();
            }
        }
        #endregion

        #endregion
    }
}
