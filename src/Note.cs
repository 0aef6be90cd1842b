/*
 * Dialog that appends a depth value and a note of at most 100 characters as one line to a per-test
 * -NT folder on the storage card, under the site folder in Dati.FileInfo. The OK button both
 * writes the line and closes the dialog through its DialogResult.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using System.IO;

namespace PriviMex
{
    public class Note : Form
    {
        private System.ComponentModel.IContainer components;
        private System.Windows.Forms.Label lbUnit1;
        private System.Windows.Forms.Label lbType1;
        private System.Windows.Forms.TextBox tbNote;
        private System.Windows.Forms.Button btnCancel;
        private System.Windows.Forms.Button btnOk;
        private System.Windows.Forms.PictureBox pbKey;
        private System.Windows.Forms.Label lbCountKeys;
        private System.Windows.Forms.NumericUpDown nudValDepth;
        private System.Windows.Forms.Label label1;
        /// <summary>
        /// Depth shown at load and the target folder, both fixed in the constructor.
        /// </summary>
        string dpt = "0";
        string path = "";
        
        public Note(string Depth)
        {
            InitializeComponent();
            lbCountKeys.Text = tbNote.MaxLength.ToString();
            // An empty depth is shown as 0.
            if (String.Compare(Depth, "") == 0)
            {
                dpt = "0";
            }
            else
            {
                dpt = Depth;
            }
            
            path = "\\Storage Card\\" + Dati.FileInfo.Site + "\\" + Dati.FileInfo.Name + "-NT\\";
        }

        private void btnOk_Click(object sender, EventArgs e)
        {
            // Creates the folder on first use; later notes reuse it.
            Directory.CreateDirectory(path);
            // Append mode: each OK adds one line ending in "\n". Line breaks and separators in
            // the note become spaces, so the note stays one field of one line.
            StreamWriter sw = new StreamWriter(path + Dati.FileInfo.Name + "-Note.csv", true);
            // Depth 150 with the note a, CR LF, b is written as 150, the separator, then a b.
            sw.Write(nudValDepth.Text + Dati.FileSett.divchar + tbNote.Text.Replace("\r", "").Replace("\n", " ").Replace(Dati.FileSett.divchar, " ") + "\n");
            sw.Close();
        }

        private void Note_Load(object sender, EventArgs e)
        {
            nudValDepth.Text = dpt;
        }

        private void tbNote_TextChanged(object sender, EventArgs e)
        {
            // Shows characters left, so 30 typed of the 100 allowed shows 70.
            lbCountKeys.Text = (tbNote.MaxLength - tbNote.TextLength).ToString();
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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(Note));
            this.lbUnit1 = new System.Windows.Forms.Label();
            this.lbType1 = new System.Windows.Forms.Label();
            this.tbNote = new System.Windows.Forms.TextBox();
            this.btnCancel = new System.Windows.Forms.Button();
            this.btnOk = new System.Windows.Forms.Button();
            this.pbKey = new System.Windows.Forms.PictureBox();
            this.lbCountKeys = new System.Windows.Forms.Label();
            this.nudValDepth = new System.Windows.Forms.NumericUpDown();
            this.label1 = new System.Windows.Forms.Label();
            this.SuspendLayout();
            // 
            // lbUnit1
            // 
            this.lbUnit1.Font = new System.Drawing.Font("Tahoma", 10F, System.Drawing.FontStyle.Bold);
            this.lbUnit1.Location = new System.Drawing.Point(341, 11);
            this.lbUnit1.Name = "lbUnit1";
            this.lbUnit1.Size = new System.Drawing.Size(40, 20);
            this.lbUnit1.Text = "[cm]";
            this.lbUnit1.TextAlign = System.Drawing.ContentAlignment.TopRight;
            // 
            // lbType1
            // 
            this.lbType1.Font = new System.Drawing.Font("Tahoma", 10F, System.Drawing.FontStyle.Bold);
            this.lbType1.Location = new System.Drawing.Point(255, 11);
            this.lbType1.Name = "lbType1";
            this.lbType1.Size = new System.Drawing.Size(80, 20);
            this.lbType1.Text = "Depth";
            this.lbType1.TextAlign = System.Drawing.ContentAlignment.TopRight;
            // 
            // tbNote
            // 
            this.tbNote.Font = new System.Drawing.Font("Tahoma", 14F, System.Drawing.FontStyle.Regular);
            this.tbNote.Location = new System.Drawing.Point(19, 95);
            this.tbNote.MaxLength = 100;
            this.tbNote.Multiline = true;
            this.tbNote.Name = "tbNote";
            this.tbNote.Size = new System.Drawing.Size(361, 143);
            this.tbNote.TabIndex = 70;
            this.tbNote.TextChanged += new System.EventHandler(this.tbNote_TextChanged);
            // 
            // btnCancel
            // 
            this.btnCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.btnCancel.Font = new System.Drawing.Font("Tahoma", 16F, System.Drawing.FontStyle.Regular);
            this.btnCancel.Location = new System.Drawing.Point(19, 256);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Size = new System.Drawing.Size(110, 50);
            this.btnCancel.TabIndex = 236;
            this.btnCancel.Text = "Cancel";
            // 
            // btnOk
            // 
            this.btnOk.DialogResult = System.Windows.Forms.DialogResult.OK;
            this.btnOk.Font = new System.Drawing.Font("Tahoma", 16F, System.Drawing.FontStyle.Regular);
            this.btnOk.Location = new System.Drawing.Point(270, 256);
            this.btnOk.Name = "btnOk";
            this.btnOk.Size = new System.Drawing.Size(110, 50);
            this.btnOk.TabIndex = 237;
            this.btnOk.Text = "Ok";
            this.btnOk.Click += new System.EventHandler(this.btnOk_Click);
            // 
            // pbKey
            // 
            this.pbKey.Image = ((System.Drawing.Image)(resources.GetObject("pbKey.Image")));
            this.pbKey.Location = new System.Drawing.Point(319, 196);
            this.pbKey.Name = "pbKey";
            this.pbKey.Size = new System.Drawing.Size(60, 41);
            this.pbKey.SizeMode = System.Windows.Forms.PictureBoxSizeMode.StretchImage;
            // 
            // lbCountKeys
            // 
            this.lbCountKeys.BackColor = System.Drawing.Color.White;
            this.lbCountKeys.Font = new System.Drawing.Font("Tahoma", 20F, System.Drawing.FontStyle.Regular);
            this.lbCountKeys.Location = new System.Drawing.Point(267, 201);
            this.lbCountKeys.Name = "lbCountKeys";
            this.lbCountKeys.Size = new System.Drawing.Size(56, 31);
            this.lbCountKeys.Text = "100";
            this.lbCountKeys.TextAlign = System.Drawing.ContentAlignment.TopRight;
            // 
            // nudValDepth
            // 
            this.nudValDepth.Font = new System.Drawing.Font("Arial", 22F, System.Drawing.FontStyle.Regular);
            this.nudValDepth.Location = new System.Drawing.Point(222, 34);
            this.nudValDepth.Maximum = new decimal(new int[] {
            20000,
            0,
            0,
            0});
            this.nudValDepth.Name = "nudValDepth";
            this.nudValDepth.Size = new System.Drawing.Size(158, 41);
            this.nudValDepth.TabIndex = 240;
            // 
            // label1
            // 
            this.label1.Font = new System.Drawing.Font("Tahoma", 10F, System.Drawing.FontStyle.Bold);
            this.label1.Location = new System.Drawing.Point(19, 72);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(80, 20);
            this.label1.Text = "Note";
            // 
            // Note
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
            this.AutoScroll = true;
            this.ClientSize = new System.Drawing.Size(400, 300);
            this.ControlBox = false;
            this.Controls.Add(this.label1);
            this.Controls.Add(this.nudValDepth);
            this.Controls.Add(this.lbCountKeys);
            this.Controls.Add(this.pbKey);
            this.Controls.Add(this.btnOk);
            this.Controls.Add(this.btnCancel);
            this.Controls.Add(this.tbNote);
            this.Controls.Add(this.lbUnit1);
            this.Controls.Add(this.lbType1);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.None;
            this.Location = new System.Drawing.Point(60, 150);
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "Note";
            this.Text = "Note";
            this.Load += new System.EventHandler(this.Note_Load);
            this.ResumeLayout(false);
        }
    }
}
