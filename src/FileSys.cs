/*
 * Lists test files kept under \Storage Card, copies a chosen file and its companion folders to the
 * drive mounted at \Hard Disk, or deletes them. The left pair of lists shows folders and then
 * files on the card, and the right pair shows the same for the drive. A 500 ms timer calls
 * SetDirUsb, which looks in the registry for an active driver whose NAME contains DSK2: and
 * refreshes the right lists when the drive appears or after an export. DirIndex and FileIndex, set
 * by the selection handlers, feed GetTestName, export and delete, so a folder and then one file
 * must be selected before those buttons are enabled.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using Microsoft.Win32;
using System.IO;

namespace PriviMex
{
    public class FileSys : Form
    {
        /// <summary>
        /// Positions of the selected folder and file in lvDir and lvFiles, used to rebuild paths
        /// from item text rather than from the item tags.
        /// </summary>
        private int DirIndex;
        private int FileIndex;
        private int DirIndexUSB;
        private int FileIndexUSB;
        /// <summary>
        /// True when the last registry scan found the drive; leaving it false also makes the next
        /// scan clear and rebuild the right-hand lists.
        /// </summary>
        private bool USBOK;
        /// <summary>
        /// Every line of the language resource, 11 lines per language.
        /// </summary>
        private string[] langStr;
        private RegistryKey SUSBRK;
        private System.ComponentModel.IContainer components;
        private System.Windows.Forms.Button btnDelete;
        private System.Windows.Forms.Button btnUSB;
        private System.Windows.Forms.ListView lvFiles;
        private System.Windows.Forms.ImageList OpenImg;
        private System.Windows.Forms.ListView lvDir;
        private System.Windows.Forms.ListView lvDirUSB;
        private System.Windows.Forms.ListView lvFilesUSB;
        private System.Windows.Forms.Label lbSD;
        private System.Windows.Forms.Label lbUSB;
        private System.Windows.Forms.Button btnExit;
        private System.Windows.Forms.Timer CheckKey;
        /// <summary>
        /// Root for the scan; SUSBRK is reopened from it on each tick and closed after the loop.
        /// </summary>
        private RegistryKey USBRK = Registry.LocalMachine;

        public FileSys()
        {
            // InitializeComponent must run first because LangLoad writes into the controls it
            // creates.
            InitializeComponent();
            LangLoad(Dati.Language);
            // Starting false makes the first tick clear the right-hand lists and fill them if the
            // drive is present.
            USBOK = false;
        }

        void LangLoad(int Lang)
        {
            //Localizzazione dei campi stringa
            langStr = TGAS12.Properties.Resources.LangFileSys.Replace("\r", "").Split('\n');
            // Carriage returns are removed so lines split on LF alone; language n owns lines n*11
            // to n*11+10, so language 1 takes this text from index 11 and the title from index 21,
            // while offsets 5 to 9 are read elsewhere in the form.
            btnUSB.Text = langStr[(Lang * 11) + 0];
            btnDelete.Text = langStr[(Lang * 11) + 1];
            btnExit.Text = langStr[(Lang * 11) + 2];
            lbSD.Text = langStr[(Lang * 11) + 3];
            lbUSB.Text = langStr[(Lang * 11) + 4];
            this.Text = langStr[(Lang * 11) + 10];
        }

        /// <summary>
        /// Rebuilds the folder list from the top-level folders of the card, skipping System Volume
        /// Information; each item keeps its DirectoryInfo in Tag and uses image 1.
        /// </summary>
        public void SetRootDir()
        {
            DirectoryInfo dirInfo = new DirectoryInfo(@"\Storage Card");
            lvDir.Items.Clear();
            foreach (DirectoryInfo dir in dirInfo.GetDirectories())
            {
                string DName = dir.Name;
                if (!DName.Contains("System Volume Information"))
                {
                    ListViewItem item = new ListViewItem(DName);
                    item.Tag = dir;
                    item.ImageIndex = 1;
                    lvDir.Items.Add(item);
                }
            }
        }

        /// <summary>
        /// Runs on every timer tick, so it must stay cheap while nothing changes.
        /// </summary>
        void SetDirUsb()
        {
            //Controlla lo stato di connessione USB - Se cambia aggiorna le directory della Pen-Drive
            if (!USBOK)
            {
                // Clears when the previous scan found no drive or after an export reset USBOK, so
                // stale entries never outlive a disconnect.
                lvDirUSB.Items.Clear();
                lvFilesUSB.Items.Clear();
            }
            SUSBRK = USBRK.OpenSubKey("Drivers\\Active"); //Apre la chiave [HKLM]+[Drivers] e [Active]
            // Reset before the scan so the drive counts as present only if this pass finds it.
            USBOK = false;
            foreach (string key in SUSBRK.GetSubKeyNames()) //Passa in rassegna tutte le sottochiavi
            {
                try
                {
                    using (RegistryKey driver = SUSBRK.OpenSubKey(key))
                    {
                        // A subkey without a NAME value makes ToString throw
                        // NullReferenceException, which the catch below swallows so that the key
                        // is skipped.
                        if (driver.GetValue("NAME").ToString().Contains("DSK2:")) //Cerca Value "Name" uguale a DSk2: Pen Drive
                        {
                            USBOK = true; //Se la trova abilita il pulsante
                        }
                    }
                }
                catch (NullReferenceException) { }
            }
            SUSBRK.Close();

            if (USBOK)
            {
                // Rebuilds only when empty, so repeated ticks while the drive stays connected keep
                // the current right-hand selection.
                if (lvDirUSB.Items.Count == 0)
                {
                    lbUSB.Text = langStr[(Dati.Language * 11) + 5];
                    DirectoryInfo dirInfo = new DirectoryInfo(@"\Hard Disk");
                    // An IOException here, for example if the drive goes away mid-listing, leaves
                    // the list partly filled.
                    try
                    {
                        foreach (DirectoryInfo dir in dirInfo.GetDirectories())
                        {
                            string DName = dir.Name;
                            if (!DName.Contains("System Volume Information"))
                            {
                                ListViewItem item = new ListViewItem(DName);
                                item.Tag = dir;
                                item.ImageIndex = 1;
                                lvDirUSB.Items.Add(item);
                            }
                        }
                    }
                    catch (System.IO.IOException) { }
                }
            }
            else
            {
                // Export stays disabled until a file is selected while the drive is present.
                btnUSB.Enabled = false;
                lbUSB.Text = langStr[(Dati.Language * 11) + 6];
            }
        }

        private void lvDir_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (lvDir.SelectedIndices.Count > 0)
            {
                lvFilesFill(lvDir.SelectedIndices[0]);
            }
        }

        /// <summary>
        /// Fills lvFiles with the files of the folder at position DI on the card; each item keeps
        /// its full path in Tag and uses image 0.
        /// </summary>
        void lvFilesFill(int DI)
        {
            lvFiles.Items.Clear();
            // Both buttons wait for a new file selection, because FileIndex still points into the
            // previous list.
            btnUSB.Enabled = false;
            btnDelete.Enabled = false;
            if (lvDir.Items.Count > 0)
            {
                DirIndex = DI;
                string[] fs = Directory.GetFiles(@"\Storage Card\" + lvDir.Items[DirIndex].Text);
                foreach (string s in fs)
                {
                    ListViewItem item = new ListViewItem(Path.GetFileName(s));
                    item.Tag = s; //Si salva File.csv
                    item.ImageIndex = 0;
                    lvFiles.Items.Add(item);
                }

            }
        }

        private void lvDirUSB_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (lvDirUSB.SelectedIndices.Count > 0)
            {
                lvFilesUSBFill(lvDirUSB.SelectedIndices[0]);
            }
        }

        void lvFilesUSBFill(int DIUSB)
        {
            lvFilesUSB.Items.Clear();
            if (lvDirUSB.Items.Count > 0)
            {
                // Checked because the drive can be removed between ticks; the catch below covers
                // removal during the listing.
                if (Directory.Exists(@"\Hard Disk"))
                {
                    DirIndexUSB = DIUSB;
                    try
                    {

                        string[] fs = Directory.GetFiles(@"\Hard Disk\" + lvDirUSB.Items[DirIndexUSB].Text);
                        foreach (string s in fs)
                        {
                            ListViewItem item = new ListViewItem(Path.GetFileName(s));
                            item.Tag = s; //Si salva File.csv
                            item.ImageIndex = 0;
                            lvFilesUSB.Items.Add(item);
                        }
                    }
                    catch (System.IO.IOException) { } //L'errore si verifica se la chiavetta è stata disconnessa
                }
            }
        }

        private void lvFiles_SelectedIndexChanged(object sender, EventArgs e)
        {
            //Se il numero di file è composto da un solo file, il valore di File Index è 0 se il numero di file è maggiore di 1 il valore di FileIndex è il valore dell'indice selezionato
            if (lvFiles.SelectedIndices.Count == 1)
            {
                // Only a single selection updates the state; a change to zero selected items
                // leaves FileIndex and the buttons as they were.
                FileIndex = lvFiles.SelectedIndices[0];
                btnUSB.Enabled = USBOK;
                btnDelete.Enabled = true;
            }
        }

        private void lvFilesUSB_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (lvFilesUSB.SelectedIndices.Count == 1)
            {
                FileIndexUSB = lvFilesUSB.SelectedIndices[0];
            }
        }

        /// <summary>
        /// Needs DirIndex and FileIndex to be current; folder A with file T1.CSV gives \Storage
        /// Card\A\T1.CSV.
        /// </summary>
        string GetTestName()
        {
            return @"\Storage Card\" + lvDir.Items[DirIndex].Text + "\\" + lvFiles.Items[FileIndex].Text;
        }

        private void btnUSB_Click(object sender, EventArgs e)
        {
            if (Directory.Exists(@"\Hard Disk"))
            {
                btnUSB.Enabled = false;
                btnUSB.Text = langStr[(Dati.Language * 11) + 7];
                // Lets the disabled button and its new text repaint before the copy blocks the UI
                // thread.
                Application.DoEvents();
                try
                {
                    // Creates the folder on the drive if needed (a no-op if it exists); the copy
                    // then overwrites any earlier export of the same file.
                    Directory.CreateDirectory(@"\Hard Disk\" + lvDir.Items[DirIndex].Text);
                    File.Copy(GetTestName(), @"\Hard Disk\" + lvDir.Items[DirIndex].Text + "\\" + lvFiles.Items[FileIndex].Text, true);
                    // Companion folders are named by replacing .CSV, so T1.CSV pairs with T1-DS,
                    // T1-DT, T1-SW and T1-NT; the match is case-sensitive, and a file ending in
                    // .csv maps to its own path, which is not a directory.
                    if (Directory.Exists(GetTestName().Replace(".CSV", "-DS")))
                    {
                        CopyD(GetTestName().Replace(".CSV", "-DS"), @"\Hard Disk\" + lvDir.Items[DirIndex].Text + "\\" + lvFiles.Items[FileIndex].Text.Replace(".CSV", "-DS"));
                    }
                    if (Directory.Exists(GetTestName().Replace(".CSV", "-DT")))
                    {
                        CopyD(GetTestName().Replace(".CSV", "-DT"), @"\Hard Disk\" + lvDir.Items[DirIndex].Text + "\\" + lvFiles.Items[FileIndex].Text.Replace(".CSV", "-DT"));
                    }
                    if (Directory.Exists(GetTestName().Replace(".CSV", "-SW")))
                    {
                        CopyD(GetTestName().Replace(".CSV", "-SW"), @"\Hard Disk\" + lvDir.Items[DirIndex].Text + "\\" + lvFiles.Items[FileIndex].Text.Replace(".CSV", "-SW"));
                    }
                    if (Directory.Exists(GetTestName().Replace(".CSV", "-NT")))
                    {
                        CopyD(GetTestName().Replace(".CSV", "-NT"), @"\Hard Disk\" + lvDir.Items[DirIndex].Text + "\\" + lvFiles.Items[FileIndex].Text.Replace(".CSV", "-NT"));
                    }
                }
                catch (System.IO.IOException) { } //La chiavetta è stata disconnessa o è piena
                // On the next tick SetDirUsb clears the right-hand lists and, with the drive still
                // present, rebuilds them so the new folder shows.
                USBOK = false; //Forza l'aggiornamento dell'interfaccia
                btnUSB.Enabled = true;
                btnUSB.Text = langStr[(Dati.Language * 11) + 0];
                Application.DoEvents();
            }
        }

        private void CopyD(string sourceDirectory, string targetDirectory)
        {
            DirectoryInfo diSource = new DirectoryInfo(sourceDirectory);
            DirectoryInfo diTarget = new DirectoryInfo(targetDirectory);

            CopyAll(diSource, diTarget);
        }

        /// <summary>
        /// Copies every file with overwrite, then recurses into each subfolder, so the target tree
        /// mirrors the source and any extra files already in the target stay.
        /// </summary>
        private void CopyAll(DirectoryInfo source, DirectoryInfo target)
        {
            Directory.CreateDirectory(target.FullName);

            // Copy each file into the new directory.
            foreach (FileInfo fi in source.GetFiles())
            {
                fi.CopyTo(Path.Combine(target.FullName, fi.Name), true);
            }

            // Copy each subdirectory using recursion.
            foreach (DirectoryInfo diSourceSubDir in source.GetDirectories())
            {
                // CreateSubdirectory returns the target for the recursive call; CreateDirectory at
                // the top of that call then finds it already present.
                DirectoryInfo nextTargetSubDir =
                    target.CreateSubdirectory(diSourceSubDir.Name);
                CopyAll(diSourceSubDir, nextTargetSubDir);
            }
        }

        private void btnDelete_Click(object sender, EventArgs e)
        {
            MsgPP dlg = new MsgPP();
            dlg.setMsg(langStr[(Dati.Language * 11) + 9], langStr[(Dati.Language * 11) + 8], 2, true);
            // Nothing is removed unless the dialog returns Yes.
            if (dlg.ShowDialog() == DialogResult.Yes)
            {
                // Each part is checked on its own so a missing one does not stop the rest;
                // companion folders are deleted with all their contents.
                if (File.Exists(GetTestName()))
                {
                    File.Delete(GetTestName());
                }
                if (Directory.Exists(GetTestName().Replace(".CSV", "-DS")))
                {
                    Directory.Delete(GetTestName().Replace(".CSV", "-DS"), true);
                }
                if (System.IO.Directory.Exists(GetTestName().Replace(".CSV", "-DT")))
                {
                    Directory.Delete(GetTestName().Replace(".CSV", "-DT"), true);
                }
                if (System.IO.Directory.Exists(GetTestName().Replace(".CSV", "-SW")))
                {
                    Directory.Delete(GetTestName().Replace(".CSV", "-SW"), true);
                }
                if (System.IO.Directory.Exists(GetTestName().Replace(".CSV", "-NT")))
                {
                    Directory.Delete(GetTestName().Replace(".CSV", "-NT"), true);
                }
                // Refilling also disables both buttons, since the deleted file is no longer
                // selected.
                lvFilesFill(DirIndex);
                // The site folder goes only once empty: the list counts files, so a subfolder
                // left over keeps it.
                if (lvFiles.Items.Count == 0 && Directory.GetDirectories(@"\Storage Card\" + lvDir.Items[DirIndex].Text).Length == 0)
                {
                    Directory.Delete(@"\Storage Card\" + lvDir.Items[DirIndex].Text);
                    // Rebuilds lvDir so the removed folder disappears.
                    SetRootDir();
                }
            }
        }

        private void btnExit_Click(object sender, EventArgs e)
        {
            this.Close();
        }

        private void CheckKey_Tick(object sender, EventArgs e)
        {
            SetDirUsb();
        }

        private void FileSys_Load(object sender, EventArgs e)
        {
            // The timer runs only from Load until Closed, so the registry is polled only while the
            // form is open.
            CheckKey.Enabled = true;
        }

        private void FileSys_Closed(object sender, EventArgs e)
        {
            CheckKey.Enabled = false;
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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FileSys));
            this.btnDelete = new System.Windows.Forms.Button();
            this.btnUSB = new System.Windows.Forms.Button();
            this.lvFiles = new System.Windows.Forms.ListView();
            this.OpenImg = new System.Windows.Forms.ImageList();
            this.lvDir = new System.Windows.Forms.ListView();
            this.lvDirUSB = new System.Windows.Forms.ListView();
            this.lvFilesUSB = new System.Windows.Forms.ListView();
            this.lbSD = new System.Windows.Forms.Label();
            this.lbUSB = new System.Windows.Forms.Label();
            this.btnExit = new System.Windows.Forms.Button();
            this.CheckKey = new System.Windows.Forms.Timer();
            this.SuspendLayout();
            // 
            // btnDelete
            // 
            this.btnDelete.Enabled = false;
            this.btnDelete.Font = new System.Drawing.Font("Tahoma", 16F, System.Drawing.FontStyle.Regular);
            this.btnDelete.Location = new System.Drawing.Point(520, 316);
            this.btnDelete.Name = "btnDelete";
            this.btnDelete.Size = new System.Drawing.Size(160, 100);
            this.btnDelete.TabIndex = 239;
            this.btnDelete.Text = "DELETE";
            this.btnDelete.Click += new System.EventHandler(this.btnDelete_Click);
            // 
            // btnUSB
            // 
            this.btnUSB.Enabled = false;
            this.btnUSB.Font = new System.Drawing.Font("Tahoma", 16F, System.Drawing.FontStyle.Regular);
            this.btnUSB.Location = new System.Drawing.Point(520, 210);
            this.btnUSB.Name = "btnUSB";
            this.btnUSB.Size = new System.Drawing.Size(160, 100);
            this.btnUSB.TabIndex = 238;
            this.btnUSB.Text = "EXPORT >>";
            this.btnUSB.Click += new System.EventHandler(this.btnUSB_Click);
            // 
            // lvFiles
            // 
            this.lvFiles.LargeImageList = this.OpenImg;
            this.lvFiles.Location = new System.Drawing.Point(249, 68);
            this.lvFiles.Name = "lvFiles";
            this.lvFiles.Size = new System.Drawing.Size(240, 600);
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
            this.lvDir.Location = new System.Drawing.Point(3, 68);
            this.lvDir.Name = "lvDir";
            this.lvDir.Size = new System.Drawing.Size(240, 600);
            this.lvDir.SmallImageList = this.OpenImg;
            this.lvDir.TabIndex = 242;
            this.lvDir.SelectedIndexChanged += new System.EventHandler(this.lvDir_SelectedIndexChanged);
            // 
            // lvDirUSB
            // 
            this.lvDirUSB.LargeImageList = this.OpenImg;
            this.lvDirUSB.Location = new System.Drawing.Point(709, 68);
            this.lvDirUSB.Name = "lvDirUSB";
            this.lvDirUSB.Size = new System.Drawing.Size(240, 600);
            this.lvDirUSB.SmallImageList = this.OpenImg;
            this.lvDirUSB.TabIndex = 243;
            this.lvDirUSB.SelectedIndexChanged += new System.EventHandler(this.lvDirUSB_SelectedIndexChanged);
            // 
            // lvFilesUSB
            // 
            this.lvFilesUSB.LargeImageList = this.OpenImg;
            this.lvFilesUSB.Location = new System.Drawing.Point(955, 68);
            this.lvFilesUSB.Name = "lvFilesUSB";
            this.lvFilesUSB.Size = new System.Drawing.Size(240, 600);
            this.lvFilesUSB.SmallImageList = this.OpenImg;
            this.lvFilesUSB.TabIndex = 244;
            this.lvFilesUSB.SelectedIndexChanged += new System.EventHandler(this.lvFilesUSB_SelectedIndexChanged);
            // 
            // lbSD
            // 
            this.lbSD.Font = new System.Drawing.Font("Tahoma", 22F, System.Drawing.FontStyle.Regular);
            this.lbSD.Location = new System.Drawing.Point(3, 15);
            this.lbSD.Name = "lbSD";
            this.lbSD.Size = new System.Drawing.Size(486, 50);
            this.lbSD.Text = "SD card memory";
            this.lbSD.TextAlign = System.Drawing.ContentAlignment.TopCenter;
            // 
            // lbUSB
            // 
            this.lbUSB.Font = new System.Drawing.Font("Tahoma", 22F, System.Drawing.FontStyle.Regular);
            this.lbUSB.Location = new System.Drawing.Point(709, 15);
            this.lbUSB.Name = "lbUSB";
            this.lbUSB.Size = new System.Drawing.Size(486, 50);
            this.lbUSB.Text = "USB PEN:";
            this.lbUSB.TextAlign = System.Drawing.ContentAlignment.TopCenter;
            // 
            // btnExit
            // 
            this.btnExit.Font = new System.Drawing.Font("Tahoma", 16F, System.Drawing.FontStyle.Regular);
            this.btnExit.Location = new System.Drawing.Point(520, 568);
            this.btnExit.Name = "btnExit";
            this.btnExit.Size = new System.Drawing.Size(160, 100);
            this.btnExit.TabIndex = 248;
            this.btnExit.Text = "EXIT";
            this.btnExit.Click += new System.EventHandler(this.btnExit_Click);
            // 
            // CheckKey
            // 
            this.CheckKey.Interval = 500;
            this.CheckKey.Tick += new System.EventHandler(this.CheckKey_Tick);
            // 
            // FileSys
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
            this.AutoScroll = true;
            this.ClientSize = new System.Drawing.Size(1198, 675);
            this.ControlBox = false;
            this.Controls.Add(this.btnExit);
            this.Controls.Add(this.lbUSB);
            this.Controls.Add(this.lbSD);
            this.Controls.Add(this.lvFilesUSB);
            this.Controls.Add(this.lvDirUSB);
            this.Controls.Add(this.lvDir);
            this.Controls.Add(this.lvFiles);
            this.Controls.Add(this.btnDelete);
            this.Controls.Add(this.btnUSB);
            this.Location = new System.Drawing.Point(40, 50);
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "FileSys";
            this.Text = "Export test";
            this.Closed += new System.EventHandler(this.FileSys_Closed);
            this.Load += new System.EventHandler(this.FileSys_Load);
            this.ResumeLayout(false);
        }
    }
}
