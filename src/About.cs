/*
 * Shows an information screen whose background picture follows Dati.Language and whose labels come
 * from the executing assembly's version and a config file on the device's flash disk. Clicking the
 * large picture just closes the form. Clicking the small one first replaces that config file with
 * an update file from "\Hard Disk", when present, then closes, so the new values appear the next
 * time the form loads.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using System.IO;
using System.Reflection;





namespace PriviMex
{
    public partial class About : Form
    {
        public About()
        {
            InitializeComponent();
            //inzializza
            LangLoad(Dati.Language);
        }
        #region LangFunction
        /// <summary>
        /// Languages 1, 2 and 3 select the IT, FR and ES pictures; any other value keeps the
        /// picture set in InitializeComponent.
        /// </summary>
        private void LangLoad(int Lang)
        {
            switch (Lang)
            {
                case 1:
                    PB.Image = TGAS12.Properties.Resources.schermata_INFO_IT;

                    break;

                case 2:
                    PB.Image = TGAS12.Properties.Resources.schermata_INFO_FR;
                    break;

                case 3:
                    PB.Image = TGAS12.Properties.Resources.schermata_INFO_ES;
                    break;

                default:
                    break;

            }
        }
        #endregion

        #region EVENTS
        /// <summary>
        /// Without the config file nothing is filled, so every label keeps its designer
        /// placeholder, including "Rel.:" with no version. Otherwise its first three lines go to
        /// lbSN, lbY and lbW in that order.
        /// </summary>
        private void About_Load(object sender, EventArgs e)
        {
            //legge ile cfg
            if (File.Exists("\\FFSDISK\\TGAS12\\Config\\About.cfg"))
            {
                Version ver = Assembly.GetExecutingAssembly().GetName().Version;

                StreamReader sr = new StreamReader("\\FFSDISK\\TGAS12\\Config\\About.cfg");
                lbRel.Text = "Rel.: "+ver.Major.ToString()+"."+ver.Minor.ToString()+"."+ver.Build.ToString()+"."+ver.Revision.ToString();
                lbSN.Text = sr.ReadLine();
                lbY.Text = sr.ReadLine();
                lbW.Text = sr.ReadLine();
                
                sr.Close();

            }
        }
        private void PB_Click(object sender, EventArgs e)
        {
            this.Close();
        }

        private void PBU_Click(object sender, EventArgs e)
        {
            //aggiorna file cfg
            if (Directory.Exists("\\Hard Disk"))
            {
                if (File.Exists("\\Hard Disk\\Cfgupdate.dat"))
                {
                    // The update file is copied over the config file and is itself left in place.
                    if (File.Exists("\\FFSDISK\\TGAS12\\Config\\About.cfg"))
                    { File.Delete("\\FFSDISK\\TGAS12\\Config\\About.cfg"); }
                    File.Copy("\\Hard Disk\\Cfgupdate.dat", "\\FFSDISK\\TGAS12\\Config\\About.cfg", true);
                }

            }
            // The form closes whether or not an update took place.
            this.Close();
        }

        
        #endregion
    }
}
