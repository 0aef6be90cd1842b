/*
 * Tests the probe serial link (PCOM) and the encoder link (ECOM), shows their live readings, and
 * runs the tilt reset. Check_Load finds the probe's baud rate and starts Polling, which parses
 * probe frames into Dati.dataRaw and the labels. Check_Load also starts the encoder with "a" and
 * Polling2, which shows depth and speed. cmdTR_Click stops Polling and hands PCOM to PollingTilt.
 * PollingTilt sends 0x18, then reads tilt through Tilt_Read, then restarts Polling. The forms and
 * timers share PCOM, the two text buffers and the counters below.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using System.Threading;


namespace PriviMex
{
    public partial class Check : Form
    {
        /// <summary>
        /// Ticks of PollingTilt since the last reset began; it is raised before it is tested, so
        /// the first tick sees 1.
        /// </summary>
        private int counter;
        private int depthCounter;
        private double speed;
        /// <summary>
        /// Set once a "999999" chunk has come from the encoder; until then Polling2 counts no
        /// depth.
        /// </summary>
        private bool checkE;
        /// <summary>
        /// True once DIO pin 2 has been lowered in the current reset, so the pin is lowered on one
        /// tick only.
        /// </summary>
        private bool readmode;
        /// <summary>
        /// Handle from ADIO.OpenPort, opened in cmdTR_Click and closed when PollingTilt ends.
        /// </summary>
        private IntPtr hDIO;
        private string[] langStr;
        private string[] msgStr;

        public Check()
        {
            InitializeComponent();
            LangLoad(Dati.Language);
        }

        private void LangLoad(int Lang)
        {
            langStr = global::TGAS12.Properties.Resources.LangCheck.Replace("\r", "").Split('\n');

            this.Text = langStr[(Lang * 4)];
            cmdTR.Text = langStr[(Lang * 4) + 1];
            cmdExit.Text = langStr[(Lang * 4) + 2];
            // A "|" inside a message becomes a line break.
            msgStr = langStr[(Lang * 4) + 3].Replace("|", "\r\n").Split(',');

            // Any language other than 1, 2 or 3 keeps the picture set in InitializeComponent.
            switch(Lang)
            {
                case 1:
                    pB1.Image = global::TGAS12.Properties.Resources.schermata_CHECK_IT;
                    break;
                case 2:
                    pB1.Image = global::TGAS12.Properties.Resources.schermata_CHECK_FR;
                    break;
                case 3:
                    pB1.Image = global::TGAS12.Properties.Resources.schermata_CHECK_ES;
                    break;
            }
        }
        //*** Listen for program termination
        private void cmdExit_Click(Object sender, EventArgs e)
        {
            // Timers stop before their ports close, so no tick reads a closed port.
            Polling.Enabled = false;
            if (PCOM.IsOpen == true)
                PCOM.Close();

            Polling2.Enabled = false;
            // Sends "b", the same command Encoder.RS232_Pause sends. The 100 ms pause comes before
            // the port closes.
            ECOM.Write("b");
            Thread.Sleep(100);

            if (ECOM.IsOpen == true)
                ECOM.Close();

            this.Close();
        }
       
        string buffer = "";
        /// <summary>
        /// The single byte PollingTilt writes on each of its first 100 ticks, set to 0x18 in
        /// cmdTR_Click.
        /// </summary>
        byte[] writesbuff = new byte[1];//Array for outgoing data

        string receiveBuffer = "";
        string PuntaData = "";
        /// <summary>
        /// Day, month and year parts of a date that arrives one dataid at a time; lbCD is filled
        /// only when all three are present.
        /// </summary>
        string[] date = new string[] { "", "", "" };

        private void Check_Load(object sender, EventArgs e)
        {
            // Starts empty, so a read that times out leaves length 0 and the next speed is tried.
            string c = "";

            PCOM.BaudRate = 9600;

            if (PCOM.IsOpen)
                PCOM.Close();
            // With the 2000 ms ReadTimeout, each attempt waits at most about two seconds for a
            // line.
            PCOM.Open();
            try
            {
                c = PCOM.ReadLine();
            }
            catch (TimeoutException)
            {
            }
            if (c.Length == 0)
            {
                if (PCOM.IsOpen)
                    PCOM.Close();
                PCOM.BaudRate = 115200;
                PCOM.Open();
                try
                {
                    c = PCOM.ReadLine();
                }
                catch (TimeoutException)
                {
                }
                if (c.Length == 0)
                {
                    if (PCOM.IsOpen)
                        PCOM.Close();
                    MsgPP Pp = new MsgPP();
                    // Neither baud rate gave a line, so Polling stays off and the user sees
                    // msgStr[0] and msgStr[1].
                    Pp.setMsg(msgStr[0], 
                                 msgStr[1], 
                                 1,
                                 true);
                    Pp.ShowDialog();
                }
                else
                    Polling.Enabled = true;
            }
            else
                Polling.Enabled = true;

            if (ECOM.IsOpen)
                ECOM.Close();
            ECOM.Open();
            checkE = false;
            // Sends "a", the same start command Encoder.RS232_Start sends.
            ECOM.Write("a");
            Polling2.Enabled = true;
        }

        private void Polling_Tick(object sender, EventArgs e)
        {
            string Data = "";
            string dataid = ""; 

            receiveBuffer = receiveBuffer + PCOM.ReadExisting();
            // Parses only while more than 97 characters are buffered; a shorter tail waits for the
            // next tick.
            while (receiveBuffer.Length > 97)
            {
                try
                {
                    // The 30 data characters start three characters after the first "A", and the
                    // frame plus its lead is then removed.
                    Data = receiveBuffer.Substring(receiveBuffer.IndexOf("A") + 3, 30);
                    receiveBuffer = receiveBuffer.Remove(0, (33 + receiveBuffer.IndexOf("A")));

                    // The 7-character id starts three characters after the next "X".
                    dataid = receiveBuffer.Substring(receiveBuffer.IndexOf("X") + 3, 7);
                    receiveBuffer = receiveBuffer.Remove(0, 10 + receiveBuffer.IndexOf("X"));

                    //Estrazione ed aggiornamento visualizzazione e struttura
                    Dati.dataRaw.Qc = Convert.ToDouble(Data.Substring(0, 6));
                    // The 30 characters hold five 6-character fields: Qc at 0, Fs at 6, U2 at 12,
                    // Tilt at 18 and Tempe at 24.
                    Dati.dataRaw.Fs = Convert.ToDouble(Data.Substring(6, 6));
                    Dati.dataRaw.U2 = Convert.ToDouble(Data.Substring(12, 6));
                    Dati.dataRaw.Tilt = Convert.ToDouble(Data.Substring(18, 6));
                    Dati.dataRaw.Tempe = Convert.ToDouble(Data.Substring(24, 6));

                    // Padding makes every label six characters wide; for example, 12.5 shows as
                    // "0012.5".
                    labQcVal.Text = Convert.ToString(Dati.dataRaw.Qc).PadLeft(6, '0');
                    labFsVal.Text = Convert.ToString(Dati.dataRaw.Fs).PadLeft(6, '0');
                    labU2Val.Text = Convert.ToString(Dati.dataRaw.U2).PadLeft(6, '0');
                    labTiltVal.Text = Convert.ToString(Dati.dataRaw.Tilt).PadLeft(6, '0');
                    labTempVal.Text = Convert.ToString(Dati.dataRaw.Tempe).PadLeft(6, '0');


                    dataid = dataid.Substring(0, 7);
                    // Only the first matching letter is used, in the order a, g, h, i, k.
                    if (dataid.Contains("a"))
                    {
                        lbSN.Text = dataid.Substring(1, 6);
                    }
                    else if (dataid.Contains("g"))
                    {
                        date[0] = dataid.Substring(5, 2);
                    }
                    else if (dataid.Contains("h"))
                    {
                        date[1] = dataid.Substring(5, 2);
                    }
                    else if (dataid.Contains("i"))
                    {
                        date[2] = dataid.Substring(3, 4);
                    }
                    else if (dataid.Contains("k"))
                    {
                        // Digits 4, 5 and 6 form the release; for example, id characters "xxxx123"
                        // show "Rel:1.2.3".
                        lbFV.Text = "Rel:" + dataid.Substring(4, 1) + "." + dataid.Substring(5, 1) + "." + dataid.Substring(6, 1);
                    }

                    if (date[0].Length > 0 && date[1].Length > 0 && date[2].Length > 0)
                    {
                        // Shown as date[1]/date[0]/date[2]. The parts are then cleared, so the
                        // next date must arrive complete.
                        lbCD.Text = date[1] + "/" + date[0] + "/" + date[2];
                        date[0] = "";
                        date[1] = "";
                        date[2] = "";
                    }
                }
                catch (Exception)
                {
                    // Any parse failure empties the buffer, which also ends the loop.
                    receiveBuffer = "";
                }
            }
        }

        private void PollingTilt_Tick(object sender, EventArgs e)
        {
            counter++;
            // PollingTilt runs every 200 ms. Ticks 1 to 100 write 0x18, about 20 s. Ticks 101 to
            // 200 lower pin 2 once and read tilt. The first tick above 200 ends the reset.
            if (counter > 100 && counter <= 200)
            {
                if (readmode == false)
                {
                    ADIO.DownPIN(2, hDIO);
                    readmode = true;
                }
                Tilt_Read();
            }
            else if (counter > 200)
            {
                PollingTilt.Enabled = false;
                ADIO.ClosePort(hDIO);
                Thread.Sleep(100);
                cmdExit.Enabled = true;
                cmdTR.Enabled = true;
                // Polling reads PCOM again only after the tilt reads are finished.
                Polling.Enabled = true;
            }
            else
            {
                PCOM.Write(writesbuff, 0, 1);
            }
        }
        private void cmdTR_Click(object sender, EventArgs e)
        {
            // Polling stops first, so it cannot take the PCOM data that Tilt_Read needs.
            Polling.Enabled = false;
            cmdTR.Enabled = false;
            cmdExit.Enabled = false;
            if (PCOM.IsOpen)
                PCOM.Close();
            PCOM.Open();
            counter = 0;
            writesbuff[0] = 0x18;
            hDIO = ADIO.OpenPort("DIO1:");
            // Pin 2 stays high during the 0x18 phase and is lowered on tick 101.
            ADIO.UpPIN(2, hDIO);
            readmode = false;

            PollingTilt.Enabled = true;

        }
        private void Tilt_Read()
        {
            // Uses its own buffer, kept between calls, and the same 97-character threshold as
            // Polling_Tick.
            buffer = buffer + PCOM.ReadExisting();
            while (buffer.Length > 97)
            {
                try
                {
                    // Frames are found by "AAA" here, and the tilt field at offset 18 is shown as
                    // raw text without conversion.
                    PuntaData = buffer.Substring(buffer.IndexOf("AAA") + 3, 30);
                    buffer = buffer.Remove(0, (33 + buffer.IndexOf("AAA")));
                    tbTilt.Text = PuntaData.Substring(18, 6);
                }
                catch (Exception)
                {
                    buffer = "";
                }
            }
        }

        private void Polling2_Tick(object sender, EventArgs e)
        {
            // Reads only when more than 5 bytes, at least one 6-character record, are waiting.
            if (ECOM.BytesToRead > 5)
            {
                string records = ECOM.ReadExisting();
                if (records.Contains("999999"))
                {
                    // A chunk that holds "999999" resets depth and speed and adds no depth itself.
                    depthCounter = 0;
                    speed = 0;
                    labDepthVal.Text = "OK";
                    labDepthVal.BackColor = Color.Green;
                    checkE = true;
                }
                else
                {
                    if (checkE == true)
                    {
                        try
                        {
                            // Each record counts as 1 cm of depth; the first record's six digits
                            // divided by 10 give speed, e.g. "000125" is 12.5 cm/s.
                            speed = (Convert.ToDouble(records.Substring(0, 6))) / 10;
                            // The chunk length gives the record count; for example, 18 characters
                            // add 3 cm.
                            depthCounter += records.Length / 6;
                            labDepthVal.Text = depthCounter.ToString() + " cm";
                            labSpeedVal.Text = speed.ToString() + " cm/s";

                        }
                        catch (FormatException)
                        {
                            labDepthVal.Text = "ERROR";
                            labDepthVal.BackColor = Color.Red;
                        }
                    }
                }
            }
        }
    }
}
