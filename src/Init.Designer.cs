namespace PriviMex
{
    partial class Init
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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(Init));
            this.PBW = new System.Windows.Forms.PictureBox();
            this.lblRel = new System.Windows.Forms.Label();
            this.SuspendLayout();
            // 
            // PBW
            // 
            this.PBW.Image = ((System.Drawing.Image)(resources.GetObject("PBW.Image")));
            this.PBW.Location = new System.Drawing.Point(0, 0);
            this.PBW.Name = "PBW";
            this.PBW.Size = new System.Drawing.Size(80, 125);
            // 
            // lblRel
            // 
            this.lblRel.BackColor = System.Drawing.Color.LightGray;
            this.lblRel.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.lblRel.Font = new System.Drawing.Font("Tahoma", 10F, System.Drawing.FontStyle.Bold);
            this.lblRel.ForeColor = System.Drawing.Color.Red;
            this.lblRel.Location = new System.Drawing.Point(0, 100);
            this.lblRel.Name = "lblRel";
            this.lblRel.Size = new System.Drawing.Size(77, 20);
            this.lblRel.Text = "label1";
            // 
            // Init
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
            this.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(255)))), ((int)(((byte)(255)))));
            this.ClientSize = new System.Drawing.Size(77, 120);
            this.ControlBox = false;
            this.Controls.Add(this.lblRel);
            this.Controls.Add(this.PBW);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.None;
            this.Location = new System.Drawing.Point(601, 335);
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "Init";
            this.Text = "Wait";
            this.TopMost = true;
            this.ResumeLayout(false);

        }

        #endregion

        private System.Windows.Forms.PictureBox PBW;
        private System.Windows.Forms.Label lblRel;
    }
}
