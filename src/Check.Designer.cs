namespace PriviMex
{
    partial class Check
    {
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            global::System.ComponentModel.ComponentResourceManager resources = new global::System.ComponentModel.ComponentResourceManager(typeof(Check));
            this.PCOM = new System.IO.Ports.SerialPort(this.components);
            this.ECOM = new System.IO.Ports.SerialPort(this.components);
            this.Polling = new System.Windows.Forms.Timer();
            this.Polling2 = new System.Windows.Forms.Timer();
            this.cmdExit = new System.Windows.Forms.Button();
            this.cmdTR = new System.Windows.Forms.Button();
            this.PollingTilt = new System.Windows.Forms.Timer();
            this.labTiltVal = new System.Windows.Forms.Label();
            this.labQcVal = new System.Windows.Forms.Label();
            this.labU2Val = new System.Windows.Forms.Label();
            this.labFsVal = new System.Windows.Forms.Label();
            this.pB1 = new System.Windows.Forms.PictureBox();
            this.labDepthVal = new System.Windows.Forms.Label();
            this.labSpeedVal = new System.Windows.Forms.Label();
            this.labTempVal = new System.Windows.Forms.Label();
            this.tbTilt = new System.Windows.Forms.Label();
            this.lbSN = new System.Windows.Forms.Label();
            this.lbCD = new System.Windows.Forms.Label();
            this.lbFV = new System.Windows.Forms.Label();
            this.SuspendLayout();
            // 
            // PCOM
            // 
            this.PCOM.PortName = "COM3";
            this.PCOM.ReadTimeout = 2000;
            // 
            // ECOM
            // 
            this.ECOM.BaudRate = 115200;
            this.ECOM.PortName = "COM1";
            // 
            // Polling
            // 
            this.Polling.Interval = 500;
            this.Polling.Tick += new System.EventHandler(this.Polling_Tick);
            // 
            // Polling2
            // 
            this.Polling2.Tick += new System.EventHandler(this.Polling2_Tick);
            // 
            // cmdExit
            // 
            this.cmdExit.Font = new System.Drawing.Font("Tahoma", 20F, System.Drawing.FontStyle.Regular);
            this.cmdExit.Location = new System.Drawing.Point(913, 438);
            this.cmdExit.Name = "cmdExit";
            this.cmdExit.Size = new System.Drawing.Size(145, 65);
            this.cmdExit.TabIndex = 1;
            this.cmdExit.Text = "Exit";
            this.cmdExit.Click += new System.EventHandler(this.cmdExit_Click);
            // 
            // cmdTR
            // 
            this.cmdTR.Font = new System.Drawing.Font("Tahoma", 20F, System.Drawing.FontStyle.Regular);
            this.cmdTR.Location = new System.Drawing.Point(210, 410);
            this.cmdTR.Name = "cmdTR";
            this.cmdTR.Size = new System.Drawing.Size(180, 45);
            this.cmdTR.TabIndex = 16;
            this.cmdTR.Text = "Reset";
            this.cmdTR.Click += new System.EventHandler(this.cmdTR_Click);
            // 
            // PollingTilt
            // 
            this.PollingTilt.Interval = 200;
            this.PollingTilt.Tick += new System.EventHandler(this.PollingTilt_Tick);
            // 
            // labTiltVal
            // 
            this.labTiltVal.BackColor = System.Drawing.Color.WhiteSmoke;
            this.labTiltVal.Font = new System.Drawing.Font("Tahoma", 26F, System.Drawing.FontStyle.Regular);
            this.labTiltVal.ForeColor = System.Drawing.Color.Red;
            this.labTiltVal.Location = new System.Drawing.Point(210, 340);
            this.labTiltVal.Name = "labTiltVal";
            this.labTiltVal.Size = new System.Drawing.Size(180, 45);
            this.labTiltVal.Text = "0";
            this.labTiltVal.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // labQcVal
            // 
            this.labQcVal.BackColor = System.Drawing.Color.WhiteSmoke;
            this.labQcVal.Font = new System.Drawing.Font("Tahoma", 26F, System.Drawing.FontStyle.Regular);
            this.labQcVal.ForeColor = System.Drawing.Color.Red;
            this.labQcVal.Location = new System.Drawing.Point(210, 105);
            this.labQcVal.Name = "labQcVal";
            this.labQcVal.Size = new System.Drawing.Size(180, 45);
            this.labQcVal.Text = "0";
            this.labQcVal.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // labU2Val
            // 
            this.labU2Val.BackColor = System.Drawing.Color.WhiteSmoke;
            this.labU2Val.Font = new System.Drawing.Font("Tahoma", 26F, System.Drawing.FontStyle.Regular);
            this.labU2Val.ForeColor = System.Drawing.Color.Red;
            this.labU2Val.Location = new System.Drawing.Point(1060, 105);
            this.labU2Val.Name = "labU2Val";
            this.labU2Val.Size = new System.Drawing.Size(180, 45);
            this.labU2Val.Text = "0";
            this.labU2Val.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // labFsVal
            // 
            this.labFsVal.BackColor = System.Drawing.Color.WhiteSmoke;
            this.labFsVal.Font = new System.Drawing.Font("Tahoma", 26F, System.Drawing.FontStyle.Regular);
            this.labFsVal.ForeColor = System.Drawing.Color.Red;
            this.labFsVal.Location = new System.Drawing.Point(640, 105);
            this.labFsVal.Name = "labFsVal";
            this.labFsVal.Size = new System.Drawing.Size(180, 45);
            this.labFsVal.Text = "0";
            this.labFsVal.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // pB1
            // 
            this.pB1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.pB1.Image = ((System.Drawing.Image)(resources.GetObject("pB1.Image")));
            this.pB1.Location = new System.Drawing.Point(0, 0);
            this.pB1.Name = "pB1";
            this.pB1.Size = new System.Drawing.Size(1278, 525);
            this.pB1.SizeMode = System.Windows.Forms.PictureBoxSizeMode.StretchImage;
            // 
            // labDepthVal
            // 
            this.labDepthVal.BackColor = System.Drawing.Color.WhiteSmoke;
            this.labDepthVal.Font = new System.Drawing.Font("Tahoma", 26F, System.Drawing.FontStyle.Regular);
            this.labDepthVal.ForeColor = System.Drawing.Color.Red;
            this.labDepthVal.Location = new System.Drawing.Point(640, 450);
            this.labDepthVal.Name = "labDepthVal";
            this.labDepthVal.Size = new System.Drawing.Size(180, 45);
            this.labDepthVal.Text = "0";
            this.labDepthVal.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // labSpeedVal
            // 
            this.labSpeedVal.BackColor = System.Drawing.Color.WhiteSmoke;
            this.labSpeedVal.Font = new System.Drawing.Font("Tahoma", 26F, System.Drawing.FontStyle.Regular);
            this.labSpeedVal.ForeColor = System.Drawing.Color.Red;
            this.labSpeedVal.Location = new System.Drawing.Point(640, 340);
            this.labSpeedVal.Name = "labSpeedVal";
            this.labSpeedVal.Size = new System.Drawing.Size(180, 45);
            this.labSpeedVal.Text = "0";
            this.labSpeedVal.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // labTempVal
            // 
            this.labTempVal.BackColor = System.Drawing.Color.WhiteSmoke;
            this.labTempVal.Font = new System.Drawing.Font("Tahoma", 26F, System.Drawing.FontStyle.Regular);
            this.labTempVal.ForeColor = System.Drawing.Color.Red;
            this.labTempVal.Location = new System.Drawing.Point(1045, 340);
            this.labTempVal.Name = "labTempVal";
            this.labTempVal.Size = new System.Drawing.Size(180, 45);
            this.labTempVal.Text = "0";
            this.labTempVal.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // tbTilt
            // 
            this.tbTilt.BackColor = System.Drawing.Color.WhiteSmoke;
            this.tbTilt.Font = new System.Drawing.Font("Tahoma", 26F, System.Drawing.FontStyle.Regular);
            this.tbTilt.ForeColor = System.Drawing.Color.Red;
            this.tbTilt.Location = new System.Drawing.Point(210, 458);
            this.tbTilt.Name = "tbTilt";
            this.tbTilt.Size = new System.Drawing.Size(180, 45);
            this.tbTilt.Text = "0";
            this.tbTilt.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // lbSN
            // 
            this.lbSN.BackColor = System.Drawing.Color.WhiteSmoke;
            this.lbSN.Font = new System.Drawing.Font("Tahoma", 26F, System.Drawing.FontStyle.Regular);
            this.lbSN.ForeColor = System.Drawing.Color.Red;
            this.lbSN.Location = new System.Drawing.Point(235, 7);
            this.lbSN.Name = "lbSN";
            this.lbSN.Size = new System.Drawing.Size(190, 45);
            this.lbSN.Text = "0";
            this.lbSN.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // lbCD
            // 
            this.lbCD.BackColor = System.Drawing.Color.WhiteSmoke;
            this.lbCD.Font = new System.Drawing.Font("Tahoma", 26F, System.Drawing.FontStyle.Regular);
            this.lbCD.ForeColor = System.Drawing.Color.Red;
            this.lbCD.Location = new System.Drawing.Point(761, 7);
            this.lbCD.Name = "lbCD";
            this.lbCD.Size = new System.Drawing.Size(180, 45);
            this.lbCD.Text = "0";
            this.lbCD.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // lbFV
            // 
            this.lbFV.BackColor = System.Drawing.Color.WhiteSmoke;
            this.lbFV.Font = new System.Drawing.Font("Tahoma", 26F, System.Drawing.FontStyle.Regular);
            this.lbFV.ForeColor = System.Drawing.Color.Red;
            this.lbFV.Location = new System.Drawing.Point(1095, 7);
            this.lbFV.Name = "lbFV";
            this.lbFV.Size = new System.Drawing.Size(160, 45);
            this.lbFV.Text = "Rel:";
            this.lbFV.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // Check
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
            this.AutoScroll = true;
            this.ClientSize = new System.Drawing.Size(1278, 525);
            this.ControlBox = false;
            this.Controls.Add(this.lbFV);
            this.Controls.Add(this.lbCD);
            this.Controls.Add(this.lbSN);
            this.Controls.Add(this.tbTilt);
            this.Controls.Add(this.labTempVal);
            this.Controls.Add(this.labSpeedVal);
            this.Controls.Add(this.labDepthVal);
            this.Controls.Add(this.labTiltVal);
            this.Controls.Add(this.labQcVal);
            this.Controls.Add(this.labU2Val);
            this.Controls.Add(this.labFsVal);
            this.Controls.Add(this.cmdTR);
            this.Controls.Add(this.cmdExit);
            this.Controls.Add(this.pB1);
            this.Location = new System.Drawing.Point(0, 125);
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "Check";
            this.Text = "CONNECTIONS TEST / TILT RESET / PROBE INFO";
            this.Load += new System.EventHandler(this.Check_Load);
            this.ResumeLayout(false);

        }

        #endregion

        private System.IO.Ports.SerialPort PCOM;
        private System.IO.Ports.SerialPort ECOM;
        private System.Windows.Forms.Timer Polling;
        private System.Windows.Forms.Timer Polling2;
        private System.Windows.Forms.Button cmdExit;
        private System.Windows.Forms.Button cmdTR;
        private System.Windows.Forms.Timer PollingTilt;
        private System.Windows.Forms.Label labTiltVal;
        private System.Windows.Forms.Label labQcVal;
        private System.Windows.Forms.Label labU2Val;
        private System.Windows.Forms.Label labFsVal;
        private System.Windows.Forms.PictureBox pB1;
        private System.Windows.Forms.Label labDepthVal;
        private System.Windows.Forms.Label labSpeedVal;
        private System.Windows.Forms.Label labTempVal;
        private System.Windows.Forms.Label tbTilt;
        private System.Windows.Forms.Label lbSN;
        private System.Windows.Forms.Label lbCD;
        private System.Windows.Forms.Label lbFV; 
    }
}
