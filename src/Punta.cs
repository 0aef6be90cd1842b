using System;
using System.Collections.Generic;

namespace PriviMex
{
    //=====================================PUNTA======================================
    public class Punta
    {
        /// <summary>
        /// Serial link on COM3, configured as 8 data bits, no parity and one stop bit.
        /// </summary>
        System.IO.Ports.SerialPort RS485;
        /// <summary>
        /// Accumulates characters across reads until a whole frame is present.
        /// </summary>
        string receiveBuffer = "";
        string PuntaData = "";

        /// <summary>
        /// The baud rate is read from Dati.SSett.baudrate at construction only.
        /// </summary>
        public Punta()
        {
            RS485 = new System.IO.Ports.SerialPort("COM3",
                                                           Dati.SSett.baudrate,
                                                           System.IO.Ports.Parity.None,
                                                           8,
                                                           System.IO.Ports.StopBits.One);
        }

        /// <summary>
        /// Meant to be called repeatedly while the port is open; each call drains available input
        /// and decodes every complete frame. A frame is "AAA" followed by 30 characters, made of
        /// five 6-character numbers. Calcola.ElabDataRT is called after each frame is stored.
        /// </summary>
        public void RS485_Read()
        {
            receiveBuffer += RS485.ReadExisting();
        
            // The loop only runs when more than 35 characters are buffered.
            while (receiveBuffer.Length > 35)
            {
                // A frame still arriving waits for the next read.
                if (receiveBuffer.IndexOf("AAA") + 33 > receiveBuffer.Length)
                    break;
                try
                {
                    // Example: with "AAA" at index 5, the data is characters 8 to 37, and the next
                    // line removes the first 38 characters.
                    PuntaData = receiveBuffer.Substring(receiveBuffer.IndexOf("AAA") + 3, 30);
                    receiveBuffer = receiveBuffer.Remove(0, 33 + receiveBuffer.IndexOf("AAA")); //Clean buffer
                   
                    Dati.dataRaw.Qc = Convert.ToDouble(PuntaData.Substring(0, 6));
                    Dati.dataRaw.Fs = Convert.ToDouble(PuntaData.Substring(6, 6));
                    Dati.dataRaw.U2 = Convert.ToDouble(PuntaData.Substring(12, 6));
                    Dati.dataRaw.Tilt = Convert.ToDouble(PuntaData.Substring(18, 6));
                    Dati.dataRaw.Tempe = Convert.ToDouble(PuntaData.Substring(24, 6));
                    Calcola.ElabDataRT();
                }
                catch (Exception)
                {
                    // Any parse or substring failure discards the whole buffer, including later
                    // partial frames.
                    receiveBuffer = "";
                }
            }
        }

        public void RS485_Open()
        {
            if (RS485.IsOpen == true)
            {
                RS485.Close();
                // Busy-waits until the port reports closed before it is reopened.
                while (RS485.IsOpen == true)
                    ;
            }
            
            RS485.Open();
        }

        public void RS485_Close()
        {
            if (RS485.IsOpen == true)
            {
                RS485.Close();
                // Clearing the buffer and values stops leftover input or old readings from
                // carrying into the next session.
                receiveBuffer = "";
                Dati.dataRaw.Qc = 0;
                Dati.dataRaw.Fs = 0;
                Dati.dataRaw.U2 = 0;
                Dati.dataRaw.Tilt = 0;
                while (RS485.IsOpen == true)
                ;
            }
        }
    }
}
