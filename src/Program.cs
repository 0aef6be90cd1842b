/*
 * Reads the language index from Lng.cfg, creating the file with "0" when it is missing. It then
 * shows the Init form, lets it paint once with DoEvents, and runs the message loop on a DCU form
 * that receives the Init form.
 */
using System;
using System.Windows.Forms;
using System.IO;

namespace PriviMex
{
    static class Program
    {
        /// <summary>
        /// Punto di ingresso principale dell'applicazione.
        /// </summary>
        [MTAThread]
        static void Main()
        {
            //LEGGE FILE CONFIG
            if (File.Exists(@"\FFSDISK\TGAS12\Config\Lng.cfg") == false)
            {
                // On first run the file is created containing language 0.
                StreamWriter TextFileWriter = new StreamWriter(@"\FFSDISK\TGAS12\Config\Lng.cfg", false);
                TextFileWriter.WriteLine("0");
                TextFileWriter.Close();
            }

            StreamReader TextFileRead = new StreamReader(@"\FFSDISK\TGAS12\Config\Lng.cfg");
            // Only the first line is read, and it must parse as an integer.
            Dati.Language = Convert.ToInt32(TextFileRead.ReadLine());
            TextFileRead.Close();

            //INIZIALIZZAZIONE
            Init InitFRM = new Init();
            InitFRM.Show();
            Application.DoEvents();

            //MESSA IN ESECUZIONE DELL'APPLICAZIONE
            Application.Run(new DCU(InitFRM));
        }
    }
}
