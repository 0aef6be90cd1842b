/*
 * Shows a fixed dialog with four pictures in a row. Clicking one writes that picture's index, 0 to
 * 3, to the language config file and closes the form.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using System.IO;

namespace PriviMex
{
    public class Lang : Form
    {
        private System.ComponentModel.IContainer components = null;
        private PictureBox pb0;
        private PictureBox pb1;
        private PictureBox pb2;
        private PictureBox pb3;

        public Lang()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Each click handler passes its own fixed index. pb0 sits leftmost and pb3 rightmost, so
        /// the stored value follows the picture's position from left to right.
        /// </summary>
        private void pb0_Click(object sender, EventArgs e)
        {
            writeLang(0);
        }
        private void pb1_Click(object sender, EventArgs e)
        {
            writeLang(1);
        }
        private void pb2_Click(object sender, EventArgs e)
        {
            writeLang(2);
        }
        private void pb3_Click(object sender, EventArgs e)
        {
            writeLang(3);
        }
        /// <summary>
        /// writeLang
        /// </summary>
        /// <param name="value"></param>
        private void writeLang(Int32 value)
        {
            // Write the selected language to Lng.cfg file
            StreamWriter fout = new StreamWriter("\\FFSDISK\\TGAS12\\Config\\Lng.cfg", false);
            // The writer was opened with append false, so the file is overwritten and ends up
            // holding only this one number.
            fout.WriteLine(Convert.ToString(value));
            fout.Close();
            // The form has no control box, so a picture click is the way this code offers to
            // dismiss it.
            this.Close();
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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(Lang));
            this.pb0 = new System.Windows.Forms.PictureBox();
            this.pb1 = new System.Windows.Forms.PictureBox();
            this.pb2 = new System.Windows.Forms.PictureBox();
            this.pb3 = new System.Windows.Forms.PictureBox();
            this.SuspendLayout();
            // 
            // pb0
            // 
            this.pb0.Image = ((System.Drawing.Image)(resources.GetObject("pb0.Image")));
            this.pb0.Location = new System.Drawing.Point(20, 20);
            this.pb0.Name = "pb0";
            this.pb0.Size = new System.Drawing.Size(96, 96);
            this.pb0.Click += new System.EventHandler(this.pb0_Click);
            // 
            // pb1
            // 
            this.pb1.Image = ((System.Drawing.Image)(resources.GetObject("pb1.Image")));
            this.pb1.Location = new System.Drawing.Point(122, 20);
            this.pb1.Name = "pb1";
            this.pb1.Size = new System.Drawing.Size(96, 96);
            this.pb1.Click += new System.EventHandler(this.pb1_Click);
            // 
            // pb2
            // 
            this.pb2.Image = ((System.Drawing.Image)(resources.GetObject("pb2.Image")));
            this.pb2.Location = new System.Drawing.Point(223, 20);
            this.pb2.Name = "pb2";
            this.pb2.Size = new System.Drawing.Size(96, 96);
            this.pb2.Click += new System.EventHandler(this.pb2_Click);
            // 
            // pb3
            // 
            this.pb3.Image = ((System.Drawing.Image)(resources.GetObject("pb3.Image")));
            this.pb3.Location = new System.Drawing.Point(325, 20);
            this.pb3.Name = "pb3";
            this.pb3.Size = new System.Drawing.Size(96, 96);
            this.pb3.Click += new System.EventHandler(this.pb3_Click);
            // 
            // Lang
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
            this.AutoScroll = true;
            this.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(230)))), ((int)(((byte)(230)))), ((int)(((byte)(230)))));
            this.ClientSize = new System.Drawing.Size(442, 136);
            this.ControlBox = false;
            this.Controls.Add(this.pb3);
            this.Controls.Add(this.pb2);
            this.Controls.Add(this.pb1);
            this.Controls.Add(this.pb0);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.Location = new System.Drawing.Point(419, 332);
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "Lang";
            this.Text = "Language selection";
            this.TopMost = true;
            this.ResumeLayout(false);
        }
    }
}
