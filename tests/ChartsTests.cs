/*
 * Tests two chart controls through their public members inside shown forms: the prehole offset and
 * scale widening of ChartCptu, and a full dissipation test of DT that is written to the card,
 * listed and read back. Find walks a control tree to reach the buttons, lists and labels inside
 * DT.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using Charts;
using Xunit;

namespace TGAS12.Tests
{
    public class ChartsTests
    {
        /// <summary>
        /// Yields every descendant of type T depth first, a parent before its children, so nested
        /// panels are searched too.
        /// </summary>
        static IEnumerable<T> Find<T>(Control c) where T : Control
        {
            foreach (Control k in c.Controls)
            {
                if (k is T) { yield return (T)k; }
                foreach (T t in Find<T>(k)) { yield return t; }
            }
        }

        [Fact]
        public void PreholeShiftsTheProfileDepth()
        {
            // The form is shown so the charts get real sizes and handles before they draw.
            using (Form f = new Form())
            {
                ChartCptu a = new ChartCptu(), b = new ChartCptu();
                b.Location = new Point(250, 0);
                f.ClientSize = new Size(500, 700);
                f.Controls.Add(a);
                f.Controls.Add(b);
                f.Show();
                int refreshed = 0;
                a.Refreshing += (s, e) => refreshed++;

                // One value after a 1000 cm prehole is at 1001 cm, as 1001 values from the surface
                a.Init();
                // a, with a 1000 cm prehole and one value, must scroll to the same place as b with
                // 1001 values from the surface.
                a.SetPrehole(1000);
                a.MemValChart(1, 0);
                a.DrawValChart();
                b.Init();
                for (int i = 0; i < 1001; i++) { b.MemValChart(1, 0); }
                b.DrawValChart();
                Assert.True(a.VsbValue > 0 && a.VsbValue <= 1001);
                Assert.Equal(b.VsbValue, a.VsbValue);
                Assert.True(refreshed > 0);

                // Init brings the scroll back to 0 after the prehole and values.
                a.Init();
                Assert.Equal(0, a.VsbValue);
            }
        }

        [Fact]
        public void ScaleWidensByStepsUpToMaxScale()
        {
            ChartCptu c = new ChartCptu { MaxScale = 30, ScaleX = 10, ScaleXInc = 1 };
            // 12.5 over a scale of 10 widens it by steps of 1 to 13, the first step to cover it;
            // 500 stops at MaxScale 30.
            c.MemValChart(12.5, 0);
            Assert.Equal(13m, c.ScaleX);
            c.MemValChart(500, 0);
            Assert.Equal(30m, c.ScaleX);

            // Below zero the axis reaches -ScaleX / 4
            ChartCptu u = new ChartCptu { MaxScale = 3000, ScaleX = 400, ScaleXInc = 10, Negative = true };
            // -120 needs ScaleX / 4 of at least 120, so 400 grows by steps of 10 to 480.
            u.MemValChart(-120, 0);
            Assert.Equal(480m, u.ScaleX);
        }

        [Fact]
        public void DissipationTestIsWrittenAndReadBack()
        {
            // A random site name keeps runs apart; the finally block deletes its folder.
            string site = "zzTest" + Guid.NewGuid().ToString("N").Substring(0, 8);
            using (Form f = new Form())
            {
                try
                {
                    TabControl tc = new TabControl { Dock = DockStyle.Fill };
                    // Five pages, DT on page 2 and the other four passed to SetTabPages, which the
                    // end button re-enables.
                    for (int i = 0; i < 5; i++) { tc.TabPages.Add(new TabPage()); }
                    DT dt = new DT { Dock = DockStyle.Fill };
                    tc.TabPages[2].Controls.Add(dt);
                    f.Controls.Add(tc);
                    f.Show();
                    tc.SelectedIndex = 2;

                    dt.SetTabPages(tc.TabPages[0], tc.TabPages[1], tc.TabPages[3], tc.TabPages[4], tc);
                    // Depth 1234 and water table 234 give the 98 kPa Hydro row; ';' makes the
                    // values use comma decimals, so 300.456 is written as 300,46.
                    dt.DTI(false, site, "T1", ";", 1234, true, 234);
                    dt.SetValue(300.456);
                    dt.SetValue(250.5);
                    Find<Button>(dt).Single().PerformClick();
                    Assert.Equal(0, tc.SelectedIndex);

                    string[] files = Directory.GetFiles("\\Storage Card\\" + site + "\\T1-DS");
                    Assert.Single(files);
                    string[] l = File.ReadAllLines(files[0]);
                    Assert.Equal(new[] { "Depth;1234", "Hydro;98", "Time;U2" }, l.Take(3));
                    Assert.EndsWith(";300,46", l[3]);
                    Assert.EndsWith(";250,5", l[4]);

                    // Listing clears the state first, so the 1234 in the caption after picking the
                    // item can only come from the file.
                    dt.TestSelect(false, site, "T1", ";", true);
                    ListBox lb = Find<ListBox>(dt).Single();
                    Assert.Equal(Path.GetFileNameWithoutExtension(files[0]), lb.Items.Cast<string>().Single());
                    Assert.StartsWith("01234-", lb.Items[0].ToString());
                    lb.SelectedIndex = 0;
                    Assert.Contains(Find<Label>(dt), x => x.Text.EndsWith(": 1234"));
                }
                finally
                {
                    Directory.Delete("\\Storage Card\\" + site, true);
                }
            }
        }
    }
}
