/*
 * Turns raw probe readings in Dati.dataRaw into engineering values. ElabDataRT writes them to
 * Dati.DataElabRT, and ElabData writes them to Dati.DataElab while also advancing Depth and
 * converting Speed. Each channel subtracts its zero offset from Dati.ZeroV, divides by the probe
 * constant and multiplies by 1000. For example, raw 3, zero 1 and constant 2 give 1000. Probes
 * whose name contains "N" get fixed multipliers and no tilt. All other probes derive tilt from
 * Dati.FactPitchRoll, which calculatePitchRoll must fill before either method runs.
 */
using System;
using System.Linq;

namespace PriviMex
{
    class Calcola
    {

        /// <summary>
        /// Metodo che calcola i Fattori di correzione di Pitch&Roll
        /// </summary>
        public static void calculatePitchRoll()
        {

            
            
                // Probe.Tilt holds two factors: the whole value divided by 20000 for X, and its
                // remainder modulo 1000 divided by 20 for Y.
                if (!Dati.Probe.Name.Contains("N"))
                {
                    Dati.FactPitchRoll[0] = Dati.Probe.Tilt / 20000 ;
                    Dati.FactPitchRoll[1] = (Dati.Probe.Tilt % 1000) / 20;
                   
                    
                }



        }



        /// <summary>
        /// Metodo che Elabora i dati real time
        /// </summary>
        public static void ElabDataRT()
        {

            //QC
            Dati.DataElabRT.Qc = (Dati.dataRaw.Qc - Dati.ZeroV[0]) / Dati.Probe.Qc * 1000;
            //FS
            Dati.DataElabRT.Fs = (Dati.dataRaw.Fs - Dati.ZeroV[1]) / Dati.Probe.Fs * 1000;
            //U
            Dati.DataElabRT.U2 = (Dati.dataRaw.U2 - Dati.ZeroV[2]) / Dati.Probe.U2 * 1000;
            

            //TEMP
            Dati.DataElabRT.Tempe = Dati.Probe.TempOn * Math.Round((((Dati.dataRaw.Tempe - (Dati.Probe.Tempe % 1000)) * 400) / (Dati.Probe.Tempe / 1000 - (Dati.Probe.Tempe % 1000)) + 100) / 10,1);
            // A non-finite result is stored as 0, as in ElabData.
            if (double.IsNaN(Dati.DataElabRT.Tempe) || double.IsInfinity(Dati.DataElabRT.Tempe))
                Dati.DataElabRT.Tempe = 0;

            double angoloTilt1, angoloTilt2, angoloTilt1e2;

            if (Dati.Probe.Name.Contains("N"))
            {
                // With Probe.Tilt 250 the coefficient is 0.025. Fs is corrected after Qc has been
                // multiplied by 5, so the scaled Qc is the one subtracted.
                double fsCoeff = Dati.Probe.Tilt / 10000.0;
                Dati.DataElabRT.Qc = Dati.DataElabRT.Qc * 5;
                Dati.DataElabRT.Fs = Dati.DataElabRT.Fs * 3;
                Dati.DataElabRT.Fs = Dati.DataElabRT.Fs - (Dati.DataElabRT.Qc * fsCoeff);
                Dati.DataElabRT.Tilt = 0;
            }
            else
            {
                // The raw tilt packs X in the thousands and Y in the remainder. For 12345, X is 12
                // and Y is 345, each divided by its factor and converted to radians.
                angoloTilt1 = Math.Floor(Dati.dataRaw.Tilt / 1000) / Dati.FactPitchRoll[0] * (Math.PI / 180);//X
                angoloTilt2 = (Dati.dataRaw.Tilt % 1000) / Dati.FactPitchRoll[1] * (Math.PI / 180);//Y


                // This is the vertical component of the unit vector (tan X, tan Y, 1), which is
                // the cosine of the total tilt.
                angoloTilt1e2 = 1 / (Math.Sqrt(Math.Pow(Math.Tan(angoloTilt2), 2) + Math.Pow(Math.Tan(angoloTilt1), 2) + 1));
                //rad 2 grad
                if (angoloTilt1e2 == 1)
                {
                    Dati.DataElabRT.Tilt = 0;
                }
                else
                {
                    // atan(-c/sqrt(1-c²)) + π/2 equals arccos(c), here converted to degrees. For X
                    // 30° and Y 0°, c is about 0.866, which gives 30°. The c == 1 branch avoids
                    // dividing by zero.
                    Dati.DataElabRT.Tilt = (Math.Atan(-angoloTilt1e2 / Math.Sqrt(-(angoloTilt1e2 * angoloTilt1e2) + 1)) + 2 * Math.Atan(1)) / (2 * Math.PI / 360);
                }
            }
       

            
            // For Qc 1000 and U2 500, Qt is 1000.1.
            Dati.DataElabRT.Qt = Dati.DataElabRT.Qc + 0.0002 * (Dati.DataElabRT.U2);


            // For Fs 20 and Qt 1000, Rf is 0.002.
            if ( Dati.DataElabRT.Qc <= 0 || Dati.DataElabRT.Fs < 0)
                    {
                        Dati.DataElabRT.Rf = 0;
                    }
                    else
                    {
                        Dati.DataElabRT.Rf = (Dati.DataElabRT.Fs * 0.1 / Dati.DataElabRT.Qt);
                    }
        }


        public static void ElabData()
        {
            Dati.DataElab.Depth++;
            // speed conversion
            if (Dati.dataRaw.Speed > 100)
            {
                // Values above 100 are read as hundredths, so 300 becomes 3. Smaller values are
                // truncated to one decimal, so 3.47 becomes 3.4.
                Dati.DataElab.Speed = Math.Round(Dati.dataRaw.Speed / 100, 1);
            }
            else
            {
                Dati.DataElab.Speed = Math.Floor(Dati.dataRaw.Speed * 10) / 10;
            }

            //QC
            Dati.DataElab.Qc = (Dati.dataRaw.Qc - Dati.ZeroV[0]) / Dati.Probe.Qc * 1000;
            //FS
            Dati.DataElab.Fs = (Dati.dataRaw.Fs - Dati.ZeroV[1]) / Dati.Probe.Fs * 1000;
            //U
            Dati.DataElab.U2 = (Dati.dataRaw.U2 - Dati.ZeroV[2]) / Dati.Probe.U2 * 1000;

            double angoloTilt1, angoloTilt2, angoloTilt1e2;

            if (Dati.Probe.Name.Contains("N"))
            {
                double fsCoeff = Dati.Probe.Tilt / 10000.0;
                Dati.DataElab.Qc = Dati.DataElab.Qc * 5;
                Dati.DataElab.Fs = Dati.DataElab.Fs * 3;
                Dati.DataElab.Fs = Dati.DataElab.Fs - (Dati.DataElab.Qc * fsCoeff);
                Dati.DataElab.Tilt = 0;
            }
            else
            {
                angoloTilt1 = Math.Floor(Dati.dataRaw.Tilt / 1000) / Dati.FactPitchRoll[0] * (Math.PI / 180);//X
                angoloTilt2 = (Dati.dataRaw.Tilt % 1000) / Dati.FactPitchRoll[1] * (Math.PI / 180);//Y


                angoloTilt1e2 = 1 / (Math.Sqrt(Math.Pow(Math.Tan(angoloTilt2), 2) + Math.Pow(Math.Tan(angoloTilt1), 2) + 1));
                //rad 2 grad
                if (angoloTilt1e2 == 1)
                {
                    Dati.DataElab.Tilt = 0;
                }
                else
                {
                    Dati.DataElab.Tilt = (Math.Atan(-angoloTilt1e2 / Math.Sqrt(-(angoloTilt1e2 * angoloTilt1e2) + 1)) + 2 * Math.Atan(1)) / (2 * Math.PI / 360);
                }


                //TEMP
                Dati.DataElab.Tempe = Dati.Probe.TempOn * Math.Round((((Dati.dataRaw.Tempe - (Dati.Probe.Tempe % 1000)) * 400) / (Dati.Probe.Tempe / 1000 - (Dati.Probe.Tempe % 1000)) + 100) / 10, 1);
                // The reading maps linearly between two references packed in Probe.Tempe
                // (value/1000 and value%1000): the second gives 10 and the first gives 50. TempOn
                // multiplies the result. Here temperature is set only for probes without "N", so
                // for other probes DataElab.Tempe keeps its previous value.
                if (double.IsNaN(Dati.DataElab.Tempe) || double.IsInfinity(Dati.DataElab.Tempe))
                    Dati.DataElab.Tempe = 0;

            }


            Dati.DataElab.Qt = Dati.DataElab.Qc + 0.0002 * (Dati.DataElab.U2);
         

            if ( Dati.DataElab.Qc <= 0 || Dati.DataElab.Fs < 0)
            {
                Dati.DataElab.Rf = 0;
            }
            else
            {
                Dati.DataElab.Rf = (Dati.DataElab.Fs * 0.1 / Dati.DataElab.Qt);
            }
        }
    }
}
