/*
 * Shows a dialog for picking a test file: the left list holds the folders under \Storage Card and
 * the right list holds the files of the selected folder. The caller must call SetRootDir to fill
 * the folder list before showing the dialog. Choosing a folder refills the file list and disables
 * OK. Choosing a file stores its index and enables OK. After OK, GetTestName builds the full path
 * from the two stored indices.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using System.IO;

namespace PriviMex
{
    public class Open : Form
    {
        /// <summary>
        /// Position in lvDir of the last single folder selection.
        /// </summary>
        private int DirIndex;
        private int FileIndex;
        private string[] langStr;
        private System.ComponentModel.IContainer components = null;
        private System.Windows.Forms.Button btnCancel;
        private System.Windows.Forms.Button btnOK;
        private System.Windows.Forms.ListView lvFiles;
        private System.Windows.Forms.ImageList OpenImg;
        private System.Windows.Forms.ListView lvDir;

        public Open()
        {
            InitializeComponent();
            LangLoad(Dati.Language);
        }

        private void LangLoad(int Lang)
        {
            langStr = TGAS12.Properties.Resources.LangOpen.Replace("\r", "").Split('\n');
            this.Text = langStr[Lang * 3];
            this.btnOK.Text = langStr[Lang * 3 + 1];
            this.btnCancel.Text = langStr[Lang * 3 + 2];
        }

        public void SetRootDir()
        {
            this.lvDir.Items.Clear();
            DirectoryInfo TestRoot = new DirectoryInfo(@"\Storage Card");
            DirectoryInfo[] TestDir = TestRoot.GetDirectories();
            ListViewItem items;
            foreach (DirectoryInfo dir in TestDir)
            {
                string dirName = dir.Name;
                // Any folder whose name contains this text is left out of the list.
                if (!dirName.Contains("System Volume Information"))
                {
                    items = new ListViewItem(dirName);
                    // The Tag keeps the DirectoryInfo, and image 1 in OpenImg is the folder icon.
                    items.Tag = dir;
                    items.ImageIndex = 1;
                    this.lvDir.Items.Add(items);
                }
            }
        }

        public string GetTestName()
        {
            // The path is rebuilt from the displayed item texts at the stored indices, so it
            // reflects the last single selections in both lists.
            return @"\Storage Card\" + this.lvDir.Items[DirIndex].Text + @"\" + this.lvFiles.Items[FileIndex].Text;
        }

        private void lvDir_SelectedIndexChanged(object sender, EventArgs e)
        {
            // The event also fires when the selection is cleared, and only a selection of exactly
            // one item is acted on.
            if (this.lvDir.SelectedIndices.Count == 1)
            {
                this.lvFiles.Items.Clear();
                // OK waits for a file of the new list.
                this.btnOK.Enabled = false;
                DirIndex = this.lvDir.SelectedIndices[0];
                // Directory.GetFiles returns files only, so subfolders never appear in the file
                // list.
                string[] TstFile = Directory.GetFiles(@"\Storage Card\" + this.lvDir.Items[DirIndex].Text);
                ListViewItem items;
                foreach (string sfile in TstFile)
                {
                    items = new ListViewItem(Path.GetFileName(sfile));
                    items.Tag = sfile;
                    items.ImageIndex = 0;
                    this.lvFiles.Items.Add(items);
                }
            }
        }

        private void lvFiles_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (this.lvFiles.SelectedIndices.Count == 1)
            {
                // OK stays enabled until a different folder is chosen.
                FileIndex = this.lvFiles.SelectedIndices[0];
                this.btnOK.Enabled = true;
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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(Open));
            this.btnCancel = new System.Windows.Forms.Button();
            this.btnOK = new System.Windows.Forms.Button();
            this.lvFiles = new System.Windows.Forms.ListView();
            this.OpenImg = new System.Windows.Forms.ImageList();
            this.lvDir = new System.Windows.Forms.ListView();
            this.SuspendLayout();
            // 
            // btnCancel
            // 
            this.btnCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.btnCancel.Font = new System.Drawing.Font("Tahoma", 16F, System.Drawing.FontStyle.Regular);
            this.btnCancel.Location = new System.Drawing.Point(689, 6);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Size = new System.Drawing.Size(150, 50);
            this.btnCancel.TabIndex = 239;
            this.btnCancel.Text = "Cancel";
            // 
            // btnOK
            // 
            this.btnOK.DialogResult = System.Windows.Forms.DialogResult.OK;
            this.btnOK.Enabled = false;
            this.btnOK.Font = new System.Drawing.Font("Tahoma", 16F, System.Drawing.FontStyle.Regular);
            this.btnOK.Location = new System.Drawing.Point(845, 6);
            this.btnOK.Name = "btnOK";
            this.btnOK.Size = new System.Drawing.Size(150, 50);
            this.btnOK.TabIndex = 238;
            this.btnOK.Text = "Ok";
            // 
            // lvFiles
            // 
            this.lvFiles.LargeImageList = this.OpenImg;
            this.lvFiles.Location = new System.Drawing.Point(493, 63);
            this.lvFiles.Name = "lvFiles";
            this.lvFiles.Size = new System.Drawing.Size(500, 508);
            this.lvFiles.SmallImageList = this.OpenImg;
            this.lvFiles.TabIndex = 241;
            this.lvFiles.SelectedIndexChanged += new System.EventHandler(this.lvFiles_SelectedIndexChanged);
            // 
            // OpenImg
            // 
            this.OpenImg.ImageSize = new System.Drawing.Size(32, 32);
            this.OpenImg.Images.Clear();
            this.OpenImg.Images.Add(((System.Drawing.Icon)(resources.GetObject("resource"))));
            this.OpenImg.Images.Add(((System.Drawing.Icon)(resources.GetObject("resource1"))));
            // 
            // lvDir
            // 
            this.lvDir.LargeImageList = this.OpenImg;
            this.lvDir.Location = new System.Drawing.Point(6, 8);
            this.lvDir.Name = "lvDir";
            this.lvDir.Size = new System.Drawing.Size(480, 563);
            this.lvDir.SmallImageList = this.OpenImg;
            this.lvDir.TabIndex = 242;
            this.lvDir.SelectedIndexChanged += new System.EventHandler(this.lvDir_SelectedIndexChanged);
            // 
            // Open
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
            this.AutoScroll = true;
            this.ClientSize = new System.Drawing.Size(998, 575);
            this.ControlBox = false;
            this.Controls.Add(this.lvDir);
            this.Controls.Add(this.lvFiles);
            this.Controls.Add(this.btnCancel);
            this.Controls.Add(this.btnOK);
            this.Location = new System.Drawing.Point(140, 100);
            this.Name = "Open";
            this.Text = "Open";
            this.ResumeLayout(false);
        }
    }
}
