/*
 * A settings dialog: Settings_Load copies stored values from a Settings object into the controls,
 * and btnOk_Click reads them back, saves them, sets the system clock, writes the screen brightness
 * to the registry and starts a registry save. The brightness slider also writes each new step
 * straight to the PWM4: device while the dialog is open. Each setting checkbox has an "N" partner
 * that always shows the opposite state. A one-second timer keeps the date and time fields current
 * until one of them gets focus. The registry subkey is opened in Settings_Load and closed by OK or
 * Cancel, so Load must run first.
 */
using System;
using Microsoft.Win32;
using System.Windows.Forms;

namespace PriviMex
{
    public partial class Sett : System.Windows.Forms.Form
    {
        /// <summary>
        /// GetSettings fills this on load, and SetSettings persists it on OK.
        /// </summary>
        Settings Setting = new Settings();
        RegistryKey PwmDc = Registry.LocalMachine;
        /// <summary>
        /// Opened in Settings_Load and closed by btnOk_Click or btnCanc_Click.
        /// </summary>
        RegistryKey SPwmDc;
        /// <summary>
        /// Brightness duty value: slider step times 10, with 100 stored as 99.
        /// </summary>
        decimal BV;
        string[] LangStr;
        /// <summary>
        /// Comma-separated fields of the fourth line in the chosen language's block; pbL_Click uses
        /// the first two.
        /// </summary>
        string[] MSGText;

        public Sett()
        {
            InitializeComponent();
            LangLoad(Dati.Language);
        }
        
        private void LangLoad(Int32 Lang)
        {
            // Removing \r first lets text with Windows line endings split into clean lines.
            LangStr = TGAS12.Properties.Resources.LangSett.Replace("\r", "").Split('\n');
            this.Text = LangStr[(Lang * 4)];
            this.btnOk.Text = LangStr[(Lang * 4) + 1];
            this.btnCanc.Text = LangStr[(Lang * 4) + 2];
            MSGText = LangStr[(Lang * 4) + 3].Split(',');
            if (Lang == 1)
            {
                sfondo.Image = TGAS12.Properties.Resources.schermata_SETTINGS_IT;
                pbL.Image = TGAS12.Properties.Resources.italy_flags_flag_17018;
            }
            else if (Lang == 2)
            {
                sfondo.Image = TGAS12.Properties.Resources.schermata_SETTINGS_FR;
                pbL.Image = TGAS12.Properties.Resources.france_flags_flag_16999;
            }
            else if (Lang == 3)
            {
                sfondo.Image = TGAS12.Properties.Resources.schermata_SETTINGS_ES;
                pbL.Image = TGAS12.Properties.Resources.spain_flags_flag_17068;
            }
        }

        private void Settings_Load(object sender, System.EventArgs e)
        {
            Setting.GetSettings();
            numQcAlert.Value = Setting.AlQc; numFsAlert.Value = Setting.AlFs; numU2Alert.Value = Setting.AlU2;
            numTiltAlert.Value = Setting.AlTilt; nudQcAs.Value = Setting.AsQc; nudFsAs.Value = Setting.AsFs;
            nudU2As.Value = Setting.AsU2; nudRfAs.Value = Setting.AsRf; nudTempAs.Value = Setting.AsTemp;
            nudTiltAs.Value = Setting.AsTilt;
            // Each assignment fires that checkbox's handler, which sets its "N" partner to the
            // opposite state.
            cbRod.Checked = Setting.NSrods; cbFileFormat.Checked = Setting.USAuk; cbStandby.Checked = Setting.Sby;
            cbRaw.Checked = Setting.Dtraw;

            // A stored value outside 1 to 3 leaves no radio button checked, so OK would then save
            // 0.
            switch (Setting.SeismicFF)
            {
                case 1: rb1.Checked = true; break;
                case 2: rb2.Checked = true; break;
                case 3: rb3.Checked = true; break;
            }
            DTS.Value = System.DateTime.Now;
            HH.Value = DTS.Value.Hour; MM.Value = DTS.Value.Minute; SS.Value = DTS.Value.Second;
            // Restarts the per-second refresh of the date and time fields.
            Clock.Enabled = true;

            SPwmDc = PwmDc.CreateSubKey("Drivers\\BuiltIn\\NetDCUA9\\PWM4");
            BV = Int32.Parse(SPwmDc.GetValue("DC").ToString());
            // The brightness register reads 99 at full scale, so 99 is shown as 100 to land on
            // slider step 10 (99 → 100 → 10); BV keeps the 99 that OK writes back.
            tbBR.Value = (int)(BV == 99 ? 100 : BV) / 10;

            // The handler is attached only after the initial Value is set, so loading the form
            // writes nothing to the device.
            tbBR.ValueChanged += tbBR_ValueChanged;
        }

        private void btnOk_Click(object sender, System.EventArgs e)
        {
            Setting.AlQc = Convert.ToInt32(numQcAlert.Value);
            Setting.AlFs = Convert.ToInt32(numFsAlert.Value);
            Setting.AlU2 = Convert.ToInt32(numU2Alert.Value);
            Setting.AlTilt = Convert.ToInt32(numTiltAlert.Value);

            Setting.AsQc = Convert.ToInt32(nudQcAs.Value);
            Setting.AsFs = Convert.ToInt32(nudFsAs.Value);
            Setting.AsU2 = Convert.ToInt32(nudU2As.Value);
            Setting.AsRf = Convert.ToInt32(nudRfAs.Value);
            Setting.AsTemp = Convert.ToInt32(nudTempAs.Value);
            Setting.AsTilt = Convert.ToInt32(nudTiltAs.Value);
            
            Setting.NSrods = cbRod.Checked;
            Setting.USAuk = cbFileFormat.Checked;
            Setting.Sby = cbStandby.Checked;
            Setting.Dtraw = cbRaw.Checked;
            // The radio buttons are mutually exclusive, so the sum is the index of the checked
            // one: with only rb2 checked, 0 + 2 + 0 = 2.
            Setting.SeismicFF = Convert.ToInt32(rb1.Checked) + Convert.ToInt32(rb2.Checked) * 2 + Convert.ToInt32(rb3.Checked) * 3;
            Setting.SetSettings();

            DT.SYSTEMTIME st = new DT.SYSTEMTIME();
            st.wDay = (short)DTS.Value.Day; st.wMonth = (short)DTS.Value.Month; st.wYear = (short)DTS.Value.Year;
            // The time comes from the fields' displayed text, so the typed values are used even
            // when they have not been committed to Value.
            st.wHour = Convert.ToInt16(HH.Text); st.wMinute = Convert.ToInt16(MM.Text); st.wSecond = Convert.ToInt16(SS.Text);

            DT.SetLocalTime(ref st);
            
            // Stores the last brightness sent by the slider, or the loaded value if the slider was
            // not moved.
            SPwmDc.SetValue("DC", Int32.Parse(BV.ToString()));            
            SPwmDc.Close(); PwmDc.Close();

            // Starts the external tool with the reg save argument and does not wait for it to
            // finish.
            System.Diagnostics.Process RegSaveProcess = new System.Diagnostics.Process();
            RegSaveProcess.StartInfo.UseShellExecute = false;
            RegSaveProcess.StartInfo.Arguments = "-c \"reg save\"";
            RegSaveProcess.StartInfo.FileName = @"\Windows\ndcucfg.exe";
            RegSaveProcess.Start();

            DialogResult = System.Windows.Forms.DialogResult.OK;
        }

        /// <summary>
        /// Brightness already written to the device by the slider is left as it is.
        /// </summary>
        private void btnCanc_Click(object sender, System.EventArgs e)
        {
            SPwmDc.Close();
            DialogResult = System.Windows.Forms.DialogResult.Cancel;
        }       

        /// <summary>
        /// Opens the device with exclusive access for each change and writes one byte: slider steps
        /// 1 to 9 give 10 to 90, and step 10 gives 99.
        /// </summary>
        private void tbBR_ValueChanged(object sender, System.EventArgs e)
        {
            System.IO.FileStream N = System.IO.File.Open("PWM4:", System.IO.FileMode.Open,
                                              System.IO.FileAccess.ReadWrite, System.IO.FileShare.None);
            BV = tbBR.Value * 10;
            if (BV == 100) BV = 99;
            N.WriteByte((byte)BV); N.Close();
        }

        /// <summary>
        /// Each pair of handlers stops after one round, because setting a checkbox to the state it
        /// already has raises no CheckStateChanged.
        /// </summary>
        private void cbRawN_CheckStateChanged(object sender, System.EventArgs e)
        {
            cbRaw.Checked = !cbRawN.Checked;
        }

        private void cbFileFormatN_CheckStateChanged(object sender, System.EventArgs e)
        {
            cbFileFormat.Checked = !cbFileFormatN.Checked;
        }

        private void cbRodN_CheckStateChanged(object sender, System.EventArgs e)
        {
            cbRod.Checked = !cbRodN.Checked;
        }

        private void cbRod_CheckStateChanged(object sender, System.EventArgs e)
        {
            cbRodN.Checked = !cbRod.Checked;
        }

        private void cbFileFormat_CheckStateChanged(object sender, System.EventArgs e)
        {
            cbFileFormatN.Checked = !cbFileFormat.Checked;
        }

        private void cbRaw_CheckStateChanged(object sender, EventArgs e)
        {
            cbRawN.Checked = !cbRaw.Checked;
        }

        private void cbStandby_CheckStateChanged(object sender, EventArgs e)
        {
            cbStandbyN.Checked = !cbStandby.Checked;
        }

        private void cbStandbyN_CheckStateChanged(object sender, EventArgs e)
        {
            cbStandby.Checked = !cbStandbyN.Checked;
        }

        /// <summary>
        /// Overwrites any edits in progress, which is why the GotFocus handlers stop this timer.
        /// </summary>
        private void Clock_Tick(object sender, EventArgs e)
        {
            DTS.Value = System.DateTime.Now;
            HH.Value = DTS.Value.Hour; MM.Value = DTS.Value.Minute; SS.Value = DTS.Value.Second;
        }

        /// <summary>
        /// Clicking the background applies the edited date and time from the fields' Values. It
        /// then moves focus away, so focusing a field again pauses the clock again, and it restarts
        /// the refresh.
        /// </summary>
        private void sfondo_Click(object sender, EventArgs e)
        {
            DT.SYSTEMTIME st = new DT.SYSTEMTIME();
            st.wDay = (short)DTS.Value.Day; st.wMonth = (short)DTS.Value.Month; st.wYear = (short)DTS.Value.Year;
            st.wHour = (short)HH.Value; st.wMinute = (short)MM.Value; st.wSecond = (short)SS.Value;

            DT.SetLocalTime(ref st); sfondo.Focus(); Clock.Enabled = true;
        }
        
        /// <summary>
        /// Stops the refresh so the value being edited is not replaced on the next tick.
        /// </summary>
        private void HH_GotFocus(object sender, EventArgs e)
        {
            Clock.Enabled = false;
        }

        private void MM_GotFocus(object sender, EventArgs e)
        {
            Clock.Enabled = false;
        }

        private void SS_GotFocus(object sender, EventArgs e)
        {
            Clock.Enabled = false;
        }

        private void DTS_GotFocus(object sender, EventArgs e)
        {
            Clock.Enabled = false;
        }

        /// <summary>
        /// Asks for confirmation; on Yes it shows the language form, then ends this process and
        /// starts the executable again so the new language is loaded.
        /// </summary>
        private void pbL_Click(object sender, EventArgs e)
        {
            MsgPP dlg = new MsgPP(); dlg.setMsg(MSGText[0], MSGText[1], 2, false);
            if (dlg.ShowDialog() == System.Windows.Forms.DialogResult.Yes)
            {
                var frmLang = new Lang(); frmLang.ShowDialog();
                System.Windows.Forms.Application.Exit();
                System.Diagnostics.Process.Start(@"\FFSDISK\TGAS12\TGAS12.EXE", "");
                // Under Mono, Exit from this modal dialog leaves the main loop running.
                System.Environment.Exit(0);
            }
        }
    }
}
