using System;
using System.Drawing;
using System.Windows.Forms;

namespace Charts
{
    // SKELETON, to be replaced
    public class ChartCptu : UserControl
    {
        public string Type { get; set; }
        public string Unit { get; set; }
        public decimal ScaleX { get; set; }
        public decimal ScaleXInc { get; set; }
        public int MaxScale { get; set; }
        public bool Negative { get; set; }
        public bool DData { get; set; }
        public bool Complete { get; set; }
        public Color ColAlert { get; set; }
        public int VsbValue { get; set; }
        public event EventHandler Refreshing;
        public void Init() { }
        public void SetPrehole(int cm) { }
        public void MemValChart(double value, double second) { }
        public void DrawValChart() { }
        public void DrawChart() { }
        public void WNumVal(double v) { }
    }
}
