using System;
using System.Windows.Forms;

namespace Charts
{
    // SKELETON, to be replaced
    public class DT : UserControl
    {
        public void SetLang(int lang) { }
        public void SetValue(double v) { }
        public void DTI(bool a, string site, string name, string divchar, int depth, bool diss, int hydro) { }
        public void SetTabPages(TabPage a, TabPage b, TabPage c, TabPage d, TabControl t) { }
        public void TestSelect(bool a, string site, string name, string divchar, bool diss) { }
        public void ClearAll() { }
    }
}
