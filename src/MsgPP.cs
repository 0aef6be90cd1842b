/*
 * Provides a modal message box. The constructor sets the button captions from a language resource,
 * and setMsg sets the title, text, buttons and icon. Callers call setMsg and then ShowDialog; OK
 * returns DialogResult.Yes and Cancel returns No.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

namespace PriviMex
{
    public class MsgPP : Form
    {
        //Language/Lingua 
        String[] langStr;

        private System.ComponentModel.IContainer components = null;
        private Button cmdOK;
        private Label lbMsg;
        private Button cmdCancel;
        private PictureBox pbIconWar;
        private PictureBox pbIconInfo;
        private PictureBox pbIconTrig;

        public MsgPP()
        {
            InitializeComponent();
            LangLoad(Dati.Language);
        }
        /// <summary>
        /// Load Language strings
        /// Seleziona stringhe
        /// </summary>
        /// <param name="Lang">Valore scelto della lingua</param>
        /// <remarks></remarks>
        private void LangLoad(int Lang)
        {
            langStr = TGAS12.Properties.Resources.LangMsgPP.Replace("\r", "").Split('\n');
            cmdOK.Text = langStr[(Lang * 2) + 0];
            cmdCancel.Text = langStr[(Lang * 2) + 1];
        }

        /// <summary>
        /// Show window for messages
        /// </summary>
        /// <param name="title"></param>
        /// <param name="msg"></param>
        /// <param name="buttons">0 no button, 1 onlu OK, 2 OK and cancel</param>
        /// <param name="warning">True for warnign picturebox</param>
        public void setMsg(string title, string msg, int buttons, bool warning)
        {
            this.Text = title;
            lbMsg.Text = msg;
            // Mode 0 hides both buttons and shrinks the form to 200 pixels high. Mode 1 widens OK
            // to span the form. Mode 2 shows both buttons side by side. Any other value leaves the
            // designer layout.
            if (buttons == 0)
            {
                cmdCancel.Visible = false;
                cmdOK.Visible = false;
                this.Height = 200;
            }
            else if (buttons == 1)
            {
                cmdCancel.Visible = false;
                cmdOK.Width = 540;
            }
            else if (buttons == 2)
            {
                cmdCancel.Visible = true;
                cmdOK.Width = 250;
            }
            if (warning)
            {
                pbIconTrig.Visible = false;
                pbIconInfo.Visible = false;
                pbIconWar.Visible = true;
            }
            else
            {
                pbIconTrig.Visible = false;
                pbIconWar.Visible = false;
                pbIconInfo.Visible = true;
            }
            // Mode 0 overrides the warning flag: the third icon is always shown and the text gets
            // a larger font.
            if (buttons == 0)
            {
                pbIconInfo.Visible = false;
                pbIconWar.Visible = false;
                pbIconTrig.Visible = true;
                lbMsg.Font = new Font("Tahoma", 30, FontStyle.Regular);
            }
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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(MsgPP));
            this.cmdOK = new System.Windows.Forms.Button();
            this.lbMsg = new System.Windows.Forms.Label();
            this.cmdCancel = new System.Windows.Forms.Button();
            this.pbIconWar = new System.Windows.Forms.PictureBox();
            this.pbIconInfo = new System.Windows.Forms.PictureBox();
            this.pbIconTrig = new System.Windows.Forms.PictureBox();
            this.SuspendLayout();
            // 
            // cmdOK
            // 
            this.cmdOK.DialogResult = System.Windows.Forms.DialogResult.Yes;
            this.cmdOK.Font = new System.Drawing.Font("Tahoma", 26F, System.Drawing.FontStyle.Bold);
            this.cmdOK.Location = new System.Drawing.Point(30, 150);
            this.cmdOK.Name = "cmdOK";
            this.cmdOK.Size = new System.Drawing.Size(250, 65);
            this.cmdOK.TabIndex = 0;
            this.cmdOK.Text = "OK";
            // 
            // lbMsg
            // 
            this.lbMsg.Font = new System.Drawing.Font("Tahoma", 22F, System.Drawing.FontStyle.Regular);
            this.lbMsg.Location = new System.Drawing.Point(77, 10);
            this.lbMsg.Name = "lbMsg";
            this.lbMsg.Size = new System.Drawing.Size(518, 127);
            this.lbMsg.Text = "label1";
            this.lbMsg.TextAlign = System.Drawing.ContentAlignment.TopCenter;
            // 
            // cmdCancel
            // 
            this.cmdCancel.DialogResult = System.Windows.Forms.DialogResult.No;
            this.cmdCancel.Font = new System.Drawing.Font("Tahoma", 26F, System.Drawing.FontStyle.Bold);
            this.cmdCancel.Location = new System.Drawing.Point(320, 150);
            this.cmdCancel.Name = "cmdCancel";
            this.cmdCancel.Size = new System.Drawing.Size(250, 65);
            this.cmdCancel.TabIndex = 1;
            this.cmdCancel.Text = "Cancel";
            // 
            // pbIconWar
            // 
            this.pbIconWar.Image = ((System.Drawing.Image)(resources.GetObject("pbIconWar.Image")));
            this.pbIconWar.Location = new System.Drawing.Point(7, 43);
            this.pbIconWar.Name = "pbIconWar";
            this.pbIconWar.Size = new System.Drawing.Size(60, 60);
            this.pbIconWar.SizeMode = System.Windows.Forms.PictureBoxSizeMode.StretchImage;
            // 
            // pbIconInfo
            // 
            this.pbIconInfo.Image = ((System.Drawing.Image)(resources.GetObject("pbIconInfo.Image")));
            this.pbIconInfo.Location = new System.Drawing.Point(7, 43);
            this.pbIconInfo.Name = "pbIconInfo";
            this.pbIconInfo.Size = new System.Drawing.Size(60, 60);
            this.pbIconInfo.SizeMode = System.Windows.Forms.PictureBoxSizeMode.StretchImage;
            // 
            // pbIconTrig
            // 
            this.pbIconTrig.Image = ((System.Drawing.Image)(resources.GetObject("pbIconTrig.Image")));
            this.pbIconTrig.Location = new System.Drawing.Point(7, 43);
            this.pbIconTrig.Name = "pbIconTrig";
            this.pbIconTrig.Size = new System.Drawing.Size(60, 60);
            this.pbIconTrig.SizeMode = System.Windows.Forms.PictureBoxSizeMode.StretchImage;
            // 
            // MsgPP
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
            this.AutoScroll = true;
            this.BackColor = System.Drawing.Color.White;
            this.ClientSize = new System.Drawing.Size(598, 225);
            this.ControlBox = false;
            this.Controls.Add(this.pbIconTrig);
            this.Controls.Add(this.pbIconInfo);
            this.Controls.Add(this.pbIconWar);
            this.Controls.Add(this.cmdCancel);
            this.Controls.Add(this.lbMsg);
            this.Controls.Add(this.cmdOK);
            this.Location = new System.Drawing.Point(340, 275);
            this.Name = "MsgPP";
            this.Text = "MsgPP";
            this.TopMost = true;
            this.ResumeLayout(false);
        }
    }
}
