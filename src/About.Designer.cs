namespace PriviMex
{
    partial class About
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

        #region Windows Form Designer generated code

        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(About));
            this.PB = new System.Windows.Forms.PictureBox();
            this.lbRel = new System.Windows.Forms.Label();
            this.lbSN = new System.Windows.Forms.Label();
            this.lbY = new System.Windows.Forms.Label();
            this.lbW = new System.Windows.Forms.Label();
            this.PBU = new System.Windows.Forms.PictureBox();
            this.SuspendLayout();
            // 
            // PB
            // 
            this.PB.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(230)))), ((int)(((byte)(230)))), ((int)(((byte)(230)))));
            this.PB.Image = ((System.Drawing.Image)(resources.GetObject("PB.Image")));
            this.PB.Location = new System.Drawing.Point(0, 0);
            this.PB.Name = "PB";
            this.PB.Size = new System.Drawing.Size(773, 634);
            this.PB.Click += new System.EventHandler(this.PB_Click);
            // 
            // lbRel
            // 
            this.lbRel.BackColor = System.Drawing.Color.White;
            this.lbRel.Font = new System.Drawing.Font("Arial", 20F, System.Drawing.FontStyle.Regular);
            this.lbRel.ForeColor = System.Drawing.Color.Red;
            this.lbRel.Location = new System.Drawing.Point(394, 200);
            this.lbRel.Name = "lbRel";
            this.lbRel.Size = new System.Drawing.Size(200, 30);
            this.lbRel.Text = "Rel.:";
            // 
            // lbSN
            // 
            this.lbSN.BackColor = System.Drawing.Color.White;
            this.lbSN.Font = new System.Drawing.Font("Arial", 20F, System.Drawing.FontStyle.Regular);
            this.lbSN.ForeColor = System.Drawing.Color.Red;
            this.lbSN.Location = new System.Drawing.Point(394, 260);
            this.lbSN.Name = "lbSN";
            this.lbSN.Size = new System.Drawing.Size(200, 30);
            this.lbSN.Text = "P00XXXX";
            // 
            // lbY
            // 
            this.lbY.BackColor = System.Drawing.Color.White;
            this.lbY.Font = new System.Drawing.Font("Arial", 20F, System.Drawing.FontStyle.Regular);
            this.lbY.ForeColor = System.Drawing.Color.Red;
            this.lbY.Location = new System.Drawing.Point(394, 318);
            this.lbY.Name = "lbY";
            this.lbY.Size = new System.Drawing.Size(200, 30);
            this.lbY.Text = "MM/AAAA";
            // 
            // lbW
            // 
            this.lbW.BackColor = System.Drawing.Color.White;
            this.lbW.Font = new System.Drawing.Font("Arial", 20F, System.Drawing.FontStyle.Regular);
            this.lbW.ForeColor = System.Drawing.Color.Red;
            this.lbW.Location = new System.Drawing.Point(394, 379);
            this.lbW.Name = "lbW";
            this.lbW.Size = new System.Drawing.Size(200, 30);
            this.lbW.Text = "MM/AAAA";
            // 
            // PBU
            // 
            this.PBU.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(230)))), ((int)(((byte)(230)))), ((int)(((byte)(230)))));
            this.PBU.Location = new System.Drawing.Point(620, 3);
            this.PBU.Name = "PBU";
            this.PBU.Size = new System.Drawing.Size(150, 90);
            this.PBU.Click += new System.EventHandler(this.PBU_Click);
            // 
            // About
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
            this.ClientSize = new System.Drawing.Size(773, 607);
            this.ControlBox = false;
            this.Controls.Add(this.PBU);
            this.Controls.Add(this.lbW);
            this.Controls.Add(this.lbY);
            this.Controls.Add(this.lbSN);
            this.Controls.Add(this.lbRel);
            this.Controls.Add(this.PB);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.Location = new System.Drawing.Point(253, 84);
            this.Name = "About";
            this.Text = "About";
            this.Load += new System.EventHandler(this.About_Load);
            this.ResumeLayout(false);

        }

        #endregion

        private System.Windows.Forms.PictureBox PB;
        private System.Windows.Forms.Label lbRel;
        private System.Windows.Forms.Label lbSN;
        private System.Windows.Forms.Label lbY;
        private System.Windows.Forms.Label lbW;
        private System.Windows.Forms.PictureBox PBU;
    }
}
