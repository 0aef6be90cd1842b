/*
 * Drives the depth encoder on COM1 at 115200 baud, 8N1. RS232_Start, RS232_Pause and RS232_Resume
 * send "a", "b" and "c". RS232_Read turns the received text into 6-character records: each record
 * adds one step to Dati.dataRaw.Depth and sets Speed.
 */
using System;
using System.Collections.Generic;
using System.Text;

using System.IO.Ports;


namespace PriviMex
{
    public class Encoder
    {
        SerialPort RS232;
        private string Rec = "";

        public Encoder()
        {
            RS232 = new SerialPort("COM1", 115200, Parity.None, 8, StopBits.One);
        }

        public void RS232_Read()
        {
            Rec = Rec + RS232.ReadExisting();
            
            // The marker is tested before it is stripped below. Finding it sets Dati.Cambioasta to
            // 2.
            if (Rec.IndexOf("999999") != -1)
            {
                Dati.Cambioasta = 2;
            }

            Rec = Rec.Replace("a", "");
            Rec = Rec.Replace("b", "");
            Rec = Rec.Replace("c", "");
            Rec = Rec.Replace("999999", "");
            // Whole 6-character records are consumed; a shorter tail stays in Rec for the next
            // call.
            while (Rec.Length > 5)
            {
                try
                {
                    Dati.dataRaw.Depth += 1;
                    // The value is divided by 10 below; for example, "000125" gives 12.5.
                    Dati.dataRaw.Speed = Convert.ToDouble(Rec.Substring(0, 6).Trim(' '));
                    Rec = Rec.Remove(0, 6);
                    Dati.dataRaw.Speed = Dati.dataRaw.Speed / 10;
                    
                }
                catch (Exception)
                {
                    // A record that is not a number has counted its step above and is dropped.
                    Rec = Rec.Remove(0, 6);
                }
            }

        }

        public void RS232_Start()
        {
            // For probes named with "N" or non-standard rods, the processed depth is saved as an
            // offset before the raw depth restarts from 0.
            if (Dati.Probe.Name.Contains("N") || Dati.NonStRods == true)
            {
                Dati.DepthOffset = Dati.DataElab.Depth;
            }
            Dati.dataRaw.Depth = 0;

            //*** Check if port is open and close it and then open it
            if (RS232.IsOpen == true)
            {
                RS232.Close();
                // Waits until the port reports closed before it is reopened.
                while (RS232.IsOpen != false)
                { }
            }
            RS232.Open();
            RS232.Write("a");

        }

        public void RS232_Pause()
        {
            RS232.Write("b");
        }

        public void RS232_Resume()
        {
            RS232.Write("c");
        }

        public void RS232_Close()
        {
            // Rec and the raw depth and speed are cleared only when the port was open.
            if (RS232.IsOpen == true)
            {
                RS232.Close();
                Rec = "";
                Dati.dataRaw.Depth = 0;
                Dati.dataRaw.Speed = 0;
                while (RS232.IsOpen != false)
                { }
            }
        }
    }
}
