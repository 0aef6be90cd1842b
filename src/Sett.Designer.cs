namespace PriviMex
{
    partial class Sett
    {
        private System.ComponentModel.IContainer components = null;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(Sett));
            this.btnOk = new System.Windows.Forms.Button();
            this.btnCanc = new System.Windows.Forms.Button();
            this.cbRaw = new System.Windows.Forms.CheckBox();
            this.cbFileFormat = new System.Windows.Forms.CheckBox();
            this.cbRod = new System.Windows.Forms.CheckBox();
            this.nudTempAs = new System.Windows.Forms.NumericUpDown();
            this.nudRfAs = new System.Windows.Forms.NumericUpDown();
            this.nudTiltAs = new System.Windows.Forms.NumericUpDown();
            this.nudU2As = new System.Windows.Forms.NumericUpDown();
            this.nudFsAs = new System.Windows.Forms.NumericUpDown();
            this.nudQcAs = new System.Windows.Forms.NumericUpDown();
            this.numTiltAlert = new System.Windows.Forms.NumericUpDown();
            this.numU2Alert = new System.Windows.Forms.NumericUpDown();
            this.numFsAlert = new System.Windows.Forms.NumericUpDown();
            this.numQcAlert = new System.Windows.Forms.NumericUpDown();
            this.tbBR = new System.Windows.Forms.TrackBar();
            this.cbStandby = new System.Windows.Forms.CheckBox();
            this.rb3 = new System.Windows.Forms.RadioButton();
            this.rb2 = new System.Windows.Forms.RadioButton();
            this.rb1 = new System.Windows.Forms.RadioButton();
            this.sfondo = new System.Windows.Forms.PictureBox();
            this.cbRodN = new System.Windows.Forms.CheckBox();
            this.cbFileFormatN = new System.Windows.Forms.CheckBox();
            this.cbRawN = new System.Windows.Forms.CheckBox();
            this.cbStandbyN = new System.Windows.Forms.CheckBox();
            this.DTS = new System.Windows.Forms.DateTimePicker();
            this.Clock = new System.Windows.Forms.Timer();
            this.HH = new System.Windows.Forms.NumericUpDown();
            this.MM = new System.Windows.Forms.NumericUpDown();
            this.SS = new System.Windows.Forms.NumericUpDown();
            this.pbL = new System.Windows.Forms.PictureBox();
            this.SuspendLayout();
            // 
            // btnOk
            // 
            this.btnOk.Font = new System.Drawing.Font("Tahoma", 16F, System.Drawing.FontStyle.Regular);
            this.btnOk.Location = new System.Drawing.Point(817, 336);
            this.btnOk.Name = "btnOk";
            this.btnOk.Size = new System.Drawing.Size(150, 45);
            this.btnOk.TabIndex = 20;
            this.btnOk.Text = "OK";
            this.btnOk.Click += new System.EventHandler(this.btnOk_Click);
            // 
            // btnCanc
            // 
            this.btnCanc.Font = new System.Drawing.Font("Tahoma", 16F, System.Drawing.FontStyle.Regular);
            this.btnCanc.Location = new System.Drawing.Point(661, 336);
            this.btnCanc.Name = "btnCanc";
            this.btnCanc.Size = new System.Drawing.Size(150, 45);
            this.btnCanc.TabIndex = 21;
            this.btnCanc.Text = "Cancel";
            this.btnCanc.Click += new System.EventHandler(this.btnCanc_Click);
            // 
            // cbRaw
            // 
            this.cbRaw.BackColor = System.Drawing.Color.FromArgb(230, 230, 230);
            this.cbRaw.Font = new System.Drawing.Font("Tahoma", 16F, System.Drawing.FontStyle.Regular);
            this.cbRaw.Location = new System.Drawing.Point(1062, 68);
            this.cbRaw.Name = "cbRaw";
            this.cbRaw.Size = new System.Drawing.Size(25, 25);
            this.cbRaw.TabIndex = 13;
            this.cbRaw.CheckStateChanged += new System.EventHandler(this.cbRaw_CheckStateChanged);
            // 
            // cbFileFormat
            // 
            this.cbFileFormat.BackColor = System.Drawing.Color.FromArgb(230, 230, 230);
            this.cbFileFormat.Font = new System.Drawing.Font("Tahoma", 16F, System.Drawing.FontStyle.Regular);
            this.cbFileFormat.Location = new System.Drawing.Point(1062, 123);
            this.cbFileFormat.Name = "cbFileFormat";
            this.cbFileFormat.Size = new System.Drawing.Size(25, 25);
            this.cbFileFormat.TabIndex = 12;
            this.cbFileFormat.CheckStateChanged += new System.EventHandler(this.cbFileFormat_CheckStateChanged);
            // 
            // cbRod
            // 
            this.cbRod.BackColor = System.Drawing.Color.FromArgb(230, 230, 230);
            this.cbRod.Font = new System.Drawing.Font("Tahoma", 16F, System.Drawing.FontStyle.Regular);
            this.cbRod.Location = new System.Drawing.Point(1062, 23);
            this.cbRod.Name = "cbRod";
            this.cbRod.Size = new System.Drawing.Size(25, 25);
            this.cbRod.TabIndex = 11;
            this.cbRod.CheckStateChanged += new System.EventHandler(this.cbRod_CheckStateChanged);
            // 
            // nudTempAs
            // 
            this.nudTempAs.Font = new System.Drawing.Font("Tahoma", 16F, System.Drawing.FontStyle.Regular);
            this.nudTempAs.Location = new System.Drawing.Point(469, 172);
            this.nudTempAs.Name = "nudTempAs";
            this.nudTempAs.Size = new System.Drawing.Size(90, 33);
            this.nudTempAs.TabIndex = 10;
            this.nudTempAs.Value = new decimal(new int[] { 40, 0, 0, 0 });
            // 
            // nudRfAs
            // 
            this.nudRfAs.Font = new System.Drawing.Font("Tahoma", 16F, System.Drawing.FontStyle.Regular);
            this.nudRfAs.Location = new System.Drawing.Point(469, 60);
            this.nudRfAs.Maximum = new decimal(new int[] { 10, 0, 0, 0 });
            this.nudRfAs.Name = "nudRfAs";
            this.nudRfAs.Size = new System.Drawing.Size(90, 33);
            this.nudRfAs.TabIndex = 8;
            this.nudRfAs.Value = new decimal(new int[] { 10, 0, 0, 0 });
            // 
            // nudTiltAs
            // 
            this.nudTiltAs.Font = new System.Drawing.Font("Tahoma", 16F, System.Drawing.FontStyle.Regular);
            this.nudTiltAs.Location = new System.Drawing.Point(469, 117);
            this.nudTiltAs.Maximum = new decimal(new int[] { 30, 0, 0, 0 });
            this.nudTiltAs.Name = "nudTiltAs";
            this.nudTiltAs.Size = new System.Drawing.Size(90, 33);
            this.nudTiltAs.TabIndex = 9;
            this.nudTiltAs.Value = new decimal(new int[] { 10, 0, 0, 0 });
            // 
            // nudU2As
            // 
            this.nudU2As.Font = new System.Drawing.Font("Tahoma", 16F, System.Drawing.FontStyle.Regular);
            this.nudU2As.Location = new System.Drawing.Point(359, 173);
            this.nudU2As.Maximum = new decimal(new int[] { 3000, 0, 0, 0 });
            this.nudU2As.Name = "nudU2As";
            this.nudU2As.Size = new System.Drawing.Size(90, 33);
            this.nudU2As.TabIndex = 7;
            this.nudU2As.Value = new decimal(new int[] { 400, 0, 0, 0 });
            // 
            // nudFsAs
            // 
            this.nudFsAs.Font = new System.Drawing.Font("Tahoma", 16F, System.Drawing.FontStyle.Regular);
            this.nudFsAs.Location = new System.Drawing.Point(359, 117);
            this.nudFsAs.Maximum = new decimal(new int[] { 2000, 0, 0, 0 });
            this.nudFsAs.Name = "nudFsAs";
            this.nudFsAs.Size = new System.Drawing.Size(90, 33);
            this.nudFsAs.TabIndex = 6;
            this.nudFsAs.Value = new decimal(new int[] { 200, 0, 0, 0 });
            // 
            // nudQcAs
            // 
            this.nudQcAs.Font = new System.Drawing.Font("Tahoma", 16F, System.Drawing.FontStyle.Regular);
            this.nudQcAs.Location = new System.Drawing.Point(359, 60);
            this.nudQcAs.Maximum = new decimal(new int[] { 200, 0, 0, 0 });
            this.nudQcAs.Name = "nudQcAs";
            this.nudQcAs.Size = new System.Drawing.Size(90, 33);
            this.nudQcAs.TabIndex = 5;
            this.nudQcAs.Value = new decimal(new int[] { 10, 0, 0, 0 });
            // 
            // numTiltAlert
            // 
            this.numTiltAlert.Font = new System.Drawing.Font("Tahoma", 16F, System.Drawing.FontStyle.Regular);
            this.numTiltAlert.Location = new System.Drawing.Point(87, 231);
            this.numTiltAlert.Maximum = new decimal(new int[] { 30, 0, 0, 0 });
            this.numTiltAlert.Name = "numTiltAlert";
            this.numTiltAlert.Size = new System.Drawing.Size(100, 33);
            this.numTiltAlert.TabIndex = 4;
            this.numTiltAlert.Value = new decimal(new int[] { 10, 0, 0, 0 });
            // 
            // numU2Alert
            // 
            this.numU2Alert.Font = new System.Drawing.Font("Tahoma", 16F, System.Drawing.FontStyle.Regular);
            this.numU2Alert.Location = new System.Drawing.Point(87, 175);
            this.numU2Alert.Maximum = new decimal(new int[] { 3000, 0, 0, 0 });
            this.numU2Alert.Name = "numU2Alert";
            this.numU2Alert.Size = new System.Drawing.Size(100, 33);
            this.numU2Alert.TabIndex = 3;
            this.numU2Alert.Value = new decimal(new int[] { 800, 0, 0, 0 });
            // 
            // numFsAlert
            // 
            this.numFsAlert.Font = new System.Drawing.Font("Tahoma", 16F, System.Drawing.FontStyle.Regular);
            this.numFsAlert.Location = new System.Drawing.Point(87, 117);
            this.numFsAlert.Maximum = new decimal(new int[] { 2000, 0, 0, 0 });
            this.numFsAlert.Name = "numFsAlert";
            this.numFsAlert.Size = new System.Drawing.Size(100, 33);
            this.numFsAlert.TabIndex = 2;
            this.numFsAlert.Value = new decimal(new int[] { 500, 0, 0, 0 });
            // 
            // numQcAlert
            // 
            this.numQcAlert.Font = new System.Drawing.Font("Tahoma", 16F, System.Drawing.FontStyle.Regular);
            this.numQcAlert.Location = new System.Drawing.Point(87, 61);
            this.numQcAlert.Maximum = new decimal(new int[] { 200, 0, 0, 0 });
            this.numQcAlert.Name = "numQcAlert";
            this.numQcAlert.Size = new System.Drawing.Size(100, 33);
            this.numQcAlert.TabIndex = 1;
            this.numQcAlert.Value = new decimal(new int[] { 50, 0, 0, 0 });
            // 
            // tbBR
            // 
            this.tbBR.BackColor = System.Drawing.Color.FromArgb(230, 230, 230);
            this.tbBR.LargeChange = 1;
            this.tbBR.Location = new System.Drawing.Point(216, 336);
            this.tbBR.Minimum = 1;
            this.tbBR.Name = "tbBR";
            this.tbBR.Size = new System.Drawing.Size(349, 40);
            this.tbBR.TabIndex = 15;
            this.tbBR.Value = 1;
            // 
            // cbStandby
            // 
            this.cbStandby.BackColor = System.Drawing.Color.FromArgb(230, 230, 230);
            this.cbStandby.Font = new System.Drawing.Font("Tahoma", 16F, System.Drawing.FontStyle.Regular);
            this.cbStandby.Location = new System.Drawing.Point(359, 282);
            this.cbStandby.Name = "cbStandby";
            this.cbStandby.Size = new System.Drawing.Size(26, 30);
            this.cbStandby.TabIndex = 14;
            this.cbStandby.CheckStateChanged += new System.EventHandler(this.cbStandby_CheckStateChanged);
            // 
            // rb3
            // 
            this.rb3.BackColor = System.Drawing.Color.FromArgb(230, 230, 230);
            this.rb3.Font = new System.Drawing.Font("Tahoma", 16F, System.Drawing.FontStyle.Regular);
            this.rb3.Location = new System.Drawing.Point(824, 239);
            this.rb3.Name = "rb3";
            this.rb3.Size = new System.Drawing.Size(25, 25);
            this.rb3.TabIndex = 18;
            // 
            // rb2
            // 
            this.rb2.BackColor = System.Drawing.Color.FromArgb(230, 230, 230);
            this.rb2.Font = new System.Drawing.Font("Tahoma", 16F, System.Drawing.FontStyle.Regular);
            this.rb2.Location = new System.Drawing.Point(1062, 198);
            this.rb2.Name = "rb2";
            this.rb2.Size = new System.Drawing.Size(25, 25);
            this.rb2.TabIndex = 17;
            // 
            // rb1
            // 
            this.rb1.BackColor = System.Drawing.Color.FromArgb(230, 230, 230);
            this.rb1.Font = new System.Drawing.Font("Tahoma", 16F, System.Drawing.FontStyle.Regular);
            this.rb1.Location = new System.Drawing.Point(824, 198);
            this.rb1.Name = "rb1";
            this.rb1.Size = new System.Drawing.Size(25, 25);
            this.rb1.TabIndex = 16;
            // 
            // sfondo
            // 
            this.sfondo.Dock = System.Windows.Forms.DockStyle.Fill;
            this.sfondo.Image = ((System.Drawing.Image)(resources.GetObject("sfondo.Image")));
            this.sfondo.Location = new System.Drawing.Point(0, 0);
            this.sfondo.Name = "sfondo";
            this.sfondo.Size = new System.Drawing.Size(1278, 395);
            this.sfondo.SizeMode = System.Windows.Forms.PictureBoxSizeMode.StretchImage;
            this.sfondo.Click += new System.EventHandler(this.sfondo_Click);
            // 
            // cbRodN
            // 
            this.cbRodN.BackColor = System.Drawing.Color.FromArgb(230, 230, 230);
            this.cbRodN.Checked = true;
            this.cbRodN.CheckState = System.Windows.Forms.CheckState.Checked;
            this.cbRodN.Font = new System.Drawing.Font("Tahoma", 16F, System.Drawing.FontStyle.Regular);
            this.cbRodN.Location = new System.Drawing.Point(824, 23);
            this.cbRodN.Name = "cbRodN";
            this.cbRodN.Size = new System.Drawing.Size(25, 25);
            this.cbRodN.TabIndex = 23;
            this.cbRodN.CheckStateChanged += new System.EventHandler(this.cbRodN_CheckStateChanged);
            // 
            // cbFileFormatN
            // 
            this.cbFileFormatN.BackColor = System.Drawing.Color.FromArgb(230, 230, 230);
            this.cbFileFormatN.Checked = true;
            this.cbFileFormatN.CheckState = System.Windows.Forms.CheckState.Checked;
            this.cbFileFormatN.Font = new System.Drawing.Font("Tahoma", 16F, System.Drawing.FontStyle.Regular);
            this.cbFileFormatN.Location = new System.Drawing.Point(824, 123);
            this.cbFileFormatN.Name = "cbFileFormatN";
            this.cbFileFormatN.Size = new System.Drawing.Size(25, 25);
            this.cbFileFormatN.TabIndex = 24;
            this.cbFileFormatN.CheckStateChanged += new System.EventHandler(this.cbFileFormatN_CheckStateChanged);
            // 
            // cbRawN
            // 
            this.cbRawN.BackColor = System.Drawing.Color.FromArgb(230, 230, 230);
            this.cbRawN.Checked = true;
            this.cbRawN.CheckState = System.Windows.Forms.CheckState.Checked;
            this.cbRawN.Font = new System.Drawing.Font("Tahoma", 16F, System.Drawing.FontStyle.Regular);
            this.cbRawN.Location = new System.Drawing.Point(824, 67);
            this.cbRawN.Name = "cbRawN";
            this.cbRawN.Size = new System.Drawing.Size(25, 25);
            this.cbRawN.TabIndex = 25;
            this.cbRawN.CheckStateChanged += new System.EventHandler(this.cbRawN_CheckStateChanged);
            // 
            // cbStandbyN
            // 
            this.cbStandbyN.BackColor = System.Drawing.Color.FromArgb(230, 230, 230);
            this.cbStandbyN.Checked = true;
            this.cbStandbyN.CheckState = System.Windows.Forms.CheckState.Checked;
            this.cbStandbyN.Font = new System.Drawing.Font("Tahoma", 16F, System.Drawing.FontStyle.Regular);
            this.cbStandbyN.Location = new System.Drawing.Point(169, 282);
            this.cbStandbyN.Name = "cbStandbyN";
            this.cbStandbyN.Size = new System.Drawing.Size(26, 30);
            this.cbStandbyN.TabIndex = 27;
            this.cbStandbyN.CheckStateChanged += new System.EventHandler(this.cbStandbyN_CheckStateChanged);
            // 
            // DTS
            // 
            this.DTS.Font = new System.Drawing.Font("Tahoma", 12F, System.Drawing.FontStyle.Regular);
            this.DTS.Format = System.Windows.Forms.DateTimePickerFormat.Short;
            this.DTS.Location = new System.Drawing.Point(717, 284);
            this.DTS.Name = "DTS";
            this.DTS.Size = new System.Drawing.Size(295, 27);
            this.DTS.TabIndex = 29;
            this.DTS.Value = new System.DateTime(2023, 4, 4, 0, 0, 0, 0);
            this.DTS.GotFocus += new System.EventHandler(this.DTS_GotFocus);
            // 
            // Clock
            // 
            this.Clock.Interval = 1000;
            this.Clock.Tick += new System.EventHandler(this.Clock_Tick);
            // 
            // HH
            // 
            this.HH.Font = new System.Drawing.Font("Tahoma", 12F, System.Drawing.FontStyle.Regular);
            this.HH.Location = new System.Drawing.Point(1083, 284);
            this.HH.Maximum = new decimal(new int[] { 23, 0, 0, 0 });
            this.HH.Name = "HH";
            this.HH.Size = new System.Drawing.Size(50, 27);
            this.HH.TabIndex = 39;
            this.HH.GotFocus += new System.EventHandler(this.HH_GotFocus);
            // 
            // MM
            // 
            this.MM.Font = new System.Drawing.Font("Tahoma", 12F, System.Drawing.FontStyle.Regular);
            this.MM.Location = new System.Drawing.Point(1139, 284);
            this.MM.Maximum = new decimal(new int[] { 59, 0, 0, 0 });
            this.MM.Name = "MM";
            this.MM.Size = new System.Drawing.Size(50, 27);
            this.MM.TabIndex = 40;
            this.MM.GotFocus += new System.EventHandler(this.MM_GotFocus);
            // 
            // SS
            // 
            this.SS.Font = new System.Drawing.Font("Tahoma", 12F, System.Drawing.FontStyle.Regular);
            this.SS.Location = new System.Drawing.Point(1195, 284);
            this.SS.Maximum = new decimal(new int[] { 59, 0, 0, 0 });
            this.SS.Name = "SS";
            this.SS.Size = new System.Drawing.Size(50, 27);
            this.SS.TabIndex = 41;
            this.SS.GotFocus += new System.EventHandler(this.SS_GotFocus);
            // 
            // pbL
            // 
            this.pbL.BackColor = System.Drawing.Color.FromArgb(230, 230, 230);
            this.pbL.Image = ((System.Drawing.Image)(resources.GetObject("pbL.Image")));
            this.pbL.Location = new System.Drawing.Point(1073, 336);
            this.pbL.Name = "pbL";
            this.pbL.Size = new System.Drawing.Size(48, 48);
            this.pbL.SizeMode = System.Windows.Forms.PictureBoxSizeMode.StretchImage;
            this.pbL.Click += new System.EventHandler(this.pbL_Click);
            // 
            // Sett
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
            this.AutoScroll = true;
            this.ClientSize = new System.Drawing.Size(1278, 395);
            this.ControlBox = false;
            this.Controls.Add(this.pbL);
            this.Controls.Add(this.SS);
            this.Controls.Add(this.MM);
            this.Controls.Add(this.HH);
            this.Controls.Add(this.DTS);
            this.Controls.Add(this.cbStandbyN);
            this.Controls.Add(this.cbRawN);
            this.Controls.Add(this.cbFileFormatN);
            this.Controls.Add(this.cbRodN);
            this.Controls.Add(this.cbRod);
            this.Controls.Add(this.rb3);
            this.Controls.Add(this.tbBR);
            this.Controls.Add(this.cbFileFormat);
            this.Controls.Add(this.cbStandby);
            this.Controls.Add(this.rb2);
            this.Controls.Add(this.cbRaw);
            this.Controls.Add(this.rb1);
            this.Controls.Add(this.nudTempAs);
            this.Controls.Add(this.nudRfAs);
            this.Controls.Add(this.numQcAlert);
            this.Controls.Add(this.nudTiltAs);
            this.Controls.Add(this.btnOk);
            this.Controls.Add(this.btnCanc);
            this.Controls.Add(this.nudU2As);
            this.Controls.Add(this.numTiltAlert);
            this.Controls.Add(this.numFsAlert);
            this.Controls.Add(this.nudFsAs);
            this.Controls.Add(this.numU2Alert);
            this.Controls.Add(this.nudQcAs);
            this.Controls.Add(this.sfondo);
            this.Location = new System.Drawing.Point(0, 150);
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "Sett";
            this.Text = "Settings";
            this.TopMost = true;
            this.Load += new System.EventHandler(this.Settings_Load);
            this.ResumeLayout(false);
        }

        private System.Windows.Forms.Button btnOk;
        private System.Windows.Forms.Button btnCanc;
        private System.Windows.Forms.CheckBox cbRod;
        private System.Windows.Forms.NumericUpDown numTiltAlert;
        private System.Windows.Forms.NumericUpDown numU2Alert;
        private System.Windows.Forms.NumericUpDown numFsAlert;
        private System.Windows.Forms.NumericUpDown numQcAlert;
        private System.Windows.Forms.CheckBox cbFileFormat;
        private System.Windows.Forms.CheckBox cbRaw;
        private System.Windows.Forms.CheckBox cbStandby;
        private System.Windows.Forms.TrackBar tbBR;
        private System.Windows.Forms.NumericUpDown nudTempAs;
        private System.Windows.Forms.NumericUpDown nudRfAs;
        private System.Windows.Forms.NumericUpDown nudTiltAs;
        private System.Windows.Forms.NumericUpDown nudU2As;
        private System.Windows.Forms.NumericUpDown nudFsAs;
        private System.Windows.Forms.NumericUpDown nudQcAs;
        private System.Windows.Forms.RadioButton rb3;
        private System.Windows.Forms.RadioButton rb2;
        private System.Windows.Forms.RadioButton rb1;
        private System.Windows.Forms.PictureBox sfondo;
        private System.Windows.Forms.CheckBox cbRodN;
        private System.Windows.Forms.CheckBox cbFileFormatN;
        private System.Windows.Forms.CheckBox cbRawN;
        private System.Windows.Forms.CheckBox cbStandbyN;
        private System.Windows.Forms.DateTimePicker DTS;
        private System.Windows.Forms.Timer Clock;
        private System.Windows.Forms.NumericUpDown HH;
        private System.Windows.Forms.NumericUpDown MM;
        private System.Windows.Forms.NumericUpDown SS;
        private System.Windows.Forms.PictureBox pbL;
    }
}
