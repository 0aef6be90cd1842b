/*
 * Shows live Qc, Fs, U2 and Tilt readings from a serial port and stores them as zero values for a
 * test. Loading the form opens the port and starts a timer. Each tick parses fixed-width frames
 * into Dati.dataRaw, calls Calcola.ElabDataRT and shows the processed Dati.DataElabRT values. In
 * start mode the first button press stops the timer, closes the port and copies the current values
 * into Dati.ZeroV, and a second press closes the form with OK. In end mode one press rewrites the
 * test's CSV file with end-of-test zero data and closes the form.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using PriviMex;

namespace PriviMex
{
    /// <summary>
    /// Summary description for Zero.
    /// </summary>
    public class Zero : System.Windows.Forms.Form
    {
        /// <summary>
        /// Variabili di stato
        /// </summary>
        //Zero chiamato alla fine della prova
        private bool end;
        /// <summary>
        /// Reader and writer used only by SaveEndZero, for the test's CSV file and its temporary
        /// copy.
        /// </summary>
        private System.IO.StreamWriter testW;
        private System.IO.StreamReader testR;
        private string[] langStr;
        /// <summary>
        /// Messages taken from the third line of the current language and split on commas.
        /// msgStr[0] and msgStr[1] feed the end-of-test confirmation.
        /// </summary>
        private string[] msgStr;
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components;
        private System.Windows.Forms.Button btnOk;
        /// <summary>
        /// Serial port that the timer reads frames from. It is created inside components, so
        /// disposing components disposes it too.
        /// </summary>
        private System.IO.Ports.SerialPort RS485;
        /// <summary>
        /// Fires every 200 ms once Zero_Load enables it. btnOk_Click disables it and nothing
        /// enables it again.
        /// </summary>
        private System.Windows.Forms.Timer TZero;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.Label label4;
        private System.Windows.Forms.Label labFsVal;
        private System.Windows.Forms.Label labU2Val;
        private System.Windows.Forms.Label labQcVal;
        private System.Windows.Forms.Label labTiltVal;

        public Zero(bool status)
        {
            InitializeComponent();
            // Must come after InitializeComponent, because it sets the text of btnOk.
            LangLoad(Dati.Language);
            Calcola.calculatePitchRoll();
            // A true value puts the form in end-of-test mode, where one press saves the end zero
            // and closes the form.
            this.end = status;
        }

        #region CARICA LINGUA
        /******************************************************************************************
         *	LangLoad
         *		----------------------------------------------------------
         *		carica la lingua indicata nel file settings
         *		----------------------------------------------------------
         *		2010-05-08 versione 1.0
         *
         ******************************************************************************************/
        private void LangLoad(int Lang)
        {
            // carica il file lingua
            this.langStr = TGAS12.Properties.Resources.LangZero.Replace("\r","").Split('\n');

            // Inizializza le scritte della maschera
            this.Text = langStr[Lang*3];
            // The title and the first button caption both come from the first line of the
            // language. The second line is the caption that marks a zero as already captured.
            this.btnOk.Text = langStr[Lang*3];

            //Inizializza Stringhe messaggi
            this.msgStr = langStr[Lang*3+2].Replace("|","\r\n").Split(',');
        }
        #endregion

        #region Botton Ok
        /******************************************************************************************
         *	btnOk_Click
         *		----------------------------------------------------------
         *		Chiude la form dismettendo le modifiche effettuate
         *		----------------------------------------------------------
         *		2010-04-16 versione 1.0
         *      other notes:
         *		2010-05-08 versione 1.1 acquisizioni zero e caricamento fine prova
         ******************************************************************************************/
        private void btnOk_Click(object sender, EventArgs e)
        {
            // Stops further ticks. Nothing turns the timer back on, so the shown values stay those
            // of the last frame parsed.
            TZero.Enabled=false;
            if (this.RS485.IsOpen)
            {
                this.RS485.Close();
                // Spins with no delay until the port reports that it is closed.
                do { }
                while (RS485.IsOpen);
            }

            //Zero di inizio prova
            if (String.Compare(this.btnOk.Text,this.langStr[Dati.Language*3+1])==0 || this.end)
            {
                // Reached in two cases: the caption already equals the second language line,
                // meaning a zero was captured on an earlier press, or the form is in end mode,
                // where there is no capture step.
                if (this.end)
                {
                    //Zero di fine prova
                    SaveEndZero();
                }
                this.DialogResult=DialogResult.OK;
                return;
            }
            //effettua la lettura per lo zero
            Dati.ZeroV[0] = Dati.dataRaw.Qc;
            Dati.ZeroV[1] = Dati.dataRaw.Fs;
            Dati.ZeroV[2] = Dati.dataRaw.U2;
            Dati.ZeroV[3] = Dati.dataRaw.Tilt;
            Dati.ZeroV[4] = Math.Round(Dati.DataElabRT.Qc,2);
            Dati.ZeroV[5] = Math.Round(Dati.DataElabRT.Fs,2);
            Dati.ZeroV[6] = Math.Round(Dati.DataElabRT.U2,2);
            Dati.ZeroV[7] = Math.Round(Dati.DataElabRT.Tilt,2);
            // Changing the caption makes the next press take the OK branch above.
            this.btnOk.Text= this.langStr[Dati.Language*3+1]; //Memorizza zero
        }
        #endregion

        #region Zero_Load
        private void Zero_Load(object sender, EventArgs e)
        {
            // Replaces the 115200 set by the designer before the port is opened.
            this.RS485.BaudRate = Dati.SSett.baudrate; //configura la seriale con il valore memorizzato nella struttura
            // Spins with no delay until IsOpen reads false, then opens the port. The timer starts
            // only after Open, so ticks can read from it.
            do { }
            while (this.RS485.IsOpen);
            this.RS485.Open();
            this.TZero.Enabled = true;
        }
        #endregion

        #region GESTIONE FILE
        /******************************************************************************************
        *	SaveEndZero
        *		----------------------------------------------------------
        *		Salva il valore dello zero di fine prova
        *		----------------------------------------------------------
        *		2010-05-08 versione 1.0
        *
        ******************************************************************************************/
        private void SaveEndZero()
        {
            string riga = "";
            string[] colonna;
            //formatta la virgola
            provider.NumberDecimalSeparator = Dati.FileSett.floating;
            // Numbers in the CSV use the decimal separator from the file settings and no group
            // separator. This applies both to parsing the stored start zero and to writing the new
            // values.
            provider.NumberGroupSeparator = "";

            double zero = 0;
            double correct = 0;
            //apre il file in modalita lettura
            testR = new System.IO.StreamReader("\\Storage Card\\" + Dati.FileInfo.Site + "\\" + Dati.FileInfo.Name + ".CSV");
            //apre il file temporaneo in modalita scrittura
            testW = new System.IO.StreamWriter("\\Storage Card\\" + Dati.FileInfo.Site + "\\" + Dati.FileInfo.Name + ".TMP", false);
            //carica i dati del file
            while ((this.testR.EndOfStream) == false)
            {
                // Each line is copied into the .TMP file. Lines that match none of the four labels
                // pass through unchanged, always ending with \n only.
                riga = this.testR.ReadLine();
                //carica la rigo del file che descrive il valore del parametro corrispondente
                if (riga.Contains("Z. Qc:"))
                {
                    // Each character of divchar acts as a separator, and the line needs at least
                    // three fields because the third holds the start zero. The rewritten line
                    // keeps only fields 0 to 2 and then adds three values: the current raw
                    // reading, the start zero plus the rounded processed reading, and the absolute
                    // value of that reading. Example: field 2 = 1.25 and DataElabRT.Qc = -0.504
                    // give correct = -0.5, written as 0.75 and 0.5.
                    colonna = riga.Split(Dati.FileSett.divchar.ToCharArray());
                    //acquisisce lo zero attuale e lo formatta
                    correct = Math.Round(Dati.DataElabRT.Qc,2);
                    //acquisisce lo zero di inizio prova
                    zero = Convert.ToDouble(colonna[2], provider);
                    //scrive la rigo del parametro aggiornando i valori di zero letti e calcolati (memorizza il valore assoluto della differenza tra i due valori)
                    testW.Write(colonna[0] + Dati.FileSett.divchar +
                                colonna[1] + Dati.FileSett.divchar +
                                colonna[2] + Dati.FileSett.divchar +
                                Convert.ToString(Dati.dataRaw.Qc, provider) + Dati.FileSett.divchar +
                                Convert.ToString(zero + correct, provider) + Dati.FileSett.divchar +
                                Convert.ToString(Math.Abs(correct), provider) +
                                "\n");
                }
                else if (riga.Contains("Z. Fs:"))
                {
                    // Same layout as the Qc line, using the Fs readings.
                    colonna = riga.Split(Dati.FileSett.divchar.ToCharArray());
                    correct = Math.Round(Dati.DataElabRT.Fs, 2);
                    zero = Convert.ToDouble(colonna[2],provider);
                    testW.Write(colonna[0] + Dati.FileSett.divchar +
                                colonna[1] + Dati.FileSett.divchar +
                                colonna[2] + Dati.FileSett.divchar +
                                Convert.ToString(Dati.dataRaw.Fs, provider) + Dati.FileSett.divchar +
                                Convert.ToString(zero + correct, provider) + Dati.FileSett.divchar +
                                Convert.ToString(Math.Abs(correct), provider) +
                                "\n");
                }
                else if (riga.Contains("Z. U2:"))
                {
                    // Same layout as the Qc line, using the U2 readings.
                    colonna = riga.Split(Dati.FileSett.divchar.ToCharArray());
                    correct = Math.Round(Dati.DataElabRT.U2, 2);
                    zero = Convert.ToDouble(colonna[2],provider);
                    testW.Write(colonna[0] + Dati.FileSett.divchar +
                                colonna[1] + Dati.FileSett.divchar +
                                colonna[2] + Dati.FileSett.divchar +
                                Convert.ToString(Dati.dataRaw.U2, provider) + Dati.FileSett.divchar +
                                Convert.ToString(zero + correct, provider) + Dati.FileSett.divchar +
                                Convert.ToString(Math.Abs(correct), provider) +
                                "\n");
                }
                else if (riga.Contains("Z. Tilt:"))
                {
                    // Same layout as the Qc line, using the Tilt readings.
                    colonna = riga.Split(Dati.FileSett.divchar.ToCharArray());
                    correct = Math.Round(Dati.DataElabRT.Tilt, 2);
                    zero = Convert.ToDouble(colonna[2],provider);
                    testW.Write(colonna[0] + Dati.FileSett.divchar +
                                colonna[1] + Dati.FileSett.divchar +
                                colonna[2] + Dati.FileSett.divchar +
                                Convert.ToString(Dati.dataRaw.Tilt, provider) + Dati.FileSett.divchar +
                                Convert.ToString(zero + correct, provider) + Dati.FileSett.divchar +
                                Convert.ToString(Math.Abs(correct), provider) +
                                "\n");
                }
                else //se non è nessuno dei parametri citati riscrive la riga
                {
                    testW.Write(riga + "\n");
                }
            }

            //chiude i file memorizzati nella memoria
            this.testR.Close();
            // Both streams are closed before the copy, so the temporary file is complete and
            // neither file is held open when the CSV is overwritten and the .TMP file is deleted.
            this.testW.Close();
            //sovrascirve il file acquisito con quello temporaneo
            System.IO.File.Copy("\\Storage Card\\" + Dati.FileInfo.Site + "\\" + Dati.FileInfo.Name + ".TMP", "\\Storage Card\\" + Dati.FileInfo.Site + "\\" + Dati.FileInfo.Name + ".CSV",true);
            //elimina il file temporaneo
            System.IO.File.Delete("\\Storage Card\\" + Dati.FileInfo.Site + "\\" + Dati.FileInfo.Name + ".TMP");

            // Confirms the save with the first two messages of the language. The dialog is modal
            // and is disposed as soon as it closes.
            MsgPP msgForm = new MsgPP();
            msgForm.setMsg(msgStr[0], msgStr[1], 1, false);
            msgForm.TopMost = true;
            msgForm.ShowDialog();
            msgForm.Dispose();
        }
        #endregion

        #region TZero_Tick
        /******************************************************************************************
         *	TZero_Tick
         *		----------------------------------------------------------
         *		acquisisce i dati sulla seriale e calcola i valori convertiti per mostrarli a video
         *		----------------------------------------------------------
         *		2010-04-16 versione 1.0
         *
         ******************************************************************************************/
        private string receiveBuffer = "";
        /// <summary>
        /// Created by the field initializer, then set up and used only in SaveEndZero. The
        /// conversions in the tick use the current culture instead.
        /// </summary>
        private System.Globalization.NumberFormatInfo provider = new System.Globalization.NumberFormatInfo(); 
        private void TZero_Tick(object sender, EventArgs e)
        {
            // Adds whatever arrived since the last tick. Characters of an incomplete frame stay in
            // the buffer for the next tick.
            receiveBuffer = receiveBuffer + RS485.ReadExisting();
            // 36 characters leave room for one frame.
            // The loop drains every complete frame buffered.
            while (receiveBuffer.Length > 35)
            {
                // A frame is found by its first "A". The payload is the 30 characters starting
                // three places after it, and everything up to the end of the payload is removed.
                // Example: with "A" at index 4 in a 40-character buffer, the payload is characters
                // 7 to 36 and 37 characters are removed, leaving 3. Any exception, such as a
                // payload running past the end of the buffer, empties the buffer, which also ends
                // the loop.
                try
                {
                    //Elaborazione dati
                    String strRead = receiveBuffer.Substring(receiveBuffer.IndexOf("A") + 3, 30);
                    receiveBuffer = receiveBuffer.Remove(0, 33 + receiveBuffer.IndexOf("A"));
                    // The payload holds four six-character fields at offsets 0, 6, 12 and 18, and
                    // characters 24 to 29 are not read. Calcola.ElabDataRT then turns these raw
                    // values into Dati.DataElabRT.
                    Dati.dataRaw.Qc = Convert.ToDouble(strRead.Substring(0, 6));
                    Dati.dataRaw.Fs = Convert.ToDouble(strRead.Substring(6, 6));
                    Dati.dataRaw.U2 = Convert.ToDouble(strRead.Substring(12, 6));
                    Dati.dataRaw.Tilt = Convert.ToDouble(strRead.Substring(18, 6));

                    //Calcoli Real Time
                    Calcola.ElabDataRT();

                    //Display Data 
                    this.labQcVal.Text = Convert.ToString(Math.Abs(Math.Round(Dati.DataElabRT.Qc, 2)));
                    // The labels show absolute values, so the sign is hidden on screen, while
                    // ZeroV and SaveEndZero keep it.
                    this.labFsVal.Text = Convert.ToString(Math.Abs(Math.Round(Dati.DataElabRT.Fs, 2)));
                    this.labU2Val.Text = Convert.ToString(Math.Abs(Math.Round(Dati.DataElabRT.U2, 2)));
                    this.labTiltVal.Text = Convert.ToString(Math.Abs(Math.Round(Dati.DataElabRT.Tilt, 2)));
                }
                catch (Exception) { receiveBuffer = ""; }
            }
        }
        #endregion

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            // Disposing components also disposes RS485, which was created in that container. TZero
            // was not added to it.
            if (disposing)
            {
                if (components != null)
                {
                    components.Dispose();
                }
            }
            base.Dispose(disposing);
        }

        #region Codice generato da Windows Form Designer

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>

        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.btnOk = new System.Windows.Forms.Button();
            this.RS485 = new System.IO.Ports.SerialPort(this.components);
            this.TZero = new System.Windows.Forms.Timer();
            this.label1 = new System.Windows.Forms.Label();
            this.label2 = new System.Windows.Forms.Label();
            this.label3 = new System.Windows.Forms.Label();
            this.label4 = new System.Windows.Forms.Label();
            this.labFsVal = new System.Windows.Forms.Label();
            this.labU2Val = new System.Windows.Forms.Label();
            this.labQcVal = new System.Windows.Forms.Label();
            this.labTiltVal = new System.Windows.Forms.Label();
            this.SuspendLayout();
            // 
            // btnOk
            // 
            this.btnOk.Font = new System.Drawing.Font("Tahoma", 20F, System.Drawing.FontStyle.Regular);
            this.btnOk.Location = new System.Drawing.Point(15, 300);
            this.btnOk.Name = "btnOk";
            this.btnOk.Size = new System.Drawing.Size(270, 62);
            this.btnOk.TabIndex = 8;
            this.btnOk.Text = "Zero Reading";
            this.btnOk.Click += new System.EventHandler(this.btnOk_Click);
            // 
            // RS485
            // 
            this.RS485.BaudRate = 115200;
            this.RS485.PortName = "COM3";
            // 
            // TZero
            // 
            this.TZero.Interval = 200;
            this.TZero.Tick += new System.EventHandler(this.TZero_Tick);
            // 
            // label1
            // 
            this.label1.Font = new System.Drawing.Font("Tahoma", 20F, System.Drawing.FontStyle.Regular);
            this.label1.Location = new System.Drawing.Point(15, 38);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(52, 45);
            this.label1.Text = "Qc";
            this.label1.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // label2
            // 
            this.label2.Font = new System.Drawing.Font("Tahoma", 20F, System.Drawing.FontStyle.Regular);
            this.label2.Location = new System.Drawing.Point(15, 90);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(52, 45);
            this.label2.Text = "Fs";
            this.label2.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // label3
            // 
            this.label3.Font = new System.Drawing.Font("Tahoma", 20F, System.Drawing.FontStyle.Regular);
            this.label3.Location = new System.Drawing.Point(15, 142);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(52, 45);
            this.label3.Text = "U2";
            this.label3.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // label4
            // 
            this.label4.Font = new System.Drawing.Font("Tahoma", 20F, System.Drawing.FontStyle.Regular);
            this.label4.Location = new System.Drawing.Point(15, 194);
            this.label4.Name = "label4";
            this.label4.Size = new System.Drawing.Size(52, 45);
            this.label4.Text = "Tilt";
            this.label4.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // labFsVal
            // 
            this.labFsVal.BackColor = System.Drawing.Color.White;
            this.labFsVal.Font = new System.Drawing.Font("Tahoma", 26F, System.Drawing.FontStyle.Regular);
            this.labFsVal.ForeColor = System.Drawing.Color.Red;
            this.labFsVal.Location = new System.Drawing.Point(89, 90);
            this.labFsVal.Name = "labFsVal";
            this.labFsVal.Size = new System.Drawing.Size(196, 45);
            this.labFsVal.Text = "0";
            this.labFsVal.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // labU2Val
            // 
            this.labU2Val.BackColor = System.Drawing.Color.White;
            this.labU2Val.Font = new System.Drawing.Font("Tahoma", 26F, System.Drawing.FontStyle.Regular);
            this.labU2Val.ForeColor = System.Drawing.Color.Red;
            this.labU2Val.Location = new System.Drawing.Point(89, 142);
            this.labU2Val.Name = "labU2Val";
            this.labU2Val.Size = new System.Drawing.Size(196, 45);
            this.labU2Val.Text = "0";
            this.labU2Val.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // labQcVal
            // 
            this.labQcVal.BackColor = System.Drawing.Color.White;
            this.labQcVal.Font = new System.Drawing.Font("Tahoma", 26F, System.Drawing.FontStyle.Regular);
            this.labQcVal.ForeColor = System.Drawing.Color.Red;
            this.labQcVal.Location = new System.Drawing.Point(89, 38);
            this.labQcVal.Name = "labQcVal";
            this.labQcVal.Size = new System.Drawing.Size(196, 45);
            this.labQcVal.Text = "0";
            this.labQcVal.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // labTiltVal
            // 
            this.labTiltVal.BackColor = System.Drawing.Color.White;
            this.labTiltVal.Font = new System.Drawing.Font("Tahoma", 26F, System.Drawing.FontStyle.Regular);
            this.labTiltVal.ForeColor = System.Drawing.Color.Red;
            this.labTiltVal.Location = new System.Drawing.Point(89, 194);
            this.labTiltVal.Name = "labTiltVal";
            this.labTiltVal.Size = new System.Drawing.Size(196, 45);
            this.labTiltVal.Text = "0";
            this.labTiltVal.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // Zero
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
            this.AutoScroll = true;
            this.ClientSize = new System.Drawing.Size(298, 375);
            this.ControlBox = false;
            this.Controls.Add(this.labTiltVal);
            this.Controls.Add(this.labQcVal);
            this.Controls.Add(this.labU2Val);
            this.Controls.Add(this.labFsVal);
            this.Controls.Add(this.label4);
            this.Controls.Add(this.label3);
            this.Controls.Add(this.label2);
            this.Controls.Add(this.label1);
            this.Controls.Add(this.btnOk);
            this.Location = new System.Drawing.Point(490, 200);
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "Zero";
            this.Text = " Zero Reading";
            this.TopMost = true;
            this.Load += new System.EventHandler(this.Zero_Load);
            this.ResumeLayout(false);

        }
        #endregion
     
    }
}
