/*
 * Records and shows a dissipation or temperature test at one depth. DTI opens a CSV file and
 * starts the clock, each later SetValue call appends an elapsed-time row and extends the curve,
 * and the end button closes the file and re-enables the tab pages handed over by SetTabPages.
 * TestSelect lists the saved files of a folder, and picking one reads its rows back into the same
 * time and value lists. Fit sets the axis ranges from those lists, Draw repaints the whole chart
 * into a bitmap the control owns, and Seg adds single segments between full redraws.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Globalization;
using System.IO;
using System.Windows.Forms;

namespace Charts
{
    /// <summary>
    /// Dissipation (U2) or temperature test at one depth: the live value, the curve against the
    /// elapsed time, and the saved tests of the folder \Storage Card\site\name-DS (or -DT), one
    /// file per test.
    /// </summary>
    public class DT : UserControl
    {
        private System.Windows.Forms.Panel pLeft;
        private System.Windows.Forms.Label lbDepth;
        private System.Windows.Forms.Label lbVal;
        private System.Windows.Forms.Label lbTime;
        private System.Windows.Forms.Button btnStop;
        private System.Windows.Forms.ListBox lbTests;
        private System.Windows.Forms.PictureBox pbChart;

        // Depth and end button captions in English, Italian, French, Spanish
        private static readonly string[] langStr = { "Depth", "End test", "Profondità", "Fine prova", "Profondeur", "Fin de l'essai", "Profundidad", "Fin del ensayo" };

        // Margins of the plot, px
        private const int L = 70, T = 30, R = 20, B = 40;

        /// <summary>
        /// lang indexes langStr in pairs, so it must lie between 0 and 3; depth appears in the
        /// caption only when above 0.
        /// </summary>
        private int lang, depth;
        /// <summary>
        /// diss picks the -DS folder, the Hydro header row, the U2 axis label and the hydrostatic
        /// line; false gives the -DT folder and the temperature label.
        /// </summary>
        private bool diss;
        /// <summary>
        /// Field separator of the written rows; reading a picked test splits on it too.
        /// </summary>
        private string div = ",";
        /// <summary>
        /// hyd is the hydrostatic U2 in kPa, 0 outside dissipation; tMax, yLo and yHi are the
        /// ranges Fit sets and X and Y map through.
        /// </summary>
        private double hyd, tMax = 60, yLo = -1, yHi = 1;
        /// <summary>
        /// Parallel lists: tv[i] is the elapsed second of value vv[i], so both are always added and
        /// cleared together.
        /// </summary>
        private List<double> tv = new List<double>(), vv = new List<double>();
        /// <summary>
        /// Sorted paths of the listed tests; the list box index picks from this array, so both must
        /// keep the same order.
        /// </summary>
        private string[] files = new string[0];
        /// <summary>
        /// Non-null exactly while a test records; SetValue writes rows only then.
        /// </summary>
        private StreamWriter w;
        private DateTime start;
        /// <summary>
        /// Its decimal separator follows the field separator, so a comma decimal never meets a
        /// comma field.
        /// </summary>
        private NumberFormatInfo provider = new NumberFormatInfo();
        private TabPage[] pages;
        private TabControl tabs;

        /// <summary>
        /// Drawing surface shown by pbChart; g draws on it and is replaced together with it.
        /// </summary>
        private Bitmap bmp;
        private Graphics g;
        private SolidBrush bBrush = new SolidBrush(Color.Black);
        private Pen GridPen = new Pen(Color.Black);
        private Pen GridPenLight = new Pen(Color.Gainsboro);
        private Pen ChartPen = new Pen(Color.Black, 2);
        private Pen HydroPen = new Pen(Color.Blue, 2);
        private Font font = new System.Drawing.Font("Verdana", 8.0f, System.Drawing.FontStyle.Bold);

        public DT()
        {
            InitializeComponent();
            SetLang(0);
        }

        public void SetLang(int lang)
        {
            this.lang = lang;
            // With depth 0 the caption ends at the colon, as after ClearAll.
            lbDepth.Text = langStr[lang * 2] + " [cm]: " + (depth > 0 ? depth.ToString() : "");
            btnStop.Text = langStr[lang * 2 + 1];
        }

        /// <summary>
        /// Live value; while a test runs it is written and drawn against the elapsed seconds.
        /// </summary>
        public void SetValue(double v)
        {
            v = Math.Round(v, 2);
            lbVal.Text = v.ToString();
            if (w == null) { return; }
            // Rounded to a tenth of a second: 75.34 s is written as 75.3 and shown as 00:01:15.
            double t = Math.Round(DateTime.Now.Subtract(start).TotalSeconds, 1);
            w.Write(Convert.ToString(t, provider) + div + Convert.ToString(v, provider) + "\n");
            lbTime.Text = TimeSpan.FromSeconds((int)t).ToString();
            tv.Add(t);
            vv.Add(v);
            // Flushed every 25 readings (5 s), the button closes the file
            if (tv.Count % 25 == 0) { w.Flush(); }
            // A full refit is needed when the point leaves the current ranges or no bitmap exists;
            // otherwise only the new segment is drawn. With tMax 60, a reading at 61 s doubles the
            // scale to 120 and redraws everything.
            if (bmp == null || tv.Count < 2 || t > tMax || v < yLo || v > yHi) { Fit(); Draw(); }
            else { Seg(tv.Count - 1); pbChart.Invalidate(); }
        }

        /// <summary>
        /// Starts a test at depth cm (the first argument is false from every caller). The file
        /// starts with "Depth", for dissipation "Hydro" (kPa), and "Time" U2 or T.
        /// </summary>
        public void DTI(bool flag, string site, string name, string divchar, int depth, bool diss, int hydro)
        {
            // A still running test's file is closed first, so two tests never write at once.
            if (w != null) { w.Close(); }
            // ClearAll zeroes depth and hyd, so both are set only after it.
            ClearAll();
            this.depth = depth;
            this.diss = diss;
            div = divchar;
            // ';' fields get comma decimals, any other separator gets points.
            provider.NumberDecimalSeparator = divchar == ";" ? "," : ".";
            // Hydrostatic pressure below the water table: depth 1234 and hydro 234 give (1234 -
            // 234) * 0.098 = 98 kPa; at or above the water table it is 0.
            hyd = diss && depth > hydro ? Math.Round((depth - hydro) * 0.098, 2) : 0;
            string dir = "\\Storage Card\\" + site + "\\" + name + (diss ? "-DS" : "-DT");
            Directory.CreateDirectory(dir);
            // Named by five-digit depth and start time, such as 01234-HHmmss.CSV; a second test at
            // the same depth within the same second overwrites the file.
            w = new StreamWriter(dir + "\\" + depth.ToString("00000") + "-" + DateTime.Now.ToString("HHmmss") + ".CSV", false);
            w.Write("Depth" + div + depth + "\n");
            if (diss) { w.Write("Hydro" + div + Convert.ToString(hyd, provider) + "\n"); }
            w.Write("Time" + div + (diss ? "U2" : "T") + "\n");
            // The clock starts after the header rows, so elapsed times count from here.
            start = DateTime.Now;
            btnStop.Enabled = true;
            // Called again so the caption shows the new depth.
            SetLang(lang);
            Fit();
            Draw();
        }

        /// <summary>
        /// The pages hidden while the test runs, shown again by the end button.
        /// </summary>
        public void SetTabPages(TabPage p1, TabPage p2, TabPage p3, TabPage p4, TabControl tab)
        {
            pages = new TabPage[] { p1, p2, p3, p4 };
            tabs = tab;
        }

        /// <summary>
        /// Lists the saved tests (the first argument is false from every caller).
        /// </summary>
        public void TestSelect(bool flag, string site, string name, string divchar, bool diss)
        {
            ClearAll();
            this.diss = diss;
            div = divchar;
            string dir = "\\Storage Card\\" + site + "\\" + name + (diss ? "-DS" : "-DT");
            // A missing folder gives an empty list instead of an exception.
            files = Directory.Exists(dir) ? Directory.GetFiles(dir, "*.CSV") : new string[0];
            // The zero-padded names make this sort by depth, then by start time.
            Array.Sort(files);
            foreach (string f in files) { lbTests.Items.Add(Path.GetFileNameWithoutExtension(f)); }
        }

        public void ClearAll()
        {
            tv.Clear();
            vv.Clear();
            files = new string[0];
            lbTests.Items.Clear();
            lbVal.Text = lbTime.Text = "";
            depth = 0;
            hyd = 0;
            SetLang(lang);
            Fit();
            Draw();
        }

        // Time scale doubles from 60 s until the curve fits, values get a 10% margin
        private void Fit()
        {
            // For dissipation the range starts at hyd so the hydrostatic line stays in view;
            // otherwise it starts inverted so the first value sets both ends.
            double lo = diss ? hyd : double.MaxValue, hi = diss ? hyd : double.MinValue;
            foreach (double v in vv) { lo = Math.Min(lo, v); hi = Math.Max(hi, v); }
            // Only a temperature test without values stays inverted; it gets 0, so the axis runs
            // from -1 to 1.
            if (lo > hi) { lo = hi = 0; }
            // Example: hyd 98 and values 300.46 and 250.5 give 98..300.46, pad 20.25 and an axis
            // of 77.75..320.71; a flat curve still gets a margin of 1.
            double pad = Math.Max((hi - lo) / 10, 1);
            yLo = lo - pad;
            yHi = hi + pad;
            // A last time of 130 s gives 60, 120, 240, so tMax is 240.
            for (tMax = 60; tv.Count > 0 && tMax < tv[tv.Count - 1]; tMax *= 2) { }
        }

        private float X(double t)
        {
            // Maps 0..tMax onto the plot between the side margins: in a 1010 px bitmap, t 30 of
            // tMax 60 lands at 70 + 30 * 920 / 60 = 530.
            return (float)(L + t * (bmp.Width - L - R) / tMax);
        }

        private float Y(double v)
        {
            // Screen y grows downward, so yLo lands on the bottom margin line and yHi on the top
            // one.
            return (float)(bmp.Height - B - (v - yLo) * (bmp.Height - B - T) / (yHi - yLo));
        }

        // Redraws the grid, the scales, the hydrostatic line and the curve
        private void Draw()
        {
            // Too small for a plot: nothing is drawn and bmp may stay null, which SetValue answers
            // with a refit.
            if (pbChart.Width <= L + R || pbChart.Height <= T + B) { return; }
            if (bmp == null || bmp.Size != pbChart.Size)
            {
                // The image is detached before the old bitmap is disposed, so the box never paints
                // a disposed bitmap.
                pbChart.Image = null;
                if (bmp != null) { g.Dispose(); bmp.Dispose(); }
                bmp = new Bitmap(pbChart.Width, pbChart.Height);
                g = Graphics.FromImage(bmp);
                pbChart.Image = bmp;
            }
            // The previous call left the clip on the plot area; without the reset the scale labels
            // in the margins would be cut off.
            g.ResetClip();
            g.Clear(Color.White);
            // Five grid lines and labels per axis, at quarters of each range.
            for (int i = 0; i <= 4; i++)
            {
                float x = X(tMax * i / 4), y = Y(yLo + (yHi - yLo) * i / 4);
                g.DrawLine(GridPenLight, x, T, x, bmp.Height - B);
                g.DrawLine(GridPenLight, L, y, bmp.Width - R, y);
                g.DrawString((tMax * i / 4).ToString(), font, bBrush, x - 10, bmp.Height - B + 5);
                g.DrawString((yLo + (yHi - yLo) * i / 4).ToString("0.##"), font, bBrush, 5, y - 7);
            }
            g.DrawRectangle(GridPen, L, T, bmp.Width - L - R, bmp.Height - T - B);
            g.DrawString(diss ? "U2 [kPa]" : "T [°C]", font, bBrush, 5, 5);
            g.DrawString("t [s]", font, bBrush, bmp.Width - R - 40, bmp.Height - 18);
            // From here the hydrostatic line and the curve are cut at the frame.
            g.SetClip(new Rectangle(L, T, bmp.Width - L - R, bmp.Height - T - B));
            if (diss) { g.DrawLine(HydroPen, L, Y(hyd), bmp.Width - R, Y(hyd)); }
            for (int i = 1; i < tv.Count; i++) { Seg(i); }
            pbChart.Invalidate();
        }

        private void Seg(int i)
        {
            g.DrawLine(ChartPen, X(tv[i - 1]), Y(vv[i - 1]), X(tv[i]), Y(vv[i]));
        }

        // Ends the test: closes the file, shows the pages again and selects page 0
        private void btnStop_Click(object sender, EventArgs e)
        {
            // w becomes null so later SetValue calls only show the value.
            if (w != null) { w.Close(); w = null; }
            btnStop.Enabled = false;
            // Without SetTabPages both fields stay null and only the button is disabled.
            if (tabs != null)
            {
                foreach (TabPage p in pages) { p.Enabled = true; }
                tabs.SelectedIndex = 0;
            }
        }

        // Reads and draws the picked test
        private void lbTests_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (lbTests.SelectedIndex < 0) { return; }
            tv.Clear();
            vv.Clear();
            hyd = 0;
            double a, b;
            string[] lines;
            // The list index matches files, since the list was filled from the same sorted array.
            try { lines = File.ReadAllLines(files[lbTests.SelectedIndex]); }
            catch (IOException) { lines = new string[0]; }
            foreach (string l in lines)
            {
                // Commas in the numbers are turned into points below, so files of either decimal
                // style are read.
                string[] s = l.Split(div.ToCharArray());
                // Rows without a numeric second field, such as Time;U2, are skipped.
                if (s.Length < 2 || !double.TryParse(s[1].Replace(",", "."), NumberStyles.Float, CultureInfo.InvariantCulture, out b)) { continue; }
                if (s[0] == "Depth") { depth = (int)b; }
                else if (s[0] == "Hydro") { hyd = b; }
                else if (double.TryParse(s[0].Replace(",", "."), NumberStyles.Float, CultureInfo.InvariantCulture, out a)) { tv.Add(a); vv.Add(b); }
            }
            SetLang(lang);
            Fit();
            Draw();
        }

        private void pbChart_Resize(object sender, EventArgs e)
        {
            Draw();
        }

        protected override void Dispose(bool disposing)
        {
            // Closing here keeps a test's file complete when the control goes away during a
            // recording.
            if (disposing && w != null) { w.Close(); }
            if (disposing && bmp != null) { g.Dispose(); bmp.Dispose(); }
            base.Dispose(disposing);
        }

        /// <summary>
        /// pbChart is added before pLeft so the left-docked panel takes its strip first and the
        /// picture box fills what remains.
        /// </summary>
        private void InitializeComponent()
        {
            this.pLeft = new System.Windows.Forms.Panel();
            this.lbDepth = new System.Windows.Forms.Label();
            this.lbVal = new System.Windows.Forms.Label();
            this.lbTime = new System.Windows.Forms.Label();
            this.btnStop = new System.Windows.Forms.Button();
            this.lbTests = new System.Windows.Forms.ListBox();
            this.pbChart = new System.Windows.Forms.PictureBox();
            this.pLeft.SuspendLayout();
            this.SuspendLayout();
            // 
            // pLeft
            // 
            this.pLeft.Controls.Add(this.lbDepth);
            this.pLeft.Controls.Add(this.lbVal);
            this.pLeft.Controls.Add(this.lbTime);
            this.pLeft.Controls.Add(this.btnStop);
            this.pLeft.Controls.Add(this.lbTests);
            this.pLeft.Dock = System.Windows.Forms.DockStyle.Left;
            this.pLeft.Name = "pLeft";
            this.pLeft.Size = new System.Drawing.Size(260, 698);
            // 
            // lbDepth
            // 
            this.lbDepth.Font = new System.Drawing.Font("Tahoma", 14F, System.Drawing.FontStyle.Regular);
            this.lbDepth.Location = new System.Drawing.Point(5, 5);
            this.lbDepth.Name = "lbDepth";
            this.lbDepth.Size = new System.Drawing.Size(250, 30);
            // 
            // lbVal
            // 
            this.lbVal.BackColor = System.Drawing.Color.WhiteSmoke;
            this.lbVal.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.lbVal.Font = new System.Drawing.Font("Arial", 26F, System.Drawing.FontStyle.Regular);
            this.lbVal.Location = new System.Drawing.Point(5, 40);
            this.lbVal.Name = "lbVal";
            this.lbVal.Size = new System.Drawing.Size(250, 50);
            this.lbVal.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // lbTime
            // 
            this.lbTime.Font = new System.Drawing.Font("Arial", 22F, System.Drawing.FontStyle.Regular);
            this.lbTime.Location = new System.Drawing.Point(5, 95);
            this.lbTime.Name = "lbTime";
            this.lbTime.Size = new System.Drawing.Size(250, 40);
            this.lbTime.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // btnStop
            // 
            this.btnStop.Enabled = false;
            this.btnStop.Font = new System.Drawing.Font("Tahoma", 16F, System.Drawing.FontStyle.Regular);
            this.btnStop.Location = new System.Drawing.Point(5, 140);
            this.btnStop.Name = "btnStop";
            this.btnStop.Size = new System.Drawing.Size(250, 60);
            this.btnStop.Click += new System.EventHandler(this.btnStop_Click);
            // 
            // lbTests
            // 
            this.lbTests.Font = new System.Drawing.Font("Tahoma", 16F, System.Drawing.FontStyle.Regular);
            this.lbTests.Location = new System.Drawing.Point(5, 210);
            this.lbTests.Name = "lbTests";
            this.lbTests.Size = new System.Drawing.Size(250, 480);
            this.lbTests.SelectedIndexChanged += new System.EventHandler(this.lbTests_SelectedIndexChanged);
            // 
            // pbChart
            // 
            this.pbChart.BackColor = System.Drawing.Color.White;
            this.pbChart.Dock = System.Windows.Forms.DockStyle.Fill;
            this.pbChart.Name = "pbChart";
            this.pbChart.Resize += new System.EventHandler(this.pbChart_Resize);
            // 
            // DT
            // 
            this.Controls.Add(this.pbChart);
            this.Controls.Add(this.pLeft);
            this.Name = "DT";
            this.Size = new System.Drawing.Size(1270, 698);
            this.pLeft.ResumeLayout(false);
            this.ResumeLayout(false);
        }
    }
}
