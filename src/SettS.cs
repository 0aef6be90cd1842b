/*
 * A modal settings dialog that edits the shared `Dati.SSett` values: a choice among three options
 * (S/Left, P/None, S/Right) and a gain step. On load, the form copies the current values into its
 * controls. Three click handlers then keep one checked picture shown and its unchecked twin
 * hidden. Pressing OK writes the choice and the gain back and zeroes three other fields. The
 * form's title and button captions come from a resource string that holds three lines per
 * language.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace PriviMex
{
    public class SettS : Form
    {

        private string[] langStr;

        private System.ComponentModel.IContainer components;
        private Button btnOk;
        private Button btnStack;
        private TrackBar tbGain;
        private Label lbG;
        private PictureBox pbSettS;
        private PictureBox cSLeft;
        private PictureBox ucSLeft;
        private PictureBox cPNone;
        private PictureBox cSRight;
        private PictureBox ucPNone;
        private PictureBox ucSRight;


        public SettS()
        {
            InitializeComponent();
            LangLoad(Dati.Language);
        }

        private void LangLoad(int Lang)
        {
            langStr = TGAS12.Properties.Resources.LangSettS.Replace("\r", "").Split('\n');
            Text = langStr[Lang * 3];
            btnOk.Text = langStr[Lang * 3 + 1];
            btnStack.Text = langStr[Lang * 3 + 2];

            // Any other index, including 0, keeps the picture set by the designer.
            if (Lang == 1) pbSettS.Image = TGAS12.Properties.Resources.schermata_SISMICO_IT;
            else if (Lang == 2) pbSettS.Image = TGAS12.Properties.Resources.schermata_SISMICO_FR;
            else if (Lang == 3) pbSettS.Image = TGAS12.Properties.Resources.schermata_SISMICO_ES;
        }

        private void SettS_Load(object sender, EventArgs e)
        {
            // Maximum must be set before Value is assigned below, because a Value above Maximum
            // throws; 6 allows gains up to 64, 3 up to 8.
            if (Dati.SSett.Geophone > 0) tbGain.Maximum = 6;
            else tbGain.Maximum = 3;
            // The handlers are called directly to set the checked state; any type other than "P"
            // whose polarization isn't "Left" falls through to Right.
            if (Dati.SSett.Type.Equals("P")) ucPNone_Click(null, null);
            else if (Dati.SSett.Pol.Equals("Left")) ucSLeft_Click(null, null);
            else ucSRight_Click(null, null);
            tbGain.Value = Dati.SSett.gain;
        }

        private void btnOk_Click(object sender, EventArgs e)
        {
            // The visible checked picture decides the result; if none is visible, Type and Pol
            // keep their old values.
            if (cSLeft.Visible)
            {
                Dati.SSett.Type = "S"; Dati.SSett.Pol = "Left";
            }
            else if (cSRight.Visible)
            {
                Dati.SSett.Type = "S"; Dati.SSett.Pol = "Right";
            }
            else if (cPNone.Visible)
            {
                Dati.SSett.Type = "P"; Dati.SSett.Pol = "None";
            }

            // These fields are zeroed on every OK, even when nothing was changed.
            Dati.SSett.nsamplew = 0;
            Dati.SSett.sro = 0;
            Dati.SSett.sd = 0;
            Dati.SSett.gain = tbGain.Value;
        }

        private void tbGain_ValueChanged(object sender, EventArgs e)
        {
            // Shows 2 raised to the step, for example step 3 gives 8.
            lbG.Text = ((int)Math.Pow(2, tbGain.Value)).ToString();
        }

        /// <summary>
        /// Each checked/unchecked pair shares one location, so only the visible one of each pair is
        /// seen; the checked pictures have no click handler.
        /// </summary>
        private void ucSLeft_Click(object sender, EventArgs e)
        {
            cSLeft.Visible = true;
            ucSLeft.Visible = false;
            cSRight.Visible = false;
            ucSRight.Visible = true;
            cPNone.Visible = false;
            ucPNone.Visible = true;
        }

        private void ucPNone_Click(object sender, EventArgs e)
        {
            cPNone.Visible = true;
            ucPNone.Visible = false;
            cSLeft.Visible = false;
            ucSLeft.Visible = true;
            cSRight.Visible = false;
            ucSRight.Visible = true;
        }

        private void ucSRight_Click(object sender, EventArgs e)
        {
            cSRight.Visible = true;
            ucSRight.Visible = false;
            cPNone.Visible = false;
            ucPNone.Visible = true;
            cSLeft.Visible = false;
            ucSLeft.Visible = true;
        }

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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(SettS));
            this.btnOk = new System.Windows.Forms.Button();
            this.btnStack = new System.Windows.Forms.Button();
            this.tbGain = new System.Windows.Forms.TrackBar();
            this.lbG = new System.Windows.Forms.Label();
            this.pbSettS = new System.Windows.Forms.PictureBox();
            this.cSLeft = new System.Windows.Forms.PictureBox();
            this.ucSLeft = new System.Windows.Forms.PictureBox();
            this.cPNone = new System.Windows.Forms.PictureBox();
            this.cSRight = new System.Windows.Forms.PictureBox();
            this.ucPNone = new System.Windows.Forms.PictureBox();
            this.ucSRight = new System.Windows.Forms.PictureBox();
            this.SuspendLayout();
            // 
            // btnOk
            // 
            this.btnOk.DialogResult = System.Windows.Forms.DialogResult.OK;
            this.btnOk.Font = new System.Drawing.Font("Tahoma", 16F, System.Drawing.FontStyle.Regular);
            this.btnOk.Location = new System.Drawing.Point(240, 210);
            this.btnOk.Name = "btnOk";
            this.btnOk.Size = new System.Drawing.Size(145, 80);
            this.btnOk.TabIndex = 20;
            this.btnOk.Text = "OK";
            this.btnOk.Click += new System.EventHandler(this.btnOk_Click);
            // 
            // btnStack
            // 
            this.btnStack.DialogResult = System.Windows.Forms.DialogResult.Yes;
            this.btnStack.Font = new System.Drawing.Font("Tahoma", 16F, System.Drawing.FontStyle.Regular);
            this.btnStack.Location = new System.Drawing.Point(50, 210);
            this.btnStack.Name = "btnStack";
            this.btnStack.Size = new System.Drawing.Size(140, 80);
            this.btnStack.TabIndex = 30;
            this.btnStack.Text = "STACK";
            // 
            // tbGain
            // 
            this.tbGain.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(230)))), ((int)(((byte)(230)))), ((int)(((byte)(230)))));
            this.tbGain.LargeChange = 1;
            this.tbGain.Location = new System.Drawing.Point(125, 30);
            this.tbGain.Maximum = 3;
            this.tbGain.Name = "tbGain";
            this.tbGain.Size = new System.Drawing.Size(370, 40);
            this.tbGain.TabIndex = 32;
            this.tbGain.ValueChanged += new System.EventHandler(this.tbGain_ValueChanged);
            // 
            // lbG
            // 
            this.lbG.BackColor = System.Drawing.Color.WhiteSmoke;
            this.lbG.Font = new System.Drawing.Font("Tahoma", 20F, System.Drawing.FontStyle.Regular);
            this.lbG.ForeColor = System.Drawing.Color.Black;
            this.lbG.Location = new System.Drawing.Point(510, 30);
            this.lbG.Name = "lbG";
            this.lbG.Size = new System.Drawing.Size(70, 40);
            this.lbG.Text = "1";
            this.lbG.TextAlign = System.Drawing.ContentAlignment.TopRight;
            // 
            // pbSettS
            // 
            this.pbSettS.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(230)))), ((int)(((byte)(230)))), ((int)(((byte)(230)))));
            this.pbSettS.Dock = System.Windows.Forms.DockStyle.Fill;
            this.pbSettS.Image = ((System.Drawing.Image)(resources.GetObject("pbSettS.Image")));
            this.pbSettS.Location = new System.Drawing.Point(0, 0);
            this.pbSettS.Name = "pbSettS";
            this.pbSettS.Size = new System.Drawing.Size(606, 305);
            this.pbSettS.SizeMode = System.Windows.Forms.PictureBoxSizeMode.StretchImage;
            // 
            // cSLeft
            // 
            this.cSLeft.Image = ((System.Drawing.Image)(resources.GetObject("cSLeft.Image")));
            this.cSLeft.Location = new System.Drawing.Point(176, 128);
            this.cSLeft.Name = "cSLeft";
            this.cSLeft.Size = new System.Drawing.Size(40, 40);
            this.cSLeft.SizeMode = System.Windows.Forms.PictureBoxSizeMode.StretchImage;
            // 
            // ucSLeft
            // 
            this.ucSLeft.Image = ((System.Drawing.Image)(resources.GetObject("ucSLeft.Image")));
            this.ucSLeft.Location = new System.Drawing.Point(176, 128);
            this.ucSLeft.Name = "ucSLeft";
            this.ucSLeft.Size = new System.Drawing.Size(40, 40);
            this.ucSLeft.SizeMode = System.Windows.Forms.PictureBoxSizeMode.StretchImage;
            this.ucSLeft.Click += new System.EventHandler(this.ucSLeft_Click);
            // 
            // cPNone
            // 
            this.cPNone.Image = ((System.Drawing.Image)(resources.GetObject("cPNone.Image")));
            this.cPNone.Location = new System.Drawing.Point(345, 128);
            this.cPNone.Name = "cPNone";
            this.cPNone.Size = new System.Drawing.Size(40, 40);
            this.cPNone.SizeMode = System.Windows.Forms.PictureBoxSizeMode.StretchImage;
            // 
            // cSRight
            // 
            this.cSRight.Image = ((System.Drawing.Image)(resources.GetObject("cSRight.Image")));
            this.cSRight.Location = new System.Drawing.Point(446, 128);
            this.cSRight.Name = "cSRight";
            this.cSRight.Size = new System.Drawing.Size(40, 40);
            this.cSRight.SizeMode = System.Windows.Forms.PictureBoxSizeMode.StretchImage;
            // 
            // ucPNone
            // 
            this.ucPNone.Image = ((System.Drawing.Image)(resources.GetObject("ucPNone.Image")));
            this.ucPNone.Location = new System.Drawing.Point(345, 128);
            this.ucPNone.Name = "ucPNone";
            this.ucPNone.Size = new System.Drawing.Size(40, 40);
            this.ucPNone.SizeMode = System.Windows.Forms.PictureBoxSizeMode.StretchImage;
            this.ucPNone.Click += new System.EventHandler(this.ucPNone_Click);
            // 
            // ucSRight
            // 
            this.ucSRight.Image = ((System.Drawing.Image)(resources.GetObject("ucSRight.Image")));
            this.ucSRight.Location = new System.Drawing.Point(446, 128);
            this.ucSRight.Name = "ucSRight";
            this.ucSRight.Size = new System.Drawing.Size(40, 40);
            this.ucSRight.SizeMode = System.Windows.Forms.PictureBoxSizeMode.StretchImage;
            this.ucSRight.Click += new System.EventHandler(this.ucSRight_Click);
            // 
            // SettS
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
            this.AutoScroll = true;
            this.ClientSize = new System.Drawing.Size(606, 305);
            this.ControlBox = false;
            this.Controls.Add(this.ucSRight);
            this.Controls.Add(this.ucPNone);
            this.Controls.Add(this.cSRight);
            this.Controls.Add(this.cPNone);
            this.Controls.Add(this.ucSLeft);
            this.Controls.Add(this.cSLeft);
            this.Controls.Add(this.lbG);
            this.Controls.Add(this.tbGain);
            this.Controls.Add(this.btnStack);
            this.Controls.Add(this.btnOk);
            this.Controls.Add(this.pbSettS);
            this.Location = new System.Drawing.Point(395, 250);
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "SettS";
            this.Text = "Seismic settings";
            this.TopMost = true;
            this.Load += new System.EventHandler(this.SettS_Load);
            this.ResumeLayout(false);

        }
    }
}
