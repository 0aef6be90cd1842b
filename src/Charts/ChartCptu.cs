/*
 * Draws a depth profile of one reading into a bitmap shown by the picture box, one pixel row per
 * centimetre below the prehole. Callers reset with Init and set the prehole, then for each reading
 * call MemValChart to store it and widen the scale, and DrawValChart to paint it. DrawValChart
 * adds only the segments not yet painted, unless the scale widened, no bitmap exists yet or the
 * newest depth is outside the view; then it scrolls or redraws everything. The scroll bar value is
 * the depth at the top of the view, read by Y, SetRange and DrawView, and any change to it redraws
 * and raises Refreshing.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;

namespace Charts
{
    /// <summary>
    /// Depth profile of one value: depth down the control at 1 px per cm, the value across.
    /// The memorised values are one per centimetre, the first at the prehole depth + 1.
    /// </summary>
    public class ChartCptu : UserControl
    {
        private System.Windows.Forms.Panel pHead;
        private System.Windows.Forms.Label lbType;
        private System.Windows.Forms.Label lbVal;
        private System.Windows.Forms.VScrollBar vsb;
        private System.Windows.Forms.PictureBox pbChart;

        // Height of the scale strip and width of the depth strip (Complete only), px
        private const int Top0 = 18, DepthW = 30;

        private string type = "", unit = "";
        private decimal scaleX = 10;
        private bool negative, complete;
        /// <summary>
        /// val and sec grow together, one entry per MemValChart call; entry i sits at depth prehole
        /// + 1 + i cm.
        /// </summary>
        private List<double> val = new List<double>(), sec = new List<double>();
        /// <summary>
        /// Count of values already painted into bmp; DrawValChart continues from here.
        /// </summary>
        private int prehole, drawn;
        /// <summary>
        /// Both start at 0 after Init, so the extremes always include zero.
        /// </summary>
        private double vMax, vMin;
        // The scale widened since the last draw
        private bool rescale;

        private Bitmap bmp;
        private Graphics g;
        private SolidBrush bBrush = new SolidBrush(Color.Black);
        private SolidBrush WaterBrush = new SolidBrush(Color.Blue);
        private Pen GridPen = new Pen(Color.Gray);
        private Pen GridPenLight = new Pen(Color.Gainsboro);
        private Pen ChartPen = new Pen(Color.Black, 2);
        private Pen HydroPen = new Pen(Color.Blue);
        private Font font = new System.Drawing.Font("Verdana", 8.0f, System.Drawing.FontStyle.Bold);

        public event EventHandler Refreshing;

        public ChartCptu()
        {
            InitializeComponent();
        }

        public string Type
        {
            get { return type; }
            set { type = value; lbType.Text = type + "\n" + unit; }
        }

        public string Unit
        {
            get { return unit; }
            set { unit = value; lbType.Text = type + "\n" + unit; }
        }

        /// <summary>
        /// Full scale. Set again, it still widens to fit the memorised values.
        /// </summary>
        public decimal ScaleX
        {
            get { return scaleX; }
            set { scaleX = value; Fit(); DrawView(); }
        }

        public decimal ScaleXInc { get; set; }

        public int MaxScale { get; set; }

        /// <summary>
        /// The axis starts at -ScaleX / 4.
        /// </summary>
        public bool Negative
        {
            get { return negative; }
            set { negative = value; DrawView(); }
        }

        /// <summary>
        /// The second value is drawn: hydrostatic line, -100000 marks the water table.
        /// </summary>
        public bool DData { get; set; }

        /// <summary>
        /// Carries the depth scale and the scroll bar.
        /// </summary>
        public bool Complete
        {
            get { return complete; }
            set { complete = vsb.Visible = value; DrawView(); }
        }

        public Color ColAlert
        {
            get { return lbVal.BackColor; }
            set { lbVal.BackColor = value; }
        }

        /// <summary>
        /// Depth in cm at the top of the view.
        /// </summary>
        public int VsbValue
        {
            get { return vsb.Value; }
            set { vsb.Value = Math.Max(0, Math.Min(value, vsb.Maximum)); }
        }

        public void Init()
        {
            val.Clear();
            sec.Clear();
            prehole = 0;
            vMax = vMin = 0;
            // Setting the value raises ValueChanged only when it changes, so DrawView is called
            // explicitly below.
            vsb.Value = 0;
            SetRange();
            DrawView();
        }

        public void SetPrehole(int cm)
        {
            prehole = cm;
            SetRange();
        }

        public void MemValChart(double value, double second)
        {
            val.Add(value);
            sec.Add(second);
            vMax = Math.Max(vMax, value);
            vMin = Math.Min(vMin, value);
            Fit();
        }

        /// <summary>
        /// Draws the new values, scrolling when the newest depth leaves the view.
        /// </summary>
        public void DrawValChart()
        {
            // d is the newest depth: prehole 200 with 50 values gives 250.
            int d = prehole + val.Count, h = SetRange();
            if (d < vsb.Value || d >= vsb.Value + h)
            {
                // The newest depth comes to 3/4 of the view
                int t = Math.Max(0, d - h * 3 / 4);
                // A new value redraws through vsb_ValueChanged; an unchanged one raises no event,
                // so the view is drawn directly.
                if (t != vsb.Value) { vsb.Value = t; } else { DrawView(); }
            }
            else if (rescale || bmp == null) { DrawView(); }
            else
            {
                // The clip set by the last DrawView still holds, keeping these segments out of the
                // scale and depth strips.
                for (int i = drawn; i < val.Count; i++) { Seg(i); }
                drawn = val.Count;
                pbChart.Invalidate();
            }
        }

        public void DrawChart()
        {
            SetRange();
            DrawView();
        }

        public void WNumVal(double v)
        {
            lbVal.Text = v.ToString();
        }

        // Widens the scale by ScaleXInc steps up to MaxScale until the values fit
        private void Fit()
        {
            // Scale 10, step 5, MaxScale 50 and vMax 23 give 15, 20, then 25. The loop stops at
            // once if the step is not positive or the scale has reached MaxScale.
            while (ScaleXInc > 0 && scaleX < MaxScale && ((double)scaleX < vMax || (negative && vMin < -(double)scaleX / 4)))
            {
                scaleX = Math.Min(scaleX + ScaleXInc, MaxScale);
                rescale = true;
            }
        }

        // Scroll range down to the newest depth; returns the view height in cm
        private int SetRange()
        {
            // Max keeps LargeChange positive when the picture box is no taller than the scale
            // strip.
            int h = Math.Max(1, pbChart.Height - Top0);
            vsb.LargeChange = h;
            // With LargeChange h, the scroll bar can bring the top of the view down to one past
            // the newest depth.
            vsb.Maximum = prehole + val.Count + h;
            return h;
        }

        private float X(double v)
        {
            int l = (complete ? DepthW : 0) + 4, r = pbChart.Width - 5;
            // When negative, zero sits a fifth of the way across so that -scaleX / 4 lands on the
            // left edge: with l 4 and r 204, zero is at 44, scaleX at 204 and -scaleX / 4 at 4.
            double z = l + (negative ? (r - l) / 5.0 : 0), x = z + v * (r - z) / (double)scaleX;
            // Clamped (NaN too) so that GDI+ gets sane coordinates
            if (!(x > -9999)) { x = -9999; }
            return (float)Math.Min(x, 9999);
        }

        private float Y(int i)
        {
            // Top0 18, prehole 100 and top 50 put value 0 at row 69.
            return Top0 + prehole + 1 + i - vsb.Value;
        }

        // Redraws the view: depth grid, value scale and the memorised values in view
        private void DrawView()
        {
            if (pbChart == null || pbChart.Width < 20 || pbChart.Height <= Top0) { return; }
            if (bmp == null || bmp.Size != pbChart.Size)
            {
                pbChart.Image = null;
                if (bmp != null) { g.Dispose(); bmp.Dispose(); }
                bmp = new Bitmap(pbChart.Width, pbChart.Height);
                g = Graphics.FromImage(bmp);
                pbChart.Image = bmp;
            }
            int top = vsb.Value, w = bmp.Width, h = bmp.Height, x0 = complete ? DepthW : 0;
            // The clip from the last draw persists on g and must be reset before the grid and
            // scale are drawn.
            g.ResetClip();
            g.Clear(Color.White);

            // A line every 50 cm, metres on the depth strip
            for (int d = (top + 49) / 50 * 50; d < top + h - Top0; d += 50)
            {
                // d starts at top rounded up to a multiple of 50: top 120 gives 150, drawn 30 px
                // below the scale strip.
                int y = Top0 + d - top;
                g.DrawLine(d % 100 == 0 ? GridPen : GridPenLight, x0, y, w, y);
                // Whole metres only: d 300 writes 3, raised 7 px to centre on the line.
                if (complete && d % 100 == 0) { g.DrawString((d / 100).ToString(), font, bBrush, 2, y - 7); }
            }

            // Value lines every quarter of the scale, labels every half
            double s = (double)scaleX;
            // Negative adds i = -1, the line at -scaleX / 4 on the left edge.
            for (int i = negative ? -1 : 0; i <= 4; i++)
            {
                float x = X(s * i / 4);
                g.DrawLine(i == 0 ? GridPen : GridPenLight, x, Top0, x, h);
                // Labels go at zero, half and full scale, and at -scaleX / 4 when negative.
                if (i % 2 == 0 || i < 0)
                {
                    string l = (s * i / 4).ToString("0.##");
                    float lw = g.MeasureString(l, font).Width;
                    // The label is centred on its line but kept between the depth strip and the
                    // right edge.
                    g.DrawString(l, font, bBrush, Math.Max(x0, Math.Min(x - lw / 2, w - lw)), 2);
                }
            }
            g.DrawLine(GridPen, 0, Top0, w, Top0);
            if (complete) { g.DrawLine(GridPen, x0, Top0, x0, h); }

            g.SetClip(new Rectangle(x0, Top0 + 1, w - x0, h - Top0));
            // Starting two values above the first visible row draws the segment that crosses the
            // top edge; the clip hides the part above it.
            for (int i = Math.Max(0, top - prehole - 2); i < val.Count && i < top - prehole + h; i++) { Seg(i); }
            drawn = val.Count;
            rescale = false;
            pbChart.Invalidate();
        }

        // Draws value i from value i - 1, with the hydrostatic line or the water table
        private void Seg(int i)
        {
            float y = Y(i);
            // Each segment joins value i - 1, one row higher, to value i.
            if (i > 0) { g.DrawLine(ChartPen, X(val[i - 1]), y - 1, X(val[i]), y); }
            if (!DData) { return; }
            // An exact -100000 marks the water table: a full-width line with a triangle at the
            // right end.
            if (sec[i] == -100000)
            {
                int w = bmp.Width;
                g.DrawLine(HydroPen, complete ? DepthW : 0, y, w, y);
                g.FillPolygon(WaterBrush, new PointF[] { new PointF(w - 22, y - 10), new PointF(w - 8, y - 10), new PointF(w - 15, y) });
            }
            else if (sec[i] > 0 && i > 0)
            {
                // A preceding marker or negative value is taken as zero, so the hydrostatic line
                // restarts from the axis.
                g.DrawLine(HydroPen, X(Math.Max(sec[i - 1], 0)), y - 1, X(sec[i]), y);
            }
        }

        private void vsb_ValueChanged(object sender, EventArgs e)
        {
            DrawView();
            // Raised after every change of the view's top, the automatic scroll from DrawValChart
            // included.
            Refreshing?.Invoke(this, EventArgs.Empty);
        }

        private void pbChart_Resize(object sender, EventArgs e)
        {
            SetRange();
            DrawView();
        }

        protected override void Dispose(bool disposing)
        {
            // g and bmp are created and disposed together, so checking bmp covers both.
            if (disposing && bmp != null) { g.Dispose(); bmp.Dispose(); }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.pHead = new System.Windows.Forms.Panel();
            this.lbType = new System.Windows.Forms.Label();
            this.lbVal = new System.Windows.Forms.Label();
            this.vsb = new System.Windows.Forms.VScrollBar();
            this.pbChart = new System.Windows.Forms.PictureBox();
            this.pHead.SuspendLayout();
            this.SuspendLayout();
            // 
            // pHead
            // 
            this.pHead.Controls.Add(this.lbType);
            this.pHead.Controls.Add(this.lbVal);
            this.pHead.Dock = System.Windows.Forms.DockStyle.Top;
            this.pHead.Name = "pHead";
            this.pHead.Size = new System.Drawing.Size(240, 40);
            // 
            // lbType
            // 
            this.lbType.Dock = System.Windows.Forms.DockStyle.Fill;
            this.lbType.Font = new System.Drawing.Font("Tahoma", 10F, System.Drawing.FontStyle.Bold);
            this.lbType.Name = "lbType";
            this.lbType.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // lbVal
            // 
            this.lbVal.BackColor = System.Drawing.Color.WhiteSmoke;
            this.lbVal.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.lbVal.Dock = System.Windows.Forms.DockStyle.Right;
            this.lbVal.Font = new System.Drawing.Font("Arial", 18F, System.Drawing.FontStyle.Bold);
            this.lbVal.Name = "lbVal";
            this.lbVal.Size = new System.Drawing.Size(120, 40);
            this.lbVal.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // vsb
            // 
            this.vsb.Dock = System.Windows.Forms.DockStyle.Left;
            this.vsb.Name = "vsb";
            this.vsb.Size = new System.Drawing.Size(30, 600);
            this.vsb.SmallChange = 50;
            this.vsb.Visible = false;
            this.vsb.ValueChanged += new System.EventHandler(this.vsb_ValueChanged);
            // 
            // pbChart
            // 
            this.pbChart.BackColor = System.Drawing.Color.White;
            this.pbChart.Dock = System.Windows.Forms.DockStyle.Fill;
            this.pbChart.Name = "pbChart";
            this.pbChart.Resize += new System.EventHandler(this.pbChart_Resize);
            // 
            // ChartCptu
            // 
            this.Controls.Add(this.pbChart);
            this.Controls.Add(this.vsb);
            this.Controls.Add(this.pHead);
            this.Name = "ChartCptu";
            this.Size = new System.Drawing.Size(240, 647);
            this.pHead.ResumeLayout(false);
            this.ResumeLayout(false);
        }
    }
}
